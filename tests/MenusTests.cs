// Tests for the level game's menus and shared services, built as the menu scenes would join the real classes.
using System.IO;
using System.Linq;
using Eltanix.AssetBundles;
using Eltanix.Audio;
using Eltanix.Events;
using Eltanix.Gameplay;
using Eltanix.Levels;
using Eltanix.Loading;
using Eltanix.UI;
using Eltanix.UI.AlienSelect;
using Eltanix.UI.LevelOverview;
using Eltanix.UI.PauseMenu;
using Eltanix.Utils;
using Localization;
using Eltanix.Save;
using Eltanix.Scenes;
using Eltanix.Tutorial;
using Eltanix.UI.LocationSelect;
using Eltanix.UI.LocationSelection;
using StandIn;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests the menu, settings, loading and device-setup components, wiring them together as scenes
/// would and driving input and frames through EngineLoop.
/// </summary>
public class MenusTests
{
    // Adds a component to an inactive object, sets its serialized fields, then lets the object wake as a loaded scene would.
    static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        // Unity runs Awake and OnEnable inside AddComponent on an active object, before any field
        // could be set; deactivating first lets the values be written before the component wakes.
        // The prior active state is restored afterwards, so an inactive object stays asleep.
        bool was = go.activeSelf;
        go.SetActive(false);
        var c = go.AddComponent<T>();
        // Fields are read as pairs, a field name as a string followed by its value.
        for (int i = 0; i < fields.Length; i += 2) c.Set((string)fields[i], fields[i + 1]);
        go.SetActive(was);
        return c;
    }

    /// <summary>
    /// A touch at horizontal position x; only x matters to the swipe.
    /// </summary>
    static Touch TouchAt(float x, TouchPhase phase) => new Touch { position = new Vector2(x, 0), phase = phase };

    [Fact]
    public void LocationSelectRotatesToTheNextChapterByArrowOrSwipeAndShowsIt()
    {
        World.Fresh();
        var diorama = SceneFields.Make("Diorama", typeof(RotateToTarget));
        var rotate = diorama.GetComponent<RotateToTarget>();
        var chapterButtons = Globals.Chapters.Select(c => new GameObject("Buttons " + c)).ToArray();
        // One LocationSelectComponents per chapter, in Globals.Chapters order, each holding that
        // chapter's button group.
        var components = chapterButtons.Select(b => new LocationSelectComponents().Set("m_levelButtons", b)).ToArray();
        var manager = Add<DioramaManager>(new GameObject("Diorama Manager"), "m_locationSelectComponents", components);
        var left = SceneFields.Make("Arrow Left", typeof(Button)).GetComponent<Button>();
        var right = new GameObject("Arrow Right");
        // Each click on the right arrow turns the diorama 72 degrees over 0.5 s, and the arrow
        // becomes interactable again when the rotation completes.
        Add<RotateOnClick>(right, "m_gameObjectToRotate", diorama, "m_eulerAngles", new Vector3(0, 72, 0), "m_duration", 0.5f);
        Add<SetInteractableOnRotationComplete>(right, "m_rotateToTarget", rotate, "m_valueToSet", true);
        // A swipe longer than 50 pixels turns the diorama 72 degrees; the assertions show it
        // disables itself and the arrows until RotateToTarget reports completion.
        var swipe = Add<SwipeToRotate>(new GameObject("Swipe"), "m_arrowLeft", left, "m_arrowRight", right.GetComponent<Button>(),
            "m_dioramaManager", manager, "m_gameObjectToRotate", diorama, "m_swipeThreshold", 50f, "m_angleToRotate", 72f, "m_duration", 0.5f);
        Add<SetEnabledOnRotationComplete>(swipe.gameObject, "m_rotateToTarget", rotate, "m_behaviourToEnable", swipe, "m_valueToSet", true);
        EngineLoop.Frame();

        Program.Click("Arrow Right");
        EngineLoop.Run(1f);
        // One 72-degree step shows the second chapter's buttons.
        Assert.Equal(72f, diorama.transform.eulerAngles.y, 1);
        Assert.Equal(new[] { false, true, false, false, false }, chapterButtons.Select(b => b.activeSelf));

        // The touch moves from 300 to 100, 200 pixels leftward and past the 50 threshold, and
        // turns the diorama forward like the right arrow.
        Input.StandInSetTouches(TouchAt(300, TouchPhase.Began)); EngineLoop.Frame();
        Input.StandInSetTouches(TouchAt(100, TouchPhase.Ended)); EngineLoop.Frame();
        Assert.False(swipe.enabled);
        Assert.False(right.GetComponent<Button>().interactable);
        // All chapter buttons hide while the diorama rotates.
        Assert.All(chapterButtons, b => Assert.False(b.activeSelf));
        EngineLoop.Run(1f);
        // 72 + 72 = 144 degrees brings up the third chapter, which is also stored in
        // LastSelectedChapter.
        Assert.Equal(144f, diorama.transform.eulerAngles.y, 1);
        Assert.True(swipe.enabled && right.GetComponent<Button>().interactable);
        Assert.True(chapterButtons[2].activeSelf);
        Assert.Equal(Chapter.THREE, LastSelectedChapter.Instance.Value);
    }

    static LevelData Level(Chapter chapter, LevelTypes type) =>
        ScriptableObject.CreateInstance<LevelData>().Set("m_chapter", chapter).Set("m_levelType", type);

    [Fact]
    public void LevelButtonsFollowTheSavedUnlocksAndShowTheSavedStars()
    {
        World.Fresh();
        // Level 2 - 3 is unlocked with two stars; 2 - 4 is locked.
        Globals.SaveData = new SaveData.SaveDataBuilder().IsLevelUnlocked("2 - 3", true).LevelRating("2 - 3", LevelRating.TWO_STARS)
            .IsLevelUnlocked("2 - 4", false).Finish();
        var filled = StandIn.Prefab.Create("Filled Star");
        var empty = StandIn.Prefab.Create("Empty Star");
        // Builds a level button while inactive so its fields are set before it wakes. Each
        // unlock-driven component sets one thing: interactable, canvas alpha 1 or 0.5, the
        // lock-open object, and whether the Button is enabled.
        GameObject Button(LevelTypes type)
        {
            var go = new GameObject("Level " + type);
            go.SetActive(false);
            var container = go.AddComponent<LevelDataContainer>().Set("m_levelData", Level(Chapter.TWO, type));
            go.AddComponent<Button>();
            go.AddComponent<SetInteractableIfLevelUnlocked>();
            go.AddComponent<SetCanvasGroupAlphaIfLevelUnlocked>().Set("m_unlockedAlphaValue", 1f).Set("m_lockedAlphaValue", 0.5f);
            go.AddComponent<SetGameObjectActiveIfLevelUnlocked>().Set("m_gameObjectToEnable", new GameObject("Lock Open " + type));
            go.AddComponent<SetBehaviourEnabledIfLevelUnlocked>().Set("m_behaviourToEnable", go.GetComponent<Button>());
            var stars = new GameObject("Stars " + type);
            stars.transform.SetParent(go.transform);
            // Stars are spawned as children of this object from the rating of the container's
            // level.
            stars.AddComponent<SetLevelRating>().Set("m_filledStarPrefab", filled).Set("m_emptyStarPrefab", empty).Set("m_levelDataContainer", container);
            go.SetActive(true);
            return go;
        }
        var open = Button(LevelTypes.THREE);
        var locked = Button(LevelTypes.FOUR);
        EngineLoop.Frame();

        Assert.True(open.GetComponent<Button>().interactable && open.GetComponent<Button>().enabled);
        Assert.Equal(1f, open.GetComponent<CanvasGroup>().alpha);
        // GameObject.Find only returns active objects, so finding Lock Open THREE means it was
        // activated, and null for FOUR means that object stayed inactive.
        Assert.True(GameObject.Find("Lock Open THREE").activeSelf);
        Assert.False(locked.GetComponent<Button>().interactable || locked.GetComponent<Button>().enabled);
        Assert.Equal(0.5f, locked.GetComponent<CanvasGroup>().alpha);
        Assert.Null(GameObject.Find("Lock Open FOUR"));
        var stars = open.transform.GetChild(0);
        // Two stars give two filled stars then one empty one, three in all.
        Assert.Equal(new[] { "Filled Star(Clone)", "Filled Star(Clone)", "Empty Star(Clone)" },
            Enumerable.Range(0, stars.childCount).Select(i => stars.GetChild(i).name));
        // A locked level still gets three stars.
        Assert.Equal(3, locked.transform.GetChild(0).childCount);
    }

    // The persistent loading screen prefab: a tagged LoadingScreen with its Animator.
    static GameObject LoadingPrefab()
    {
        var prefab = StandIn.Prefab.Create("Loading Screen");
        prefab.tag = "LoadingScreen";
        // The Animator is added and handed to LoadingScreen in the same expression.
        prefab.AddComponent<LoadingScreen>().Set("m_animator", prefab.AddComponent<Animator>());
        return prefab;
    }

    /// <summary>
    /// A 4×4 sprite named after its alien, so the portrait shown can be checked by name.
    /// </summary>
    static Sprite Portrait(string name) { var s = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero); s.name = name; return s; }

    [Fact]
    public void LevelOverviewLoadsTheChapterSceneAndFillsTheSquadSlots()
    {
        World.Fresh();
        // Heatblast and Four Arms are unlocked; XLR8 is locked.
        Globals.SaveData = new SaveData.SaveDataBuilder().IsCharacterUnlocked(AlienFormType.HEATBLAST, true)
            .IsCharacterUnlocked(AlienFormType.FOUR_ARMS, true).IsCharacterUnlocked(AlienFormType.XLR8, false).Finish();
        LevelDataContainer.UpdatePersistentGameObject(Level(Chapter.TWO, LevelTypes.THREE).Set("m_name", "Level Two-Three"));
        StandIn.Scenes.Register("test", () => new GameObject("Chapter Two Environment"));
        var data = SceneFields.Make("Data", typeof(InstantiateOrGetCharacterData)).GetComponent<InstantiateOrGetCharacterData>().Data;
        data.SetCharacterInSlot(Eltanix.Gameplay.CharacterSlot.SLOT_ONE, SelectedAlien.HEATBLAST);
        data.SetCharacterInSlot(Eltanix.Gameplay.CharacterSlot.SLOT_TWO, SelectedAlien.FOUR_ARMS);

        var overview = new GameObject("Level Overview");
        overview.SetActive(false);
        // For the chapter two level the test expects the second name, test, whose registered
        // builder creates the environment object.
        overview.AddComponent<LoadEnvironmentScene>().Set("m_sceneNames", new[] { "shooterMain", "test" });
        // InstantiateOrGetLoadingScreen is fetched without being added, so it arrives with
        // LoadEnvironmentScene; its prefab is set while the object is still inactive.
        overview.GetComponent<InstantiateOrGetLoadingScreen>().Set("m_loadingScreenPrefab", LoadingPrefab());
        overview.AddComponent<TMPro.TextMeshProUGUI>();
        overview.AddComponent<SetTextFromLevelData>();
        overview.SetActive(true);
        var slots = Add<CharacterSlotManager>(new GameObject("Slots"));
        SceneFields.Make("Slot Two", typeof(Button)).GetComponent<Button>().onClick.AddListener(slots.ActivateSlotTwo);
        var portrait = new GameObject("Portrait Two");
        portrait.SetActive(false);
        portrait.AddComponent<Eltanix.UI.AlienSelect.CharacterSlotInfo>().Set("m_slot", Eltanix.UI.AlienSelect.CharacterSlot.SLOT_TWO);
        var sprites = Globals.AlienFormTypes.Select(a => Portrait(a.ToString())).ToArray();
        // Portraits are indexed by alien type, with index 0 replaced by a NONE sprite.
        portrait.AddComponent<SetCharacterPortrait>().Set("m_characterPortraits", sprites.Select((x, i) => i == 0 ? Portrait("NONE") : x).ToArray());
        var highlight = SceneFields.Make("Highlight", typeof(Image)).GetComponent<Image>();
        // The highlight is enabled only while slot two is the active slot.
        portrait.AddComponent<EnableIfActiveSlot>().Set("m_behaviour", highlight).Set("m_manager", slots);
        portrait.SetActive(true);
        GameObject AlienButton(AlienFormType type)
        {
            var go = new GameObject(type.ToString());
            go.SetActive(false);
            go.AddComponent<AlienFormInfo>().Set("m_type", type);
            go.AddComponent<SelectCharacterOnClick>().Set("m_slotManager", slots);
            // Each alien button is interactable only when its alien is unlocked.
            go.AddComponent<SetInteractableIfCharacterUnlocked>().Set("m_alienFormType", type).Set("m_valueToSet", true);
            go.SetActive(true);
            return go;
        }
        var heatblast = AlienButton(AlienFormType.HEATBLAST);
        var xlr8 = AlienButton(AlienFormType.XLR8);
        EngineLoop.Run(0.2f);

        Assert.Equal("test", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Chapter Two Environment"));
        Assert.False(GameObject.FindGameObjectWithTag("LoadingScreen").GetComponent<LoadingScreen>().IsShowing);
        Assert.Equal("Level Two-Three", overview.GetComponent<TMPro.TextMeshProUGUI>().text);
        // Slot two starts with Four Arms from the character data.
        Assert.Equal("FOUR_ARMS", portrait.GetComponent<Image>().sprite.name);
        Assert.False(highlight.enabled);
        Assert.True(heatblast.GetComponent<Button>().interactable);
        Assert.False(xlr8.GetComponent<Button>().interactable);

        Program.Click("Slot Two");
        // Choosing Heatblast for slot two while slot one holds it swaps the two, so slot one takes
        // Four Arms.
        Program.Click("HEATBLAST");
        Assert.True(highlight.enabled);
        Assert.Equal(SelectedAlien.FOUR_ARMS, data.GetCharacterInSlot(Eltanix.Gameplay.CharacterSlot.SLOT_ONE));
        Assert.Equal(SelectedAlien.HEATBLAST, data.GetCharacterInSlot(Eltanix.Gameplay.CharacterSlot.SLOT_TWO));
        Assert.Equal("HEATBLAST", portrait.GetComponent<Image>().sprite.name);
    }

    /// <summary>
    /// Reads a mixer parameter; in these tests 0 is full volume and -80 is muted.
    /// </summary>
    static float Volume(AudioMixer mixer, string name) { mixer.GetFloat(name, out float v); return v; }

    [Fact]
    public void SettingsTogglesDriveThePreferencesTheMixerAndThePauseMenu()
    {
        World.Fresh();
        var mixer = new AudioMixer();
        Add<AudioMixerManager>(new GameObject("Audio Mixer Manager"), "m_mainMixer", mixer);
        var audio = SceneFields.Make("Audio", typeof(SetMusicVolumeFromPreference), typeof(SetSFXVolumeFromPreference));
        var music = Add<PreferenceToggle>(new GameObject("Music Toggle"), "m_preference", Preferences.MUSIC_ENABLED).GetComponent<Toggle>();
        Add<PreferenceToggle>(new GameObject("Auto Attack Toggle"), "m_preference", Preferences.AUTO_ATTACK_ENABLED);
        var attack = SceneFields.Make("Attack Button", typeof(Button)).GetComponent<Button>();
        // The attack button is enabled only while auto attack is off.
        Add<BehaviourEnabledByPreference>(attack.gameObject, "m_behaviour", attack, "m_preference", Preferences.AUTO_ATTACK_ENABLED, "m_isEnabledWhen", false);
        var pauseMenu = new GameObject("Pause Menu");
        pauseMenu.SetActive(false);
        // The pause menu starts inactive and is shown when the app loses focus.
        Add<ShowPauseOnGameClose>(new GameObject("Pause On Close"), "m_pauseMenu", pauseMenu);
        var resume = SceneFields.Make("Resume", typeof(Button), typeof(SetTimescale));
        resume.transform.SetParent(pauseMenu.transform);
        // Resume sets the time scale back to 1.
        resume.GetComponent<Button>().onClick.AddListener(resume.GetComponent<SetTimescale>().TimeScale1);
        EngineLoop.Frame();
        Assert.True(music.isOn);
        // With music and SFX on, both volumes are 0.
        Assert.Equal(0f, Volume(mixer, "MUSIC_VOLUME"));
        Assert.Equal(0f, Volume(mixer, "SFX_VOLUME"));
        Assert.True(attack.enabled);

        Program.Click("Music Toggle");
        // Both toggles flip their preferences: music goes off and drops to -80, and auto attack
        // goes on, which disables the attack button.
        Program.Click("Auto Attack Toggle");
        Assert.False(PlayerPreferencesExtension.GetBool("MUSIC_ENABLED"));
        Assert.Equal(-80f, Volume(mixer, "MUSIC_VOLUME"));
        Assert.False(attack.enabled);
        Ben10Preferences.SetPreferenceEnabled(Preferences.MUSIC_ENABLED, true);
        // MuteMusicInScene keeps music at -80 while it exists, even with the preference back on;
        // destroying it restores 0.
        var cutscene = SceneFields.Make("Cutscene", typeof(MuteMusicInScene));
        EngineLoop.Frame();
        Assert.Equal(-80f, Volume(mixer, "MUSIC_VOLUME"));
        Object.Destroy(cutscene);
        EngineLoop.Frame();
        Assert.Equal(0f, Volume(mixer, "MUSIC_VOLUME"));

        // Losing focus opens the pause menu and sets the time scale to 0.
        EngineLoop.SendToAll("OnApplicationFocus", false);
        Assert.True(pauseMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Program.Click("Resume");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LoadSceneAfterDelayShowsTheOneLoadingScreenAndLoadsAfterItsInAnimation()
    {
        World.Fresh();
        var prefab = LoadingPrefab();
        StandIn.Scenes.Register("test", () =>
        {
            var go = new GameObject("Next Scene");
            // The next scene reuses the existing loading screen rather than making a second one,
            // and hides it on start.
            go.AddComponent<InstantiateOrGetLoadingScreen>().Set("m_loadingScreenPrefab", prefab);
            go.AddComponent<HideLoadingScreenOnStart>();
        });
        var boot = new GameObject("Boot");
        boot.SetActive(false);
        var load = boot.AddComponent<LoadSceneAfterDelay>();
        load.LoadingSceneName = "test";
        // Loading begins 2 s after the boot object wakes.
        load.Delay = 2;
        boot.GetComponent<InstantiateOrGetLoadingScreen>().Set("m_loadingScreenPrefab", prefab);
        boot.SetActive(true);
        var screen = GameObject.FindGameObjectWithTag("LoadingScreen").GetComponent<LoadingScreen>();
        var tutorial = new GameObject("Tutorial") { tag = "Tutorial" };
        var hint = new GameObject("Hint");
        hint.transform.SetParent(tutorial.transform);
        hint.SetActive(false);
        var panel = new GameObject("Tutorial Panel") { tag = "Tutorial" };
        panel.SetActive(false);
        var menu = new GameObject("Menu") { tag = "MainMenu" };
        // When they start, ActivateByTag turns on the objects tagged Tutorial and DeactivateByTag
        // turns off the one tagged MainMenu.
        Add<ActivateByTag>(new GameObject("Show Tutorial"), "m_TagName", "Tutorial");
        Add<DeactivateByTag>(new GameObject("Hide Menu"), "m_TagName", "MainMenu");

        EngineLoop.Run(1f);
        Assert.True(hint.activeSelf);
        Assert.True(panel.activeSelf);
        Assert.False(menu.activeSelf);
        // At 1 s the delay has not yet run out.
        Assert.False(screen.IsShowing);
        EngineLoop.Run(1.5f);
        // Past 2 s, the loading screen plays its in-animation.
        Assert.True(screen.IsShowing);
        EngineLoop.Run(1f);
        // A second later the scene has still not changed: the load waits for the in-animation to
        // end.
        Assert.Equal("", SceneManager.GetActiveScene().name);

        Globals.EventDispatcher.DispatchEvent(new Message(GameEvents.LOADING_ANIMATION_IN_EXIT)); // the in-animation's end
        EngineLoop.Run(0.2f);
        Assert.Equal("test", SceneManager.GetActiveScene().name);
        // The boot object went with the old scene; one loading screen remains, and
        // HideLoadingScreenOnStart has hidden it.
        Assert.True(boot == null);
        Assert.Single(Object.FindObjectsOfType<LoadingScreen>());
        Assert.False(screen.IsShowing);
    }

    static Text Label(string name, string text)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        go.AddComponent<Text>().text = text;
        go.AddComponent<LocalizedText>().key = "";
        go.SetActive(true);
        return go.GetComponent<Text>();
    }

    [Fact]
    public void LocalizationFallsBackToEnglishAndTheDropdownSwitchesToArabicRightToLeft()
    {
        World.Fresh();
        // French system language; with French selected, the label is expected to read VERSION.
        Application.systemLanguage = SystemLanguage.French;
        SceneFields.Make("Localization", typeof(LocalizationManager));
        var version = Label("Version Label", "Version");
        var about = SceneFields.Make("About", typeof(Text)).GetComponent<Text>();
        // SetTextFromVersion writes Version followed by Application.version into the About text.
        SceneFields.Make("About Version", typeof(SetTextFromVersion)).GetComponent<SetTextFromVersion>().field = about;
        var caption = new GameObject("Caption");
        caption.AddComponent<Text>().text = "English";
        var dropdown = new GameObject("Language");
        dropdown.SetActive(false);
        dropdown.AddComponent<Dropdown>();
        // The dropdown offers one option for each entry of Ben10Strings.ViewLanguages; its caption
        // localizer sits on a separate object.
        dropdown.AddComponent<LanguageSelection>().caption = caption.AddComponent<DropdownElementLocalizer>();
        dropdown.SetActive(true);
        EngineLoop.Frame();
        Assert.Equal("FRENCH", PlayerPrefs.GetString("LanguagePref"));
        Assert.Equal("VERSION", version.text);
        Assert.Equal("Version " + Application.version, about.text);
        Assert.Equal(Ben10Strings.ViewLanguages.Length, dropdown.GetComponent<Dropdown>().options.Count);

        // Option 3 is Arabic, and the label becomes the expected Arabic text run through the
        // right-to-left converter.
        dropdown.GetComponent<Dropdown>().value = 3;
        EngineLoop.Frame();
        Assert.Equal("ARABIC", PlayerPrefs.GetString("LanguagePref"));
        Assert.Equal(RTLService.RTL.Convert("الإصدار"), version.text);
        // An unknown key returns a fixed not-found message.
        Assert.Equal("Localized text not found", LocalizationManager.Instance.GetLocalizedString("No Such Key"));
    }

    [Fact]
    public void ALevelSceneInABundleIsFoundAndLoadedOnceItsBundleIsLoaded()
    {
        // World.Fresh returns a directory used as the download root; the bundle is a text file at
        // 0/Linux/leveltwo that lists one scene path.
        string dir = World.Fresh();
        Directory.CreateDirectory(Path.Combine(dir, "0", "Linux"));
        File.WriteAllText(Path.Combine(dir, "0", "Linux", "leveltwo"), "Assets/Levels/Chapter2Environment.unity\n");
        var menu = new GameObject("Menu");
        menu.SetActive(false);
        var changer = menu.AddComponent<SceneChanger>();
        menu.GetComponent<InstantiateOrGetLoadingScreen>().Set("m_loadingScreenPrefab", LoadingPrefab());
        menu.SetActive(true);
        // A scene in the build resolves to its own name without any bundle.
        Assert.True(SceneUtils.GetScenePath("test", out string buildPath) && buildPath == "test");

        // Before the bundle is loaded, the path lookup fails and is logged.
        changer.loadLevel("Chapter2Environment");
        Globals.EventDispatcher.DispatchEvent(new Message(GameEvents.LOADING_ANIMATION_IN_EXIT)); // the in-animation's end
        EngineLoop.Run(0.1f);
        Assert.Contains("Error: Failed to get path for Chapter2Environment! Maybe the required asset bundle isn't loaded?", LogRecorder.Lines);

        // Points downloads at the local directory through a file URL.
        BundleManager.Instance.Set("m_downloadUrl", "file://" + dir);
        var request = BundleManager.Instance.LoadAssetBundleAsync("leveltwo");
        // Steps the load coroutine by hand, at most 300 times with 5 ms pauses, until it finishes.
        for (int i = 0; i < 300 && request.MoveNext(); i++) { System.Threading.Thread.Sleep(5); EngineLoop.Frame(); }
        Assert.True(BundleManager.Instance.IsAssetBundleLoaded("leveltwo"));
        // With leveltwo loaded, the same call resolves the scene and makes it active.
        changer.loadLevel("Chapter2Environment");
        EngineLoop.Run(0.1f);
        Assert.Equal("Chapter2Environment", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EventGlueSendsAndReactsToGameEventsAndPoolMessages()
    {
        World.Fresh();
        var got = new System.Collections.Generic.List<GameEvents>();
        // Records the listed events in arrival order.
        foreach (var e in new[] { GameEvents.ATTACK_BUTTON_DOWN, GameEvents.ATTACK_BUTTON_UP, GameEvents.SPECIAL_ABILITY_START, GameEvents.SPECIAL_ABILITY_STOP, GameEvents.GAME_OVER_QUIT })
            Globals.EventDispatcher.AddListener(e, m => got.Add(m.Type));
        // The reset button sends GAME_RESET on click.
        Add<DispatchMessageOnClick>(new GameObject("Reset Button"), "m_messageToDispatch", GameEvents.GAME_RESET);
        var attack = new GameObject("Attack");
        attack.AddComponent<ButtonExtended>();
        // The attack button sends ATTACK_BUTTON_DOWN on pointer down and ATTACK_BUTTON_UP on
        // pointer up, so a click sends both.
        Add<Eltanix.UI.HUD.DispatchMessageOnPointerDown>(attack, "m_gameEventToDispatch", GameEvents.ATTACK_BUTTON_DOWN);
        Add<Eltanix.UI.HUD.DispatchMessageOnPointerUp>(attack, "m_gameEventToDispatch", GameEvents.ATTACK_BUTTON_UP);
        var panel = new GameObject("Panel");
        var banner = new GameObject("Banner");
        banner.SetActive(false);
        var next = SceneFields.Make("Next", typeof(Button)).GetComponent<Button>();
        var glue = new GameObject("Glue");
        // Each of these reacts to GAME_RESET: it hides the panel, shows the banner, makes Next not
        // interactable, enables the ButtonExtended, or sets the Reset trigger.
        Add<SetActiveOnMessage>(glue, "m_messageToListenFor", GameEvents.GAME_RESET, "m_target", panel, "m_valueToSet", false);
        Add<EnableOnMessageReceived>(glue, "m_objectToEnable", banner, "m_message", GameEvents.GAME_RESET);
        Add<SetInteractableOnMessageReceived>(glue, "m_selectable", next, "m_gameEventToWaitFor", GameEvents.GAME_RESET);
        Add<BehaviourEnabledByMessage>(glue, "m_behaviour", attack.GetComponent<ButtonExtended>(), "m_messageToListenFor", GameEvents.GAME_RESET, "m_valueToSet", true);
        var animator = Add<Eltanix.Gameplay.SetTriggerOnMessageReceived>(new GameObject("Anim"), "m_trigger", "Reset", "m_messageType", GameEvents.GAME_RESET).GetComponent<Animator>();
        // Keeps the glue object across scene loads, which the end of the test checks.
        Add<MakeGameObjectPersistent>(glue);

        var puff = StandIn.Prefab.Create("Puff");
        // Puff destroys itself after 0.5 s and sends GAME_OVER_QUIT when destroyed.
        puff.AddComponent<DestroyAfterSeconds>().Set("m_timeInSeconds", 0.5f);
        puff.AddComponent<SendMessageOnDestroy>().Set("m_eventToSend", GameEvents.GAME_OVER_QUIT);
        var spark = StandIn.Prefab.Create("Spark");
        var source = spark.AddComponent<AudioSource>();
        // Spark plays its single clip and sends SPECIAL_ABILITY_START when spawned; after 1 s it
        // despawns, sends SPECIAL_ABILITY_STOP and spawns a puff at its own position.
        spark.AddComponent<PlayRandomClipOnSpawn>().Set("m_clipsToPlay", new[] { AudioClip.Create("zap", 10, 1, 44100, false) }).Set("m_audioSource", source);
        spark.AddComponent<SendMessageOnSpawn>().Set("m_eventToSend", GameEvents.SPECIAL_ABILITY_START);
        spark.AddComponent<SendMessageOnDespawn>().Set("m_eventToSend", GameEvents.SPECIAL_ABILITY_STOP);
        spark.AddComponent<DespawnAfterSeconds>().Set("m_timeInSeconds", 1f);
        spark.AddComponent<SpawnPrefabOnDespawn>().Set("m_prefabToSpawn", puff.transform).Set("m_spawnPoint", spark.transform);
        EngineLoop.Frame();
        // BehaviourEnabledByMessage leaves the button disabled until its message arrives.
        Assert.False(attack.GetComponent<ButtonExtended>().enabled);

        Program.Click("Reset Button");
        Program.Click("Attack");
        Assert.False(panel.activeSelf);
        Assert.True(banner.activeSelf);
        Assert.False(next.interactable);
        Assert.True(attack.GetComponent<ButtonExtended>().enabled);
        Assert.True(animator.GetBool("Reset"));

        var item = DarkTonic.CoreGameKit.PoolBoss.Spawn(spark.transform, Vector3.zero, Quaternion.identity, null);
        Assert.Equal("zap", item.GetComponent<AudioSource>().clip.name);
        // After 1.1 s the spark has despawned and the puff exists; 0.6 s more is past the puff's
        // 0.5 s life.
        EngineLoop.Run(1.1f);
        Assert.False(item.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("Puff(Clone)"));
        EngineLoop.Run(0.6f);
        Assert.Null(GameObject.Find("Puff(Clone)"));
        Assert.Equal(new[] { GameEvents.ATTACK_BUTTON_DOWN, GameEvents.ATTACK_BUTTON_UP, GameEvents.SPECIAL_ABILITY_START,
            GameEvents.SPECIAL_ABILITY_STOP, GameEvents.GAME_OVER_QUIT }, got);

        // Loading another scene destroys the panel but not the persistent glue.
        SceneManager.LoadScene("test");
        EngineLoop.Frame();
        Assert.True(glue != null && panel == null);
    }

    [Fact]
    public void DeviceSetupSetsTheScreenAndTurnsArOffWithoutACamera()
    {
        World.Fresh();
        // The global settings changed here are saved now and restored in the finally block.
        int quality = QualitySettings.GetQualityLevel(), memory = SystemInfo.systemMemorySize;
        Screen.orientation = ScreenOrientation.Portrait;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        // With 256 MB of memory, SetQualityLevelLow is expected to drop quality to level 0.
        SystemInfo.systemMemorySize = 256;
        QualitySettings.SetQualityLevel(3);
        var boot = new GameObject("Boot");
        Add<SetOrientationOnStart>(boot, "m_targetOrientation", ScreenOrientation.LandscapeLeft);
        Add<SetSleepTimeoutOnStart>(boot, "m_mode", SleepTimeoutMode.NEVER_SLEEP);
        boot.AddComponent<SetQualityLevelLow>();
        // With no camera present, CustomNatCamBehaviour turns the AR preference off.
        boot.AddComponent<CustomNatCamBehaviour>();
        EngineLoop.Frame();
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.False(Ben10Preferences.IsPreferenceEnabled(Preferences.AR_ENABLED));
        Assert.False(SceneFields.Make("AR Button", typeof(Button), typeof(SetInteractableIfCameraPresent)).GetComponent<Button>().interactable);

        Screen.orientation = ScreenOrientation.Portrait;
        // ForceOrientationToLandscape sets LandscapeLeft on the first frame and AutoRotation on
        // the next.
        SceneFields.Make("Landscape", typeof(ForceOrientationToLandscape));
        EngineLoop.Frame();
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        EngineLoop.Frame();
        Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);

        // Adding a rear camera keeps AR enabled and makes the AR button interactable.
        NatCamU.Core.DeviceCamera.StandInCameras.Add(NatCamU.Core.Facing.Rear);
        try
        {
            Ben10Preferences.SetPreferenceEnabled(Preferences.AR_ENABLED, true);
            SceneFields.Make("Camera", typeof(CustomNatCamBehaviour));
            EngineLoop.Frame();
            Assert.True(Ben10Preferences.IsPreferenceEnabled(Preferences.AR_ENABLED));
            Assert.True(SceneFields.Make("AR Button 2", typeof(Button), typeof(SetInteractableIfCameraPresent)).GetComponent<Button>().interactable);
            // ReleaseNatCamOnStart leaves NatCam with no camera.
            SceneFields.Make("Leave AR", typeof(ReleaseNatCamOnStart));
            EngineLoop.Frame();
            Assert.Null(NatCamU.Core.NatCam.Camera);
        }
        finally
        {
            NatCamU.Core.DeviceCamera.StandInCameras.Clear();
            Screen.orientation = ScreenOrientation.Portrait;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            SystemInfo.systemMemorySize = memory;
            QualitySettings.SetQualityLevel(quality);
        }
    }

    [Fact]
    public void VersionTextShowsTheShippedBuildInfoAndIosOnlyPartsStayOffHere()
    {
        World.Fresh();
        var label = SceneFields.Make("Version", typeof(Text), typeof(SetTextWithVersionNumber)).GetComponent<Text>();
        var share = SceneFields.Make("Share", typeof(Button)).GetComponent<Button>();
        var shareGlow = new GameObject("Share Glow");
        var settings = new GameObject("iOS Settings");
        Add<Eltanix.iOS.SetActiveIfiOS>(settings, "m_gameObjectToEnable", shareGlow, "m_valueToSet", true);
        Add<Eltanix.iOS.SetEnabledIfiOS>(settings, "m_behaviourToEnable", share, "m_valueToSet", true);
        Add<Eltanix.iOS.SetInteractableIfiOS>(settings, "m_selectableToEnable", share, "m_valueToSet", true);
        EngineLoop.Frame();
        // SetTextWithVersionNumber writes the version with a v. prefix.
        Assert.Equal("v.1.0.1", label.text);
        // This is not iOS, so each iOS-only setter leaves its target off.
        Assert.False(shareGlow.activeSelf || share.enabled || share.interactable);
    }

    [Fact]
    public void PreferencesDefaultAndNotifyAndTheDioramaReturnsToTheLastChapter()
    {
        World.Fresh();
        // Defaults are AR, music and SFX on and auto attack off; reading a preference stores its
        // default in PlayerPrefs.
        Assert.Equal(new[] { true, false, true, true }, new[] { Preferences.AR_ENABLED, Preferences.AUTO_ATTACK_ENABLED,
            Preferences.MUSIC_ENABLED, Preferences.SFX_ENABLED }.Select(Ben10Preferences.IsPreferenceEnabled));
        Assert.True(PlayerPrefs.HasKey("AUTO_ATTACK_ENABLED"));
        var heard = new System.Collections.Generic.List<bool>();
        UnityEngine.Events.UnityAction<bool> listener = heard.Add;
        Ben10Preferences.AddPreferenceChangedListener(Preferences.SFX_ENABLED, listener);
        var mixer = new AudioMixer();
        Add<AudioMixerManager>(new GameObject("Audio Mixer Manager"), "m_mainMixer", mixer);
        SceneFields.Make("Sfx", typeof(SetSFXVolumeFromPreference));
        EngineLoop.Frame();
        // Turning SFX off mutes it at -80; toggling it back restores 0, and the listener hears
        // false then true before it is removed.
        Ben10Preferences.TogglePreferenceEnabled(Preferences.SFX_ENABLED);
        Assert.Equal(-80f, Volume(mixer, "SFX_VOLUME"));
        Ben10Preferences.TogglePreferenceEnabled(Preferences.SFX_ENABLED);
        Ben10Preferences.RemovePreferenceChangedListener(Preferences.SFX_ENABLED, listener);
        Assert.Equal(new[] { false, true }, heard);
        Assert.Equal(0f, Volume(mixer, "SFX_VOLUME"));

        // With chapter FOUR saved, the diorama starts turned 3 × 72 = 216 degrees and shows the
        // fourth chapter's buttons.
        LastSelectedChapter.Instance.Value = Chapter.FOUR;
        var diorama = new GameObject("Diorama");
        var chapterButtons = Globals.Chapters.Select(c => new GameObject("Buttons " + c)).ToArray();
        var manager = Add<DioramaManager>(new GameObject("Diorama Manager"), "m_locationSelectComponents",
            chapterButtons.Select(b => new LocationSelectComponents().Set("m_levelButtons", b)).ToArray());
        Add<ShowAndOrientToLastSelectedChapter>(diorama, "m_dioramaManager", manager, "m_gameObjectToRotate", diorama, "m_eulerAngle", new Vector3(0, 72, 0));
        EngineLoop.Frame();
        Assert.Equal(216f, diorama.transform.eulerAngles.y, 1);
        Assert.Equal(new[] { false, false, false, true, false }, chapterButtons.Select(b => b.activeSelf));
    }
}
