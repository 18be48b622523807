/*
 * Collects gameplay telemetry from one persistent object that listens for game-state changes. On
 * the Start and End states it sends analytics actions through ADBMobile, writes a per-wave metrics
 * record as JSON through CloudConnectorCore, and appends lines to a WriteStory log. A session ID
 * is created on enable and cleared on disable. Fields set by LogWaveStart and read by LogWaveEnd
 * (attempt count, each character's locked flag) tie a wave's start to its end, so
 * the two must run in that order for every wave. The GetAAData helpers build the key set that all
 * analytics calls share.
 */
using System;
using System.Collections.Generic;
using System.Security;

using UnityEngine;
using UnityEngine.SceneManagement;
using com.adobe.mobile;
using Gamelogic.Extensions;
using Newtonsoft.Json;

namespace Renneren.Eltanix
{
    public class RennerenMetrics : Gamelogic.Extensions.Singleton<RennerenMetrics>
    {
        /// <summary>
        /// When false, LogWaveEnd still builds the metrics record and the story line but skips
        /// uploading the record.
        /// </summary>
        public bool captureMetricsForRenneren = true;
        /// <summary>
        /// Set to a fresh GUID string each time the component is enabled, and to null on disable; a
        /// null value then goes into Session_ID as null.
        /// </summary>
        public string SessionID;
        /// <summary>
        /// Starts with no text. AddLine still works before Start because appending to a null string
        /// gives just the new text.
        /// </summary>
        private WriteStory story = new WriteStory();

        //Completion detection
        private int waveAttemptCount = 1;
        /// <summary>
        /// Index of the last wave that ended with the player alive, or -1 until a wave is won. Only
        /// LogWaveEnd changes it.
        /// </summary>
        private int lastCompletedWave = -1;
        /// <summary>
        /// Index of the last wave started, or -1 before the first; LogWaveStart compares against it
        /// to set waveAttemptCount.
        /// </summary>
        private int lastStartedWave = -1;

        private static bool _hasQuit;
        
        protected void Awake()
        {            
            // Destroys the whole GameObject of every other RennerenMetrics so that only this one
            // stays, and this one then survives scene loads.
            foreach (var hm in FindObjectsOfType<RennerenMetrics>())
            {
                if (hm != this)
                {
                    Destroy(hm.gameObject);
                }
            }

            DontDestroyOnLoad(gameObject);
        }
        
        protected void OnApplicationQuit()
        {
            _hasQuit = true;
        }

        /// <summary>
        /// Handlers are added here and removed in OnDisable, so they follow the enabled state. Each
        /// enable also starts a new session, so re-enabling changes SessionID. GameController.state
        /// must exist at this point.
        /// </summary>
        private void OnEnable()
        {
            SceneManager.activeSceneChanged += OnActiveSceneChanged;
            GameController.state.OnChanged += OnGameStateChanged;
			StartSession();
        }

        private void OnDisable()
        {
            SceneManager.activeSceneChanged -= OnActiveSceneChanged;
            GameController.state.OnChanged -= OnGameStateChanged;
			EndSession();
        }

        void OnActiveSceneChanged(Scene arg0, Scene arg1)
        {
			switch (arg1.buildIndex) {
			case 1:
				break;
			case 3:
				break;
			default:
				break;
			}
            

        }
			
		#region Adobe Analytics Calls

		/// <summary>
		/// Logs the transform pressed AA.
		/// </summary>
		internal void LogTransformPressedAA()
		{
			// The button loggers pass null for level and character, so those keys are left out of
			// the data. The first argument to AATrackAction is the action name, which is separate
			// from the interaction value inside the data.
			var actionParams = GetAADataForAction(
				pagename: "cn:alienexperience:home",
				channel: "home",
				interaction: "alienexperience:click:transform",
				gameLevel: null,
				characterName: null,
				eventinteraction: "eventinteraction"
			);

			AATrackAction("alienexperience:click:transform", actionParams);
		}

		/// <summary>
		/// Logs the play game pressed AA.
		/// </summary>
		internal void LogPlayGamePressedAA()
		{
			var actionParams = GetAADataForAction(
				pagename: "cn:alienexperience:home",
				channel: "home",
				interaction: "alienexperience:click:play game",
				gameLevel: null,
				characterName: null,
				eventinteraction: "eventinteraction"
			);

			AATrackAction("alienexperience:click:play game", actionParams);
		}

