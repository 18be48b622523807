// Tests for the AR experience front end: the face-tracking scene's states, carousel, recording, settings, sound, metrics and tracking.
using System.IO;
using System.Linq;
using Renneren.Eltanix;
using Renneren.EventSystem;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ArFrontEndTests
{
    /// <summary>
    /// Walks the main flow: Home to Select by the transform button, Select back to Home, then Play
    /// reaches Instruct after three simulated seconds; X moves on to the shooter scene, and a
    /// welcome manager's play button on scene 0 loads build index 3.
    /// </summary>
    [Fact]
    public void ButtonsMoveThroughTheStatesAndInstructLoadsTheShooter()
    {
        // Load returns one object whose fields (sm, home, select, record, chars, tracker and so
        // on) are the handles every test in this class reads its results from.
        var s = ArFrontEndScene.Load();
        Assert.Equal(StateManager.States.Home, s.sm.stateMachine.CurrentState);
        // Music starts at 100 here; the settings test saves musicEnabled as false before loading
        // and expects 0 instead.
        Assert.Equal(100f, AkSoundEngine.StandInRTPCValues["MusicVolume"]);
        Program.Click("HomeTransformButton");
        // The state is asserted only after a frame has run, so the click alone is not expected to
        // switch it.
        EngineLoop.Frame();
        Assert.Equal(StateManager.States.Select, s.sm.stateMachine.CurrentState);
        // Only the active panel's canvas group takes input; Select turns on while Home turns off.
        Assert.True(s.select.myCG.interactable && !s.home.myCG.interactable);
        Program.Click("SelectBackButton");
        // Back returns to Home first, so this Play press comes from Home, as in the flow a user
        // takes.
        Program.Click("HomePlayButton");
        // Three simulated seconds is the wait after which Instruct is expected.
        EngineLoop.Run(3f);
        Assert.Equal(StateManager.States.Instruct, s.sm.stateMachine.CurrentState);
        // Instruct is still on build index 1; the shooter scene is loaded only after the key press
        // below.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Input.StandInPressKey(KeyCode.X);
        EngineLoop.Run(2f);
        Assert.Equal("shooterMain", SceneManager.GetActiveScene().name);
        // Scene 0 is reloaded so that the welcome manager below runs on a fresh scene.
        SceneManager.LoadScene(0);
        EngineLoop.Frame();
        // A bare welcome manager with no other setup is enough for OnPlayButton to load build
        // index 3 within one frame.
        new GameObject("Welcome").AddComponent<SimpleWelcomeEventManager>().OnPlayButton();
        EngineLoop.Frame();
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        // Any log line that starts with "Exception" fails the test, including ones logged from
        // callbacks during the frames above.
        NoExceptions();
    }

    // A glow pulse enabled before its Start tweens no image it hasn't found yet; the home panel still fades in.
    [Fact]
    public void APanelFadesInBesideAGlowPulseEnabledBeforeItsStart()
    {
        // The setup callback runs inside Load, which is where the glow pulse gets added to the
        // ring image's object.
        var s = ArFrontEndScene.Load(x => ArFrontEndScene.A<UnityEngine.UI.Image>("XpRingGlow").gameObject.AddComponent<GlowPulse>());
        EngineLoop.Run(0.5f);
        // Half a second is enough for the home panel to reach full alpha and accept input.
        Assert.True(s.home.myCG.alpha == 1f && s.home.myCG.interactable);
        // A DOTween warning line would be the sign of a tween started on a target the pulse has
        // not set up yet.
        Assert.DoesNotContain(LogRecorder.Lines, l => l.StartsWith("Warning: DOTween"));
        NoExceptions();
    }

    /// <summary>
    /// A saved hero that is unlocked by the saved score must still be the current hero when the
    /// shooter starts.
    /// </summary>
    [Fact]
    public void PlayFromHomeOnANewAppStartKeepsTheSavedHero()
    {
        ArFrontEndScene.Load();
        typeof(DataCore).TypeInitializer.Invoke(null, null); // the unlock values as a new app start has them
        // 1600 is the same score the Four Arms test uses to unlock carousel index 3, so hero 3 is
        // not locked here.
        PlayerPrefs.SetInt("totalScore", 1600); PlayerPrefs.SetInt("currentCharacter", 3);
        // Same path as the first test: Play, three seconds, X, two seconds.
        Program.Click("HomePlayButton");
        EngineLoop.Run(3f);
        Input.StandInPressKey(KeyCode.X);
        EngineLoop.Run(2f);
        Assert.Equal("shooterMain", SceneManager.GetActiveScene().name);
        // The saved hero is read back after the shooter scene has loaded, so nothing on the way
        // reset it.
        Assert.Equal(3, PlayerPrefs.GetInt("currentCharacter"));
    }

    /// <summary>
    /// Four heroes sit on the carousel; with a saved score of 900, indices 0 to 2 are unlocked and
    /// index 3 is locked.
    /// </summary>
    [Fact]
    public void CarouselCyclesHeroesAndLocksThoseBelowTheSavedScore()
    {
        var s = ArFrontEndScene.Load();
        PlayerPrefs.SetInt("totalScore", 900);
        // The tracker status is set directly rather than through the tracking plugin.
        s.tracker.TrackerStatus = TrackStatus.Ok;
        Program.Click("HomeTransformButton");
        // Two Next presses from hero 0 reach hero 2, which is unlocked, so it is also written to
        // PlayerPrefs.
        Program.Click("NextButton");
        Program.Click("NextButton");
        Assert.Equal(2, PlayerPrefs.GetInt("currentCharacter"));
        // An unlocked hero is drawn with the main material; a locked one gets the silhouette
        // material.
        Assert.Same(s.chars.mainMaterial, s.chars.characterRendererAssists[2].smr.sharedMaterial);
        // For an unlocked hero the transform button works, the unlocked copy shows and the lock
        // icon is hidden.
        Assert.True(s.transformButton.interactable && s.omni.unlockedInstructionCopy.activeSelf && !s.lockIcon.activeSelf);
        // The third press reaches hero 3; the carousel index moves but PlayerPrefs keeps 2,
        // because a locked hero is never saved.
        Program.Click("NextButton");
        Assert.Equal(3, s.chars.currentCharacter);
        Assert.Equal(2, PlayerPrefs.GetInt("currentCharacter"));
        Assert.Same(s.chars.silhouetteMaterial, s.chars.characterRendererAssists[3].smr.sharedMaterial);
        // The lock shows in two places: the shared lock icon and the carousel icon at index 3.
        Assert.True(!s.transformButton.interactable && s.omni.instructionCopy.activeSelf && s.lockIcon.activeSelf && s.icons[3].lockImage.activeSelf);
        // The sound engine's CurrentHero switch follows the carousel even onto a locked hero.
        Assert.Equal("Fourarms", AkSoundEngine.StandInSwitches["CurrentHero"]);
        // Next from the last hero wraps to 0, and Previous from 0 wraps back to 3.
        Program.Click("NextButton");
        Assert.Equal(0, s.chars.currentCharacter);
        Program.Click("PreviousButton");
        Assert.Equal(3, s.chars.currentCharacter);
        // Pressing record on a locked hero does not start a take: the state stays Select and the
        // last sound posted is the glitch.
        s.record.OnRecordButtonDown();
        EngineLoop.Frame();
        Assert.Equal(StateManager.States.Select, s.sm.stateMachine.CurrentState);
        Assert.Equal("OmniGlitch", AkSoundEngine.StandInPostedEvents.Last().Key);
    }

    /// <summary>
    /// Records a clip on a simulated device, plays it back and saves it to the album.
    /// </summary>
    [Fact]
    public void HeldRecordTakesTheClipPlaysItBackAndSavesItToTheAlbum()
    {
        // The microphone list is reset to a single device so the recorder has one to pick.
        Microphone.StandInDevices.Clear();
        Microphone.StandInDevices.Add("Built-in microphone");
        var s = ArFrontEndScene.Load(x =>
        {
            // The main camera is tagged so that lookups by the MainCamera tag find it.
            ArFrontEndScene.A<Camera>("Main Camera").tag = "MainCamera";
            // Set writes the recorder's private platformRecorder field, giving it the RecorderIVCP
            // component to capture with.
            x.recorder.Set("platformRecorder", x.recorder.gameObject.AddComponent<Renneren.Budgie.RecorderIVCP>());
        });
        // The tracker is marked Ok here as in the carousel test; the off-device test below skips
        // this and the recorder setup.
        s.tracker.TrackerStatus = TrackStatus.Ok;
        Program.Click("HomeTransformButton");
        s.record.OnRecordButtonDown();
        EngineLoop.Frame();
        Assert.Equal(StateManager.States.Record, s.sm.stateMachine.CurrentState);
        // The button is held for three seconds and then released.
        EngineLoop.Run(3f);
        s.record.OnRecordButtonUp();
        // At 3 + 8.5 = 11.5 seconds after the press the state is still Record; one more second,
        // 12.5 in all, reaches Playback.
        EngineLoop.Run(8.5f);
        Assert.Equal(StateManager.States.Record, s.sm.stateMachine.CurrentState);
        EngineLoop.Run(1f);
        Assert.Equal(StateManager.States.Playback, s.sm.stateMachine.CurrentState);
        // The recorder's file path is the same one the video player opened, and that file exists
        // on disk.
        string clip = s.recorder.GetVideoFilePath();
        Assert.True(File.Exists(clip));
        Assert.Equal(clip, s.player.OpenedPath);
        Assert.True(s.player.Control.IsPlaying());
        // Saving goes through the photo album, which then contains the clip path, and the playback
        // state logs the True result.
        Program.Click("SaveButton");
        EngineLoop.Run(1f);
        Assert.Contains(clip, iVidCapProEdit.StandInPhotoAlbum);
        Assert.Contains("Log: Video Saved: True in PlaybackState", LogRecorder.Lines);
        // Each of these sound events was posted at some point during the take, in any order.
        foreach (var e in new[] { "TrackingMusicStart2", "OmniTransform", "OmniTransformDissolve", "PlayRave", "StopRave" })
            Assert.Contains(AkSoundEngine.StandInPostedEvents, p => p.Key == e);
        NoExceptions();
    }

    /// <summary>
    /// Without the recorder and microphone setup of the previous test, a take still reaches
    /// Playback, and saving logs False.
    /// </summary>
    [Fact]
    public void OffDeviceTheTakeStillReachesPlaybackAndSavingReportsFailure()
    {
        var s = ArFrontEndScene.Load();
        Program.Click("HomeTransformButton");
        s.record.OnRecordButtonDown();
        // The record button is never released here, yet 12.5 seconds still reaches Playback, the
        // same time as the held-and-released take above.
        EngineLoop.Run(12.5f);
        Assert.Equal(StateManager.States.Playback, s.sm.stateMachine.CurrentState);
        Assert.True(s.playback.saveButton.interactable);
        Program.Click("SaveButton");
        EngineLoop.Frame();
        Assert.Contains("Log: Video Saved: False in PlaybackState", LogRecorder.Lines);
        // A failed save ends with the glitch sound as the last event posted.
        Assert.Equal("OmniGlitch", AkSoundEngine.StandInPostedEvents.Last().Key);
        // The save button stays interactable after the failure, as it was before the press.
        Assert.True(s.playback.saveButton.interactable);
        NoExceptions();
    }

    [Fact]
    public void BackDuringATakeStopsItAndTheScreenStaysOnSelect()
    {
        var s = ArFrontEndScene.Load();
        Program.Click("HomeTransformButton");
        s.record.OnRecordButtonDown();
        // Back is pressed two seconds into the take.
        EngineLoop.Run(2f);
        s.record.OnBackButton();
        // Ten more seconds put the check at 12 seconds after the press, and the state is still
        // Select rather than Record or Playback.
        EngineLoop.Run(10f);
        Assert.Equal(StateManager.States.Select, s.sm.stateMachine.CurrentState);
        NoExceptions();
    }

    /// <summary>
    /// Sets up the settings, terms and promo components by hand inside Load, then checks what each
    /// one saves, shows and sends.
    /// </summary>
    [Fact]
    public void SettingsAreSavedAndBroadcastTheModalsOpenTheRightPageAndThePromoNeverRepeats()
    {
        SettingsManager set = null; TermsModalManager terms = null; StaticAdManager ad = null; TextUnderline line = null;
        var s = ArFrontEndScene.Load(x =>
        {
            // These prefs are written inside Load, before the new components below are added, so
            // their start-up reads see these values.
            PlayerPrefsX.SetBool("musicEnabled", false);
            PlayerPrefsX.SetBool("useDeviceFallbacks", true);
            PlayerPrefs.SetString("LanguagePref", "ARABIC");
            set = ArFrontEndScene.A<CanvasGroup>("Settings").gameObject.AddComponent<SettingsManager>();
            set.gameObject.AddComponent<AudioManagementHelper>();
            var panel = ArFrontEndScene.G("Panel");
            // Each toggle comes from the Toggle helper, which also wires the toggle's handler on
            // the settings manager.
            set.musicToggle = Toggle("Music", panel, set.OnMusicToggle);
            set.sfxToggle = Toggle("Sfx", panel, set.OnSFXToggle);
            set.arToggle = Toggle("Ar", panel, set.OnARToggle);
            set.dropdown = ArFrontEndScene.A<UnityEngine.UI.Dropdown>("Language", panel);
            set.ageGateCG = ArFrontEndScene.A<CanvasGroup>("AgeGate");
            set.settingsButtons = new[] { ArFrontEndScene.G("SettingsButton") };
            terms = ArFrontEndScene.G("Terms").AddComponent<TermsModalManager>();
            // Both managers get the same four field names filled from the objects with those
            // names.
            foreach (var m in new MonoBehaviour[] { set, terms })
                foreach (var f in new[] { "touHighlight", "touScrollview", "privacyHighlight", "privacyScrollview" })
                    m.Set(f, ArFrontEndScene.G(f));
            // The scrollbars and the modal canvas group are shared by the settings and terms
            // managers.
            set.touScrollbar = terms.touScrollbar = ArFrontEndScene.A<UnityEngine.UI.Scrollbar>("TouBar");
            set.privacyScrollbar = terms.privacyScrollbar = ArFrontEndScene.A<UnityEngine.UI.Scrollbar>("PrivacyBar");
            set.modalCG = terms.modalCG = ArFrontEndScene.A<CanvasGroup>("Modal");
            ad = ArFrontEndScene.G("Promo").AddComponent<StaticAdManager>();
            ad.staticAdImage = ArFrontEndScene.A<UnityEngine.UI.RawImage>("PromoImage");
            // One English ad path and three generic ones; the promo log lines below name the path
            // they load.
            ad.adImages_ENG = new[] { "Ads/eng" };
            ad.adImages_GENERIC = new[] { "Ads/one", "Ads/two", "Ads/three" };
            line = ArFrontEndScene.A<UnityEngine.UI.Image>("Underline").gameObject.AddComponent<TextUnderline>();
            line.text = ArFrontEndScene.A<UnityEngine.UI.Text>("Label");
            line.text.text = "Terms of use";
            line.parentRT = (RectTransform)ArFrontEndScene.G("Row").transform;
            // The underline's parent row is set to 60 by 20; the assert at the end checks the
            // underline's own size.
            line.parentRT.sizeDelta = new Vector2(60, 20);
        });
        // musicEnabled saved as false means music starts at 0 while SFX, with nothing saved,
        // starts at 100.
        Assert.Equal(0f, AkSoundEngine.StandInRTPCValues["MusicVolume"]);
        Assert.Equal(100f, AkSoundEngine.StandInRTPCValues["SFXVolume"]);
        // With useDeviceFallbacks saved as true, the AR toggle starts out not interactable.
        Assert.False(set.arToggle.interactable);
        // Clicking Music turns it on: the music volume goes back to 100 and musicEnabled is saved
        // as true.
        Program.Click("Music");
        Assert.Equal(100f, AkSoundEngine.StandInRTPCValues["MusicVolume"]);
        Assert.True(PlayerPrefsX.GetBool("musicEnabled"));
        // The audio helper is reached through its singleton; turning SFX off puts its volume at 0.
        PKit.Singleton<AudioManagementHelper>.instance.OnToggleSFX(false);
        Assert.Equal(0f, AkSoundEngine.StandInRTPCValues["SFXVolume"]);
        // Opening settings puts the language dropdown first among its siblings and hides the
        // settings button.
        set.OnSettingsButton();
        Assert.Equal(0, set.dropdown.transform.GetSiblingIndex());
        Assert.False(set.settingsButtons[0].activeSelf);
        // false opens the privacy page: its scrollview shows, the terms one hides, and its
        // scrollbar is at 1.
        set.OnModalOpenButton(false);
        Assert.True(set.privacyScrollview.activeSelf && !set.touScrollview.activeSelf && set.privacyScrollbar.value == 1f);
        set.OnModalCloseButton();
        // true opens the terms of use page on the terms manager, and the modal becomes fully
        // visible.
        terms.OnModalOpenButton(true);
        Assert.True(terms.touScrollview.activeSelf && !terms.privacyScrollview.activeSelf && terms.modalCG.alpha == 1f);
        terms.OnModalCloseButton();
        // Closing puts the modal's alpha back to 0.
        Assert.Equal(0f, terms.modalCG.alpha);
        // Six loads give seven log lines, so one ad was already loaded during Load (1 + 6 = 7).
        for (int i = 0; i < 6; i++) ad.LoadAdImage();
        var shown = LogRecorder.Lines.Where(l => l.StartsWith("Log: loading ad text from Ads/")).ToList();
        Assert.Equal(7, shown.Count);
        // Each line differs from the one before it, so the same ad never shows twice in a row.
        for (int i = 1; i < shown.Count; i++) Assert.NotEqual(shown[i - 1], shown[i]);
        // The underline takes the row's width of 60 and ends with a height of 100.
        Assert.Equal(new Vector2(60, 100), ((RectTransform)line.transform).sizeDelta);
        NoExceptions();
    }

    /// <summary>
    /// Checks that messages broadcast through the messenger are turned into sound engine events,
    /// values, switches and suspend calls.
    /// </summary>
    [Fact]
    public void GameMessagesBecomeSoundEngineCallsFromOneListener()
    {
        var s = ArFrontEndScene.Load();
        // A second spawner with a different prefab is added, yet only one sound event listener
        // exists afterwards.
        ArFrontEndScene.G("SecondSpawner").AddComponent<SpawnAudioManager>().AudioManagerPrefab = Prefab.Create("Other");
        var listener = Object.FindObjectsOfType<Renneren.AudioEvents.SoundEventListener>().Single().gameObject;
        var drone = new GameObject("Drone");
        Messenger.Broadcast("OmniClick");
        Messenger.Broadcast("DroneDeath", drone);
        // Broadcasting this message twice posts TrackingMusicStart2 the first time and
        // TrackingMusicStart1 the second.
        Messenger.Broadcast("TrackingMusicStart");
        Messenger.Broadcast("TrackingMusicStart");
        Messenger.Broadcast("Health", 0.25f);
        Messenger.Broadcast("PauseAudio", true);
        // The hero switch is set from the character enum; Heatblast becomes the switch value
        // "Heatblast".
        Messenger.Broadcast("SwitchCurrentHero", Player.Character.Heatblast);
        Messenger.Broadcast("SuspendAudioEngine");
        // Suspend is checked right after its message, before resume clears it again.
        Assert.True(AkSoundEngine.StandInSuspended);
        Messenger.Broadcast("ResumeAudioEngine");
        // Events posted while the scene loaded are skipped by starting the list at the first
        // OmniClick.
        var posted = AkSoundEngine.StandInPostedEvents.SkipWhile(p => p.Key != "OmniClick").ToList();
        Assert.Equal(new[] { "OmniClick", "DroneDeath", "TrackingMusicStart2", "TrackingMusicStart1" }, posted.Select(p => p.Key));
        // DroneDeath is posted on the drone object that came with the message; all others are
        // posted on the listener's object.
        Assert.Equal(new[] { listener, drone, listener, listener }, posted.Select(p => p.Value));
        Assert.Equal(0.25f, AkSoundEngine.StandInRTPCValues["Health"]);
        // PauseAudio with true sets the PauseTween value to 1.
        Assert.Equal(1f, AkSoundEngine.StandInRTPCValues["PauseTween"]);
        Assert.Equal("Heatblast", AkSoundEngine.StandInSwitches["CurrentHero"]);
        Assert.False(AkSoundEngine.StandInSuspended);
        // Exactly one render call has reached the sound engine by the end of these broadcasts.
        Assert.Equal(1, AkSoundEngine.StandInRenderCount);

        new GameObject("OneShot").AddComponent<AKOneShot>();
        var empty = new GameObject("Emitter").AddComponent<Renneren.AudioEvents.DestroyEmptyGameObject>();
        // The empty emitter is handed a callback message through SendMessage, which makes it
        // destroy its object.
        empty.SendMessage("DestroyMe", new AkEventCallbackMsg());
        new GameObject("Recorder").AddComponent<AKSoundRecorder>();
        EngineLoop.Frame();
        // R is pressed twice with frames in between, which produces the wav file checked below.
        Input.StandInPressKey(KeyCode.R);
        EngineLoop.Frame();
        Input.StandInPressKey(KeyCode.R);
        EngineLoop.Frame();
        // The last event posted after the two key presses is DiamondHeadAttack.
        Assert.Equal("DiamondHeadAttack", AkSoundEngine.StandInPostedEvents.Last().Key);
        // Unity's == null is true for destroyed objects, so this checks that both the one-shot and
        // the empty emitter are gone.
        Assert.True(GameObject.Find("OneShot") == null && empty == null);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "testwwiserecording.wav")));
        NoExceptions();
    }

    /// <summary>
    /// Listeners added without the permanent flag are dropped when a scene loads; those added with
    /// true are kept.
    /// </summary>
    [Fact]
    public void SceneLoadsDropPassingListenersAndKeepPermanentOnes()
    {
        ArFrontEndScene.Load();
        var heard = new System.Collections.Generic.List<string>();
        // No third argument, so this listener only lasts until the next scene load.
        Messenger.AddListener("Ping", () => heard.Add("passing"));
        Messenger.AddListener("Ping", () => heard.Add("permanent"), true);
        // Loading scene 4 and running a frame is the scene load that clears the passing listener
        // before Ping is sent.
        SceneManager.LoadScene(4);
        EngineLoop.Frame();
        Messenger.Broadcast("Ping");
        Assert.Equal(new[] { "permanent" }, heard);
    }

    /// <summary>
    /// Checks the analytics calls made by three presses and the rows written for a story and a
    /// device report.
    /// </summary>
    [Fact]
    public void PressesBecomeAnalyticsActionsAndStoriesAndDeviceReportsBecomeSheetRows()
    {
        Renneren.DeviceInfo.GatherDeviceInfo info = null;
        // The device info component is added during Load and is started later by setting its
        // trigger.
        var s = ArFrontEndScene.Load(x => info = ArFrontEndScene.G("DeviceInfo").AddComponent<Renneren.DeviceInfo.GatherDeviceInfo>());
        Program.Click("HomeTransformButton");
        s.record.OnRecordButtonDown();
        // The trigger is set while the take runs, and the report is written during the eight
        // seconds that follow.
        info.trigger = true;
        EngineLoop.Run(8f);
        s.home.OnPlayButton();
        // Each call has the same text as its name and as its interaction value,
        // "alienexperience:click:" plus the action, in press order.
        Assert.Equal(new[] { "transform", "record", "play game" }.Select(a => "alienexperience:click:" + a + " = " + "alienexperience:click:" + a),
            com.adobe.mobile.ADBMobile.StandInCalls.Select(c => c.Name + " = " + c.Data["interaction"]));
        // The SDK version is "4.4.2:" followed by the app version.
        Assert.Equal("4.4.2:" + Application.version, com.adobe.mobile.ADBMobile.StandInCalls[0].Data["sdkversion"]);
        // A story that starts and ends with nothing in between writes one line with an empty story
        // string.
        RennerenMetrics.Instance.StartStory();
        RennerenMetrics.Instance.EndStory();
        string tables = Path.Combine(Application.persistentDataPath, "CloudConnector");
        Assert.Equal("{\"story\":\"\"}", File.ReadAllText(Path.Combine(tables, "Story.jsonl")).Trim());
        // The device report is a single JSON line; its FPS lies between 55 and 65, and no property
        // name starts with "Unity_".
        var row = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllLines(Path.Combine(tables, "Sheet1.jsonl")).Single());
        Assert.InRange((float)row["FPS"], 55f, 65f);
        Assert.DoesNotContain(row.Properties(), p => p.Name.StartsWith("Unity_"));
        NoExceptions();
    }

    /// <summary>
    /// Drives the face tracker through the plugin's preview, pose and point hooks and checks head
    /// movement, blendshapes and the Diamondhead effect.
    /// </summary>
    [Fact]
    public void TrackedFaceMovesTheHeadAndBlendShapesAndFiresTheFaceEffect()
    {
        Renneren.Eltanix.ULSTracker uls = null; MovementULS head = null; DiamondheadEffectTrigger spikes = null;
        var s = ArFrontEndScene.Load(x =>
        {
            ArFrontEndScene.A<Camera>("Main Camera").tag = "MainCamera";
            // The tracker is wired to the AR camera, a preview target and a 3D anchor before it
            // starts.
            uls = ArFrontEndScene.A<Renneren.Eltanix.ULSTracker>("ULSTracker");
            uls.ARCamera = ArFrontEndScene.A<Camera>("ARCamera");
            uls.targetTransform = ArFrontEndScene.G("Preview", ArFrontEndScene.G("PreviewRoot")).transform;
            uls.anchor3D = ArFrontEndScene.G("Anchor").transform;
            // Every field of the bind data gets an entry: the jaw field uses blendshape 0 and
            // every other field blendshape 2, all with limits 0 to 150.
            var binder = uls.gameObject.AddComponent<Renneren.Eltanix.ULS.ULSBinder>();
            var data = binder.DiamondheadBindData = ScriptableObject.CreateInstance<Renneren.Eltanix.ULS.CharacterBindData>();
            foreach (var f in typeof(Renneren.Eltanix.ULS.CharacterBindData).GetFields())
                f.SetValue(data, new Renneren.Eltanix.ULS.CharacterBlendshapeData { blendShapeIndex = f.Name == "jaw" ? 0 : 2, limits = new Vector2(0, 150) });
            // Face prefab 0 is given head movement, the effect trigger and an Animator, with the
            // trigger using hero 0's renderer.
            var face = x.chars.characterFacePrefabs[0];
            head = face.AddComponent<MovementULS>();
            head.ulsTracker = uls; head.HeadBone = face.transform; head.RootBone = ArFrontEndScene.G("Root").transform;
            spikes = face.AddComponent<DiamondheadEffectTrigger>();
            face.AddComponent<Animator>();
            spikes.screenEffect = ArFrontEndScene.A<Animator>("ScreenEffect");
            spikes.rend = x.chars.characterRendererAssists[0].smr;
            spikes.transformEffect = x.record.transformController;
        });
        // The tracker's init refuses the key (there is none here); the test does what the plug-in does after a good one.
        Assert.Equal(TrackStatus.Off, uls.TrackerStatus);
        // A 640 by 480 preview starting is what moves the tracker on from Off.
        ULSTrackerForUnity.Plugins.OnPreviewStart(new Texture2D(640, 480), 0);
        // The pose is a 4 by 4 matrix whose translation is (1, 2, 3); the head ends at (-1, -2,
        // 3), with x and y negated and z kept.
        ULSTrackerForUnity.Plugins.StandInPose = new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 1, 2, 3, 1 };
        ULSTrackerForUnity.Plugins.StandInPoints = new float[132];
        // With one point value at index 59 set to 10, blendshape 0 is asserted at 150, the top of
        // its limits.
        ULSTrackerForUnity.Plugins.StandInPoints[59] = 10f;
        Program.Click("HomeTransformButton");
        // A brow raise of 0.5 becomes a weight of 50 on blendshape 1.
        s.tracker.ActionUnits = new[] { new Visage.ActionUnitData { Name = "au_left_inner_brow_raiser", Value = 0.5f } };
        EngineLoop.Run(0.5f);
        var smr = s.chars.characterRendererAssists[0].smr;
        // After Select opens, the tracker drives hero 0's renderer.
        Assert.Same(smr, uls.character);
        Assert.Equal(TrackStatus.Ok, uls.TrackerStatus);
        Assert.Equal(new Vector3(-1, -2, 3), head.HeadBone.localPosition);
        Assert.Equal(Vector3.one, head.HeadBone.localScale);
        Assert.Equal(150f, smr.GetBlendShapeWeight(0));
        Assert.Equal(50f, smr.GetBlendShapeWeight(1));
        // A tracked face turns on the face prefab's Activated flag and the screen effect's Active
        // flag.
        Assert.True(s.chars.characterFacePrefabs[0].GetComponent<Animator>().GetBool("Activated") && spikes.screenEffect.GetBool("Active"));
        var bound = s.tracker.GetComponents<Visage.ActionUnitBinding>();
        // Two bindings exist, both onto DiamondheadMesh; the lower lip drop one drives blendshape
        // 0.
        Assert.Equal(new[] { "au_lower_lip_drop -> DiamondheadMesh", "au_left_inner_brow_raiser -> DiamondheadMesh" }, bound.Select(b => b.Name));
        Assert.Equal(0, bound[0].Targets[0].BlendshapeIndex);
        // Taking the points away for a single frame puts the tracker in Recovering, hides the face
        // and turns the screen effect off.
        ULSTrackerForUnity.Plugins.StandInPoints = null;
        EngineLoop.Frame();
        Assert.Equal(TrackStatus.Recovering, uls.TrackerStatus);
        Assert.False(s.chars.characterFacePrefabs[0].activeSelf);
        Assert.False(spikes.screenEffect.GetBool("Active"));
        NoExceptions();
    }

    /// <summary>
    /// With a score of 1600, three Next presses reach hero 3 unlocked, and its bindings and
    /// blendshapes follow the tracker.
    /// </summary>
    [Fact]
    public void FourArmsOnceUnlockedGetsItsBindingsAndItsFaceMoves()
    {
        var s = ArFrontEndScene.Load();
        PlayerPrefs.SetInt("totalScore", 1600);
        Program.Click("HomeTransformButton");
        for (int i = 0; i < 3; i++) Program.Click("NextButton");
        s.tracker.ActionUnits = new[] { new Visage.ActionUnitData { Name = "au_lower_lip_drop", Value = 0.5f } };
        EngineLoop.Run(0.5f);
        // Only one binding exists and it targets FourarmsMesh, so hero 0's bindings did not stay.
        Assert.Equal("au_lower_lip_drop -> FourarmsMesh", s.tracker.GetComponents<Visage.ActionUnitBinding>().Single().Name);
        // A lower lip drop of 0.5 becomes a weight of 50 on blendshape 0 of hero 3's mesh.
        Assert.Equal(50f, s.chars.characterRendererAssists[3].smr.GetBlendShapeWeight(0));
    }

    [Fact]
    public void AnInvalidBindingEntryIsReportedAndTheRestAreStillBound()
    {
        var s = ArFrontEndScene.Load();
        // Doubled braces are literal braces for string.Format; {0} is the action unit name, {1}
        // the max limit and {2} the filter window.
        string entry = "{{\"auName\":\"{0}\",\"blendshapeObjectName\":\"HeatblastMesh\",\"limits\":{{\"x\":0,\"y\":{1}}},\"weight\":1,\"filterWindow\":{2},\"filterAmount\":0}}";
        // Four entries: jaw drop with limit 1 and window 1, au_a with limit 2, au_b with window
        // 17, and a brow raiser with limit 1 and window 1.
        string json = "[" + string.Join(",", string.Format(entry, "au_jaw_drop", 1, 1), string.Format(entry, "au_a", 2, 1),
            string.Format(entry, "au_b", 1, 17), string.Format(entry, "au_left_inner_brow_raiser", 1, 1)) + "]";
        // The bindings made during Load are removed first, so Single below sees only what this
        // parse adds.
        foreach (var b in s.tracker.GetComponents<Visage.ActionUnitBinding>()) Object.DestroyImmediate(b);
        s.chars.characterFacePrefabs[1].SetActive(true);
        VisageBinder.Instance.ParseBinding(s.tracker, json);
        // Each bad entry is reported by its value and mesh name, and parsing goes on to the
        // entries after it.
        Assert.Contains("Error: max limit 2 for HeatblastMesh is invalid", LogRecorder.Lines);
        Assert.Contains("Error: filter window 17 for HeatblastMesh is invalid", LogRecorder.Lines);
        // Only the brow raiser entry ends up bound; the jaw drop entry, with the same limit and
        // window, is not among the bindings.
        Assert.Equal("au_left_inner_brow_raiser -> HeatblastMesh", s.tracker.GetComponents<Visage.ActionUnitBinding>().Single().Name);
    }

    /// <summary>
    /// Finds or builds the named toggle under the panel and connects the handler to its
    /// onValueChanged.
    /// </summary>
    static UnityEngine.UI.Toggle Toggle(string name, GameObject panel, UnityEngine.Events.UnityAction<bool> handler)
    {
        var t = ArFrontEndScene.A<UnityEngine.UI.Toggle>(name, panel);
        t.onValueChanged.AddListener(handler);
        return t;
    }

    static void NoExceptions()
    {
        // On failure the message lists every exception line found, one per line.
        var thrown = LogRecorder.Lines.Where(l => l.StartsWith("Exception")).ToList();
        Assert.True(thrown.Count == 0, string.Join("\n", thrown));
    }
}
