/*
 * Process-wide statics: the event dispatcher that components use to exchange game events, the
 * current SaveData, and cached arrays holding all values of the game's enums. The static
 * constructor fills them once, before the first access to any member. StatusEffects, for example,
 * seeds its per-type counts from Statuses.
 */
using UnityEngine;

using System;
using Eltanix.Animation;
using Eltanix.Boosters;
using Eltanix.Events;
using Eltanix.Gameplay;
using Eltanix.GameCenter;
using Eltanix.Levels;
using Eltanix.Pickups;
using Eltanix.Save;
using Eltanix.SelfieMode;
using Eltanix.XML;

using Newtonsoft.Json;

using UnityEngine.Assertions;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public static class Globals
{
    public static readonly EventDispatcher EventDispatcher;
    /// <summary>
    /// Not readonly, unlike the other fields, so it can be reassigned at runtime.
    /// </summary>
    public static SaveData SaveData;
    public readonly static Achievement[] Achievements;
    public readonly static AlienFormType[] AlienFormTypes;
    public readonly static BoosterType[] BoosterTypes;
    public readonly static BossCharacters[] BossCharacters;
    public readonly static Chapter[] Chapters;
    public readonly static Elements[] Elements;
    public readonly static GoalType[] GoalTypes;
    public readonly static LevelTypes[] LevelTypes;
    public readonly static PickupType[] PickupTypes;
    public readonly static SelfieModeFilters[] SelfieModeFilters;
    public readonly static SelfieModeHeads[] SelfieModeHeads;
    public readonly static Status[] Statuses;

    static Globals()
    {
        EventDispatcher = new EventDispatcher();

        var saveDataBuilder = new SaveData.SaveDataBuilder();
        SaveData = saveDataBuilder.Finish();

        // Enum.GetValues returns an array of the enum's own type, so each as cast yields a typed
        // array, ordered by underlying value.
        Achievements = Enum.GetValues(typeof(Achievement)) as Achievement[];
        AlienFormTypes = Enum.GetValues(typeof(AlienFormType)) as AlienFormType[];
        BoosterTypes = Enum.GetValues(typeof(BoosterType)) as BoosterType[];
        BossCharacters = Enum.GetValues(typeof(BossCharacters)) as BossCharacters[];
        Chapters = Enum.GetValues(typeof(Chapter)) as Chapter[];
        Elements = Enum.GetValues(typeof(Elements)) as Elements[];
        GoalTypes = Enum.GetValues(typeof(GoalType)) as GoalType[];
        LevelTypes = Enum.GetValues(typeof(LevelTypes)) as LevelTypes[];
        PickupTypes = Enum.GetValues(typeof(PickupType)) as PickupType[];
        SelfieModeFilters = Enum.GetValues(typeof(SelfieModeFilters)) as SelfieModeFilters[];
        SelfieModeHeads = Enum.GetValues(typeof(SelfieModeHeads)) as SelfieModeHeads[];
        Statuses = Enum.GetValues(typeof(Status)) as Status[];
    }
}