		/// <summary>
		/// Logs the record pressed AA.
		/// </summary>
		internal void LogRecordPressedAA()
		{
			var actionParams = GetAADataForAction(
				pagename: "cn:alienexperience:transform",
				channel: "transform",
				interaction: "alienexperience:click:record",
				gameLevel: null,
				characterName: null,
				eventinteraction: "eventinteraction"
			);

			AATrackAction("alienexperience:click:record", actionParams);
		}

		/// <summary>
		/// Logs the save to device AA.
		/// </summary>
		internal void LogSaveToDeviceAA()
		{
			var actionParams = GetAADataForAction(
				pagename: "cn:alienexperience:transform",
				channel: "transform",
				interaction: "alienexperience:click:savetodevice",
				gameLevel: null,
				characterName: null,
				eventinteraction: "eventinteraction"
			);

			AATrackAction("alienexperience:click:savetodevice", actionParams);
		}

		/// <summary>
		/// Logs the replay level AA.
		/// </summary>
		public void LogReplayLevelAA()
		{
			// Reads the current wave and character at the moment of the click.
			var ReplayActionParams = GetAADataForAction(
				pagename: "cn:alienexperience:leveldetail",
				channel: "play",
				interaction: "alienexperience:click:replay",
				gameLevel: GetCurrentWave(),
				characterName: GetCurrentCharacter(),
				eventinteraction: "eventinteraction"
			);

			AATrackAction("alienexperience:click:replay", ReplayActionParams);
		}

		/// <summary>
		/// Logs the character unlocked AA.
		/// </summary>
		/// <param name="characterName">Character name.</param>
		internal void LogCharacterUnlockedAA(string characterName)
		{
			// The level comes from the current wave and the character from the caller;
			// "eventcharacterunlocked" becomes its own key with the value "1".
			var CharacterUnlockParams = GetAADataForAction(
				pagename: "cn:alienexperience:characterunlocked",
				channel: "play",
				interaction: "alienexperience:character unlocked",
				gameLevel: GetCurrentWave(),
				characterName: characterName,
				eventinteraction: "eventcharacterunlocked"
			);

			AATrackAction("alienexperience:character unlocked", CharacterUnlockParams);
		}

		/// <summary>
		/// Logs the user start game AA.
		/// </summary>
		internal void LogUserStartGameAA()
		{
			// With interaction set to null there is no interaction key, and the action name is the
			// same as the event key.
			var OnGameStartParams = GetAADataForAction(
				pagename: "cn:alienexperience:game start",
				channel: "play",
				interaction: null,
				gameLevel: GetCurrentWave(),
				characterName: GetCurrentCharacter(),
				eventinteraction: "eventgamestart"
			);

			AATrackAction("eventgamestart", OnGameStartParams);
		}

		/// <summary>
		/// Logs the user start wave AA.
		/// </summary>
		internal void LogUserStartWaveAA()
		{
			var OnLevelStartParams = GetAADataForAction(
				pagename: "cn:alienexperience:level start",
				channel: "play",
				interaction: null,
				gameLevel: GetCurrentWave(),
				characterName: GetCurrentCharacter(),
				eventinteraction: "eventlevelstart"
			);

			AATrackAction("eventlevelstart", OnLevelStartParams);
		}

		/// <summary>
		/// Logs the user end wave AA.
		/// </summary>
		/// <param name="won">If set to <c>true</c> won.</param>
		internal void LogUserEndWaveAA(bool won)
		{
			// won selects both the page name and the event key. For example, won=false sends the
			// action "eventlevelfail" with eventlevelfail="1" in the data.
			string pageName = won ? "cn:alienexperience:level complete" : "cn:alienexperience:level fail";
			string interact = won ? "eventlevelcomplete" : "eventlevelfail";

			var OnLevelEndParams = GetAADataForAction(
				pagename: pageName,
				channel: "play",
				interaction: null,
				gameLevel: GetCurrentWave(),
				characterName: GetCurrentCharacter(),
				eventinteraction: interact
			);

			AATrackAction(interact, OnLevelEndParams);
		}
        
        /// <summary>
        /// Gets the wave the player is currently on for AA.
        /// </summary>
        /// <returns>The current wave.</returns>
        private string GetCurrentWave()
        {
            // Returns the index as text, so index 2 gives "2". Without an EnemyManager it also
            // returns "0", which cannot be told apart from the first wave.
            if(EnemyManager.instance != null)
            {
                int res = EnemyManager.instance.waveSet.currentWaveIndex;
                return res.ToString();
            }

            return "0";
        }

