/*
 * String constants for analytics tracking. The Key constants are parameter names, and the other
 * groups are values sent under them: page names, channels, interactions, fixed descriptors and
 * event names.
 */
using UnityEngine;

public class MetricsAA
{
	/// <summary>
	/// These are the parameter names; each value is lowercase with no separators.
	/// </summary>
	public const string KeyPageName = "pagename";
	public const string KeyChannel = "channel";
	public const string KeyServer = "server";
	public const string KeyInteraction = "interaction";
	public const string KeyBusinessUnit = "businessunit";
	public const string KeyFranchise = "broadcastfranchise";
	public const string KeySDKVersion = "sdkversion";
	public const string KeyOrientation = "orientation";

    public const string KeyGameLevel = "gamelevel";
    public const string KeyCharacterName = "charactername";
    public const string KeyGameName = "gamename";
    public const string KeyInteractionName = "eventinteraction";

    /// <summary>
    /// Page names are colon-separated segments sharing one prefix; the last segment may contain a
    /// space, as in the game start, level start, level complete and level fail pages.
    /// </summary>
    public const string PageHome = "cn:alienexperience:home";
    public const string PageTransform = "cn:alienexperience:transform";
    public const string PageLevelDetail = "cn:alienexperience:leveldetail";
    public const string PageCharacterUnlocked = "cn:alienexperience:characterunlocked";
    public const string PageGameStart = "cn:alienexperience:game start";
    public const string PageLevelStart = "cn:alienexperience:level start";
    public const string PageLevelComplete = "cn:alienexperience:level complete";
    public const string PageLevelFail = "cn:alienexperience:level fail";

    /// <summary>
    /// Channel values; Server is a fixed descriptor kept beside them.
    /// </summary>
    public const string ChannelHome = "home";
    public const string ChannelTransform = "transform";
    public const string ChannelPlay = "play";
    public const string Server = "app:alien experience";

    /// <summary>
    /// Interaction values use the same colon-separated form, with a click segment in every value
    /// except the character-unlocked one.
    /// </summary>
    public const string InteractionTransform = "alienexperience:click:transform";
    public const string InteractionPlayGame = "alienexperience:click:play game";
    public const string InteractionSave = "alienexperience:click:savetodevice";
    public const string InteractionRecord = "alienexperience:click:record";
    public const string InteractionReplay = "alienexperience:click:replay";
    public const string InteractionCharacterUnlocked = "alienexperience:character unlocked";

    public const string BusinessUnit = "cn";
    public const string BroadcastFranchise10 = "ben 10";
    public const string OrientationLandscape = "landscape";
    public const string OrientationPortrait = "portrait";
    public const string GameName = "alien experience";

    /// <summary>
    /// Event names; EventInteraction has the same string as KeyInteractionName, so the two are
    /// interchangeable wherever only the value matters.
    /// </summary>
    public const string EventInteraction = "eventinteraction";
    public const string EventCharacterUnlocked = "eventcharacterunlocked";
    public const string EventGameStart = "eventgamestart";
    public const string EventLevelStart = "eventlevelstart";
    public const string EventLevelComplete = "eventlevelcomplete";
    public const string EventLevelFail = "eventlevelfail";
}