        /// <summary>
        /// Gets the character selected for AA.
        /// </summary>
        /// <returns>The current character string.</returns>
        private string GetCurrentCharacter()
        {
            // Returns the character enum's name, or a fixed placeholder when no Player exists.
            if (Player.instance != null)
            {
                return Player.instance.character.ToString();
            }
            else
            {
                return "No Character Available";
            }
        }

        /// <summary>
        /// Gets the version string for AA.
        /// </summary>
        /// <returns>The version string.</returns>
        private string GetVersionString()
        {
            // Joins a fixed prefix to Application.version with a colon; for example, version 1.3
            // gives "4.4.2:1.3".
            return "4.4.2:"+ Application.version;
        }

        /// <summary>
        /// Tracks action.
        /// </summary>
        /// <param name="action">Action.</param>
        /// <param name="data">Data.</param>
        public void AATrackAction(string action, Dictionary<string, object> data) {
			// Both tracking wrappers pass the name and dictionary straight to ADBMobile; neither
			// checks captureMetricsForRenneren.
			ADBMobile.TrackAction(action, data);
		}

        /// <summary>
        /// Tracks the state
        /// </summary>
        /// <param name="state">State.</param>
        /// <param name="data">Data.</param>
		public void AATrackState(string state, Dictionary<string, object> data)
		{
			ADBMobile.TrackState (state, data);
		}

        /// <summary>
        /// Gets the AA data for action.
        /// </summary>
        /// <returns>The AA data for action.</returns>
        /// <param name="pagename">Pagename.</param>
        /// <param name="channel">Channel.</param>
        /// <param name="interaction">Interaction.</param>
        /// <param name="gameLevel">Game level.</param>
        /// <param name="characterName">Character name.</param>
        /// <param name="eventinteraction">Eventinteraction.</param>
        public Dictionary<string, object> GetAADataForAction(string pagename, string channel, string interaction, string gameLevel, string characterName, string eventinteraction)
        {
            // Builds a new dictionary on each call, so callers may change the result freely.
            Dictionary<string, object> data = new Dictionary<string, object>() {
                { "pagename", pagename },
                { "channel", channel },
                { "server", "app:alien experience" },
            };

            // Optional keys are added only when their value is non-null, so the receiver sees a
            // missing key rather than a null value.
            if (interaction != null)
            {
                data.Add("interaction", interaction);
            }

            data.Add("businessunit", "cn");
            data.Add("broadcastfranchise", "ben 10");
            data.Add("sdkversion", GetVersionString());
            // Only ScreenOrientation.Landscape is reported as "landscape"; every other value,
            // including LandscapeRight, is reported as "portrait".
            data.Add("orientation", Screen.orientation == ScreenOrientation.Landscape ? "landscape" : "portrait");


            if (gameLevel != null)
            {
                data.Add("gamelevel", gameLevel);
            }

            if (characterName != null)
            {
                data.Add("charactername", characterName);
            }

            data.Add("gamename", "alien experience");
            // The event name is used as the key itself, so "eventlevelstart" gives
            // data["eventlevelstart"]="1". Add throws ArgumentException if that name matches a key
            // already present, such as "channel".
            data.Add(eventinteraction, "1");

            return data;
        }

        /// <summary>
        /// Gets the AA data for state.
        /// </summary>
        /// <returns>The AA data for state.</returns>
        /// <param name="pagename">Pagename.</param>
        /// <param name="channel">Channel.</param>
        /// <param name="interaction">Interaction.</param>
        /// <param name="gameLevel">Game level.</param>
        /// <param name="characterName">Character name.</param>
        /// <param name="eventinteraction">Eventinteraction.</param>
        public Dictionary<string, object> GetAADataForState(string pagename, string channel, string interaction, string gameLevel, string characterName, string eventinteraction)
        {
            // Unlike the action version, every key is present even when its value is null, and the
            // event name is stored as the value of an "eventinteraction" key rather than as a key
            // of its own.
            Dictionary<string, object> data = new Dictionary<string, object>() {
                { "pagename", pagename },
                { "channel", channel },
                { "server", "app:alien experience" },
                { "interaction", interaction },
                { "businessunit", "cn" },
                { "broadcastfranchise", "ben 10" },
                { "sdkversion", GetVersionString() },
                { "orientation", Screen.orientation == ScreenOrientation.Landscape ? "landscape" : "portrait" },
                { "gamelevel", gameLevel },
                { "charactername", characterName },
                { "gamename", "alien experience" },
                { "eventinteraction", eventinteraction }
            };

            return data;
        }
		#endregion

        /// <summary>
        /// Only Start and End log anything. For attempt and unlock tracking to line up, a wave's
        /// Start must come before its End.
        /// </summary>
        private void OnGameStateChanged(GameController.State state)
        {
            switch (state)
            {
                case GameController.State.Intro:
                    break;
                case GameController.State.Start:
                    LogWaveStart();
                    break;
                case GameController.State.Play:
                    break;
                case GameController.State.End:
                    LogWaveEnd();
                    break;
                default:
                    break;
            }
        }
        
        
        /// <summary>
        /// Gets the player skill level.
        /// </summary>
        /// <returns>The player skill level.</returns>
        public float GetPlayerSkillLevel()
        {
            return UnityEngine.Random.Range(0, 1);
        }

        /// <summary>
        /// Logs the wave start.
        /// </summary>
        public void LogWaveStart()
        {
            // EnemyManager.instance must exist; if it is null this throws before anything is
            // logged.
            float time = Time.time;
            int wave = EnemyManager.instance.waveSet.currentWaveIndex;
            
            // Wave index 0 counts as the start of a game, so it sends the game-start event before
            // the usual wave-start event.
            if(wave == 0)
            {
                LogUserStartGameAA();
            }
            
            LogUserStartWaveAA();


            // The count rises only when a start repeats the wave last started, won or lost. After
            // playing wave 3, starting wave 3 again gives attempt 2 and a third time gives 3, while
            // starting any other wave resets it to 1.
            if (wave != lastStartedWave)
            {
                waveAttemptCount = 1;
            }
            else
            {
                waveAttemptCount++;
            }
            lastStartedWave = wave;

            //For Completion / Failure calculations
            float playerSkill = GetPlayerSkillLevel();

            // The story line uses local time in short format.
            story.AddLine(String.Format("Starting Wave {0} at {1}", wave, DateTime.Now.ToShortTimeString()));

            // Records which of characters 1 to 3 are still locked at wave start; LogWaveEnd
            // compares against these flags to find unlocks earned during the wave.
            wasLockedHeatblast = !DataCore.IsCharacterUnlocked(1);
            wasLockedStinkfly = !DataCore.IsCharacterUnlocked(2);
            wasLockedFourArms = !DataCore.IsCharacterUnlocked(3);
        }

        /// <summary>
        /// Only LogWaveStart writes these flags. They default to false, so an End with no Start
        /// before it reports no unlocks.
        /// </summary>
        private bool wasLockedHeatblast;
        private bool wasLockedStinkfly;
        private bool wasLockedFourArms;

        /// <summary>
        /// Logs the wave end.
        /// </summary>
        public void LogWaveEnd()
        {
            float time = Time.time;
            // EnemyManager.instance and Player.instance are used without null checks, so both must
            // exist when the End state fires.
            int wave = EnemyManager.instance.waveSet.currentWaveIndex;

            // A wave counts as won when health is above its minimum: with a minimum of 0, a value
            // of 1 wins and a value of 0 loses.
            bool playerWin = Player.instance.health.value > Player.instance.health.min;

            if (playerWin)
            {
                // Only a win moves lastCompletedWave.
                lastCompletedWave = wave;
            }

            LogUserEndWaveAA(playerWin);

            float playerSkill = GetPlayerSkillLevel();

            // An unlock counts only if the character was locked at wave start and is unlocked now,
            // so characters unlocked earlier are never reported again.
            bool heatblastUnlocked = wasLockedHeatblast && DataCore.IsCharacterUnlocked(1);
            bool stinkflyUnlocked = wasLockedStinkfly && DataCore.IsCharacterUnlocked(2);
            bool fourarmsUnlocked = wasLockedFourArms && DataCore.IsCharacterUnlocked(3);

            bool unlockedSomething = heatblastUnlocked || stinkflyUnlocked || fourarmsUnlocked;

            string unlockMessage = string.Empty;

            if (unlockedSomething)
            {
                string unlockedCharacter = string.Empty;

                // The checks run in the order 1, 2, 3 and each one overwrites the last. If two
                // characters unlock in the same wave, only the later one is named and logged.
                if (heatblastUnlocked)
                {
                    unlockedCharacter = Player.Character.Heatblast.ToString();
                }

                if (stinkflyUnlocked)
                {
                    unlockedCharacter = Player.Character.Stinkfly.ToString();
                }
                
                if (fourarmsUnlocked)
                {
                    unlockedCharacter = Player.Character.Fourarms.ToString();
                }

                LogCharacterUnlockedAA(unlockedCharacter);
                unlockMessage = String.Format("Unlocked {0}", unlockedCharacter);
            }

            // Wave_ID in the record is this wave, won or lost.
            var dictionaryForMetric = MakeWaveEndDictionary();
            string json = JsonConvert.SerializeObject(dictionaryForMetric);

            if (captureMetricsForRenneren)
            {
                // The record is uploaded only when captureMetricsForRenneren is set; the story line
                // below is written either way.
                CloudConnectorCore.CreateObject(json, "Metrics", true);
            }

            string hasFinished = playerWin ? "Completed" : "Failed";
            // Time_Taken is taken from the record so the story and the metrics agree; damage and
            // score are read again here.
            story.AddLine(String.Format("{0} Wave {1} in {2} on attempt {3} using {4} taking {5} damage. Score is {6}. {7}"
                , hasFinished, wave, dictionaryForMetric["Time_Taken"], waveAttemptCount, Player.instance.character, GetDamageTaken(), DataCore.totalScore, unlockMessage));
        }
        
        /// <summary>
        /// Starts the session.
        /// </summary>
        public void StartSession()
        {
            // A new random GUID for each session; it is used as Session_ID in every metrics record
            // until EndSession.
            SessionID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Ends the session.
        /// </summary>
        public void EndSession()
        {
            SessionID = null;
        }

        /// <summary>
        /// Starts the story.
        /// </summary>
        public void StartStory()
        {
            // Replaces the log object, which drops any text that EndStory has not yet sent.
            story = new WriteStory();
            story.Start();
        }
        
        /// <summary>
        /// Ends the story.
        /// </summary>
        public void EndStory()
        {
            // Sends the text gathered since StartStory to the Story store, then clears it.
            story.Finish();
        }

        /// <summary>
        /// Gets the damage taken.
        /// </summary>
        /// <returns>The damage taken.</returns>
        public float GetDamageTaken()
        {
            // Maximum health minus current health; for example, a maximum of 100 and a value of 64
            // gives 36. Player.instance must exist.
            return Player.instance.health.max - Player.instance.health.value;
        }

        /// <summary>
        /// Gets the time taken.
        /// </summary>
        /// <returns>The time taken.</returns>
        public float GetTimeTaken()
        {
            // Seconds since UIManager.instance.waveStartTime, rounded to a whole number, so 12.6
            // gives 13; Mathf.Round sends exact halves to the even neighbour.
            return Mathf.Round(Time.time - UIManager.instance.waveStartTime);
        }
        

        /// <summary>
        /// Converts the dict to string object.
        /// </summary>
        /// <returns>The dict to string object.</returns>
        /// <param name="dict">Dict.</param>
        public Dictionary<string, object> ConvertDictToStringObject(Dictionary<string, string> dict)
        {
            // Copies each pair into a dictionary with object values, and the values stay strings.
            // A null value throws at ToString, and duplicate keys cannot occur because they come
            // from a dictionary.
            Dictionary<string, object> objectDict = new Dictionary<string, object>();

            foreach(KeyValuePair<string, string> entry in dict)
            {
                objectDict.Add(entry.Key, entry.Value.ToString());
            }
            return objectDict;
        }
        
        /// <summary>
        /// Makes the wave end dictionary.
        /// </summary>
        /// <returns>The wave end dictionary.</returns>
        public Dictionary<string, string> MakeWaveEndDictionary()
        {
			
            // Character is added only when a Player exists, while Session_ID may be null after
            // EndSession.
            Dictionary<string, string> dict = new Dictionary<string, string>()
            {
                {"Device_Name", SystemInfo.deviceName},
                {"Device_Type", SystemInfo.deviceType.ToString()},
                {"Session_ID", SessionID }
            };



            if(Player.instance != null)
            {
                dict.Add("Character", Player.instance.character.ToString());
            }

            // The time stamp is in UTC and uses the current culture's default format, unlike the
            // story's local short time.
            dict.Add("Time_Stamp", DateTime.UtcNow.ToString());
            dict.Add("Wave_ID", EnemyManager.instance.waveSet.currentWaveIndex.ToString());
            dict.Add("Attempt", waveAttemptCount.ToString());
            dict.Add("Skill_Level", GetPlayerSkillLevel().ToString());
            dict.Add("Damage_Taken", GetDamageTaken().ToString());
            dict.Add("Time_Taken", GetTimeTaken().ToString());
            dict.Add("Build_Number", Application.version);

            dict.Add("Total_Score", DataCore.totalScore.ToString());

            return dict;
        }
    }
}
