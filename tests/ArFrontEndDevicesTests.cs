// Tests for the AR experience's face effects, binding/offset tools and camera devices (feed, photo, update check).
using System.IO;
using System.Linq;
using Renneren.Eltanix;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds either the loaded AR front-end scene or a fresh world, wires the components
/// under test onto its objects by hand, then advances the engine loop and checks what the scripts
/// did to animators, blend shapes, UI, textures and files. Face tests feed jaw values through the
/// tracker's action units. Camera tests first set the reported webcam devices, rotation and screen
/// size, and the wave overview test builds its own WaveSet and prefabs. Every test ends by failing
/// on any logged exception line.
/// </summary>
public class ArFrontEndDevicesTests
{
    /// <summary>
    /// Heatblast's breath fire turns on at a jaw of 0.5 while its transform animators wait until
    /// 0.9, and 0.2 clears all three; Stinkfly's animator stays off at 0.7 and turns on at 0.8;
    /// Fourarms' screen effect grows its mask, then fades its image out.
    /// </summary>
    [Fact]
    public void HeatblastStinkflyAndFourarmsEffectsFireOverTheirThresholds()
    {
        // These are set inside the setup callback and read after it, so the assertions can reach
        // the components the callback added.
        HeatblastEffectTrigger heat = null; BreathFire breath = null; StinkFlyEffectController stink = null; FourarmsScreenEffectController four = null;
        var s = ArFrontEndScene.Load(x =>
        {
            var smr = x.chars.characterRendererAssists[1].smr;
            // Index 3 of these names is au_jaw_drop, the blend shape the Heatblast trigger watches
            // through targetBlendShapeIndex = 3.
            smr.sharedMesh = new Mesh { StandInBlendShapeNames = { "a", "b", "c", "au_jaw_drop" } };
            // The trigger's own Animator is where the assertions read Activated from.
            x.chars.characterFacePrefabs[1].AddComponent<Animator>();
            heat = x.chars.characterFacePrefabs[1].AddComponent<HeatblastEffectTrigger>();
            heat.screenEffect = ArFrontEndScene.A<Animator>("HeatScreen").gameObject.AddComponent<HeatblastScreenEffectController>();
            heat.rend = smr; heat.targetBlendShapeIndex = 3; heat.transformEffect = x.record.transformController;
            // BreathFire sits on the renderer's object, and the assertions follow it through the
            // Fire particle system object's activeSelf.
            breath = smr.gameObject.AddComponent<BreathFire>();
            breath.fire = ArFrontEndScene.A<ParticleSystem>("Fire");
            x.chars.characterFacePrefabs[2].AddComponent<Animator>();
            stink = x.chars.characterFacePrefabs[2].AddComponent<StinkFlyEffectController>();
            stink.rend = x.chars.characterRendererAssists[2].smr; stink.transformEffect = x.record.transformController;
            // The Fourarms effect gets a mask rect and an image; the test checks the mask's
            // sizeDelta and the image's alpha.
            four = ArFrontEndScene.G("FourarmsScreen").AddComponent<FourarmsScreenEffectController>();
            four.maskRT = (RectTransform)ArFrontEndScene.G("Mask").transform;
            four.effectImage = ArFrontEndScene.A<Image>("Effect");
            // Face prefab 3 gets the helper that receives the sound message sent to it further
            // down.
            x.chars.characterFacePrefabs[3].AddComponent<AnimationEventHelper>();
        });
        PlayerPrefs.SetInt("totalScore", 900);
        s.tracker.TrackerStatus = TrackStatus.Ok;
        // Home transform, then Next; the Heatblast checks that follow act on face prefab 1, and
        // the second Next leads to the Stinkfly checks on prefab 2.
        Program.Click("HomeTransformButton");
        Program.Click("NextButton");
        var heatAnim = heat.GetComponent<Animator>();
        // 0.5 lies between the two Heatblast thresholds: the fire is on and the transform is still
        // off.
        Jaw(s, 0.5f);
        Assert.True(breath.fire.gameObject.activeSelf);
        Assert.False(heatAnim.GetBool("Activated"));
        // 0.9 passes the upper threshold, so the Activated flags on both the face's animator and
        // the screen effect's animator turn on.
        Jaw(s, 0.9f);
        Assert.True(heatAnim.GetBool("Activated") && heat.screenEffect.anim.GetBool("Activated"));
        Jaw(s, 0.2f);
        Assert.False(breath.fire.gameObject.activeSelf || heatAnim.GetBool("Activated") || heat.screenEffect.anim.GetBool("Activated"));
        Program.Click("NextButton");
        // Stinkfly's threshold is above 0.7 and at most 0.8.
        Jaw(s, 0.7f);
        Assert.False(stink.GetComponent<Animator>().GetBool("Active"));
        Jaw(s, 0.8f);
        Assert.True(stink.GetComponent<Animator>().GetBool("Active"));
        // Only the start/stop sound events count, in posting order; other events posted meanwhile
        // are filtered out by their name prefix.
        Assert.Equal(new[] { "SnapchatStart", "SnapchatStop", "SnapchatStart" },
            AkSoundEngine.StandInPostedEvents.Select(p => p.Key).Where(k => k.StartsWith("Snapchat")));
        // SendMessage calls the helper's method by name, and the newest posted event must then be
        // a start.
        s.chars.characterFacePrefabs[3].SendMessage("PlaySnapchatEffectSound");
        Assert.Equal("SnapchatStart", AkSoundEngine.StandInPostedEvents.Last().Key);
        // After 1.7 s of loop time the mask is fully grown and the image opaque; a further 2.1 s
        // leaves the image transparent.
        four.StartEffect();
        EngineLoop.Run(1.7f);
        Assert.Equal(new Vector2(4000f, 4000f), four.maskRT.sizeDelta);
        Assert.Equal(1f, four.effectImage.color.a);
        EngineLoop.Run(2.1f);
        Assert.Equal(0f, four.effectImage.color.a);
        NoExceptions();
    }

    /// <summary>
    /// Config mode fills one UI entry per action-unit binding on the tracker. The offset tool shows
    /// and nudges the head offset and scale, the frame copier hands the tracker image to a
    /// RawImage, and the quad face is sized from the camera preview.
    /// </summary>
    [Fact]
    public void ConfigToolsListTheBindingsAndOffsetsSizeTheHeadAndTheUlsFaceBlends()
    {
        RennerenUIManager ui = null; GameManager game = null; getOffsets offsets = null; RawImage frame = null; Component face = null;
        var s = ArFrontEndScene.Load(x =>
        {
            // A tablet layout makes the head use tabletOffset, which the offset text later shows
            // as 0, 0.1, 0.
            PlayerPrefs.SetString("deviceLayout", "tablet");
            // Camera.main returns a camera tagged MainCamera, and the final camera position check
            // goes through Camera.main.
            ArFrontEndScene.A<Camera>("Main Camera").tag = "MainCamera";
            x.tracker.GetComponent<VisageBinder>().configMode = true;
            ui = ArFrontEndScene.A<RennerenUIManager>("ConfigUI");
            ui.entryPrefab = Prefab.Create("Entry");
            var entry = ui.entryPrefab.AddComponent<EntryController>();
            // Each public field of EntryController is filled with a newly added component of that
            // field's own type, so every public field there must be a Component type.
            foreach (var f in typeof(EntryController).GetFields()) f.SetValue(entry, ArFrontEndScene.G(f.Name, ui.entryPrefab).AddComponent(f.FieldType));
            ui.configPanel = (RectTransform)ArFrontEndScene.G("ConfigPanel").transform; ui.configContent = ArFrontEndScene.G("Content").transform;
            ui.sliderButtonImage = ArFrontEndScene.A<Image>("Slider");
            ui.saveButton = ArFrontEndScene.A<Button>("SaveConfig"); ui.saveButton.image = ui.saveButton.gameObject.AddComponent<Image>();
            // A 1×1 sprite is enough, because the panel check only compares the slider's sprite to
            // it by reference.
            ui.previousButtonSprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
            game = ArFrontEndScene.A<GameManager>("GameManager");
            // The character array holds the face prefabs themselves, so the manager's previous and
            // next steps index the same prefabs the assertions read.
            game.visageTracker = x.tracker; game.characters = x.chars.characterFacePrefabs.ToArray();
            var head = ArFrontEndScene.G("Head"); head.AddComponent<Movement>();
            var offset = head.AddComponent<CharacterOffsetController>();
            offset.tabletOffset = new Vector3(0, 0.1f, 0);
            offsets = ArFrontEndScene.G("Offsets").AddComponent<getOffsets>();
            offsets.transformDebugText = ArFrontEndScene.A<Text>("OffsetText"); offsets.scaleDebugText = ArFrontEndScene.A<Text>("ScaleText");
            // 320×240 here is what the RawImage's sizeDelta must match once the frame copier has
            // run.
            x.tracker.Frame = new Texture2D(320, 240);
            frame = ArFrontEndScene.A<RawImage>("TrackerFrame");
            frame.gameObject.AddComponent<gettexture>().tracker = x.tracker;
            var quad = ArFrontEndScene.G("Quad", ArFrontEndScene.G("QuadRoot"));
            quad.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
            // BlendableFace is looked up by name in GameManager's assembly; its fields are
            // assigned by name with Set and read back with Get.
            face = quad.AddComponent(typeof(GameManager).Assembly.GetType("BlendableFace"));
            face.Set("character", x.chars.characterRendererAssists[0].smr).Set("ARCamera", ArFrontEndScene.A<Camera>("ARCamera"))
                .Set("_anchor3d", ArFrontEndScene.G("Anchor")).Set("_anchor2d", ArFrontEndScene.G("Anchor2d"));
            ArFrontEndScene.G("Helmet", (GameObject)face.Get("_anchor3d"));
        });
        // The face's init refuses the key (there is none here); the test does what the plug-in does after a good one.
        ULSTrackerForUnity.Plugins.OnPreviewStart(new Texture2D(640, 480), 0);
        ULSTrackerForUnity.Plugins.StandInPoints = new float[132];
        ULSTrackerForUnity.Plugins.StandInPoints[58] = 5f;
        // From the first character, Previous wraps round to face prefab 3 and hides prefab 0; the
        // switch also logs the missing DiamondheadMesh blend shape target.
        game.PreviousCharacter();
        EngineLoop.Run(0.2f);
        Assert.True(s.chars.characterFacePrefabs[3].activeSelf && !s.chars.characterFacePrefabs[0].activeSelf);
        Assert.Contains("Error: No valid blendshape target named 'DiamondheadMesh'", LogRecorder.Lines);
        // Next returns to prefab 0, and 2.1 s gives the change time to finish before the checks.
        game.NextCharacter();
        EngineLoop.Run(2.1f);
        Assert.True(s.chars.characterFacePrefabs[0].activeSelf);
        // Two bindings give two entries, whose names are the bindings' action units in this order.
        Assert.Equal(2, s.tracker.GetComponents<Visage.ActionUnitBinding>().Length);
        Assert.Equal(new[] { "au_lower_lip_drop_for_jaw", "au_left_inner_brow_raiser" }, ui.entries.Select(e => e.auName.text));
        Assert.Equal(2, ui.configContent.childCount);
        var entry = ui.entries[1];
        // Entry 1 has no binding until its blend-shape index text is 1, after which it resolves to
        // the DiamondheadMesh target.
        Assert.Null(entry.Binding());
        entry.blendshapeIndex.text = "1";
        Assert.Equal("DiamondheadMesh", entry.Binding().blendshapeObjectName);
        // Opening the panel: after 0.6 s the save button is live, the slider shows the
        // previous-button sprite, the panel's x sits at 64.5% of the screen width and the main
        // camera is at x 0.34.
        ui.ToggleConfigUI();
        EngineLoop.Run(0.6f);
        Assert.True(ui.saveButton.interactable && ui.sliderButtonImage.sprite == ui.previousButtonSprite);
        Assert.Equal(Screen.width * 0.645f, ui.configPanel.position.x, 3);
        Assert.Equal(0.34f, Camera.main.transform.position.x, 3);

        // Worked example: tablet offset (0, 0.1, 0) and scale 2.5. One X-up press adds 0.01 and
        // one scale-up press adds 0.1, so a frame later the texts read 0.01, 0.1, 0 and 2.6.
        Assert.Equal("0, 0.1, 0", offsets.transformDebugText.text);
        Assert.Equal("2.5", offsets.scaleDebugText.text);
        offsets.OnXUpButton();
        offsets.OnScaleUpButton();
        EngineLoop.Frame();
        Assert.Equal("0.01, 0.1, 0", offsets.transformDebugText.text);
        Assert.Equal("2.6", offsets.scaleDebugText.text);
        // The RawImage shows the tracker's own Frame object and takes its 320×240 size.
        Assert.Same(s.tracker.Frame, frame.texture);
        Assert.Equal(new Vector2(320, 240), frame.rectTransform.sizeDelta);
        // The quad's scale is the 640×480 preview size, with z left at 1.
        Assert.Equal(new Vector3(640, 480, 1), face.transform.localScale);
        Assert.Equal(50f, s.chars.characterRendererAssists[0].smr.GetBlendShapeWeight(1));
        NoExceptions();
    }

    /// <summary>
    /// The back camera is reported turned 90° and vertically mirrored, so the feed plays at screen
    /// width, flipped in y and turned to 270°. The quad plays the front camera at 480×640, shutdown
    /// stops the feed, a 960×1200 capture is saved as a 480×600 photo.jpg, and the update check
    /// runs once.
    /// </summary>
    [Fact]
    public void CameraFramesBackTheSceneTurnedAsTheDeviceSaysStopOnShutdownAndAPhotoIsSaved()
    {
        // Portrait 1080×1920 screen; the feed's texture width is expected to match the 1080.
        World.Fresh();
        Screen.width = 1080; Screen.height = 1920;
        // The first device listed is the back camera and the second the front one, which the quad
        // picks.
        WebCamTexture.StandInDevices.AddRange(new[] { new WebCamDevice("Back", false), new WebCamDevice("Front", true) });
        // Worked example: the 90° rotation is undone by turning -90°, read back as 270°, and the
        // mirror is undone by a y scale of -1.
        WebCamTexture.StandInRotationAngle = 90; WebCamTexture.StandInVerticallyMirrored = true;
        var feed = Raw("Feed").gameObject.AddComponent<WebcamTexture>();
        var movie = Raw("Movie").gameObject.AddComponent<PlayMovieTextureOnUI>();
        var quad = new GameObject("Quad");
        quad.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
        quad.AddComponent<PlayWebcamOnRenderer>();
        var photo = new GameObject("PhotoCamera").AddComponent<WebCamPhotoCamera>();
        photo.captureTexture = new Texture2D(960, 1200); photo.targetImage = Raw("Photo");
        // The update-check count is static and kept across tests, so the check compares against
        // the value read now.
        int checks = HockeyAppAndroid.StandInUpdateChecks;
        new GameObject("Update").AddComponent<CheckForUpdate>().Trigger();
        // One frame is enough to start every camera texture.
        EngineLoop.Frame();
        var cam = (WebCamTexture)feed.GetComponent<RawImage>().texture;
        Assert.True(cam.isPlaying);
        Assert.Equal(1080, cam.width);
        Assert.Equal(new Vector3(1, -1, 1), feed.transform.localScale);
        Assert.Equal(270f, feed.transform.localEulerAngles.z, 3);
        var front = (WebCamTexture)quad.GetComponent<MeshRenderer>().sharedMaterial.mainTexture;
        Assert.True(front.isPlaying && front.deviceName == "Front" && front.width == 480 && front.height == 640);
        Assert.True(((WebCamTexture)movie.GetComponent<RawImage>().texture).isPlaying);
        feed.Shutdown();
        Assert.False(cam.isPlaying);
        // The capture is halved on each side: 960×1200 becomes the 480×600 image read back from
        // photo.jpg after 1 s.
        photo.SetCamera();
        photo.TakePhoto();
        EngineLoop.Run(1f);
        var saved = new Texture2D(1, 1);
        Assert.True(saved.LoadImage(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "photo.jpg"))));
        Assert.Equal(new Vector2(480, 600), new Vector2(saved.width, saved.height));
        Assert.Equal(checks + 1, HockeyAppAndroid.StandInUpdateChecks);
        // These device settings are static; clearing them keeps later tests from seeing these
        // cameras.
        WebCamTexture.StandInDevices.Clear();
        WebCamTexture.StandInRotationAngle = 0; WebCamTexture.StandInVerticallyMirrored = false;
        NoExceptions();
    }

    /// <summary>
    /// Four waves become four rows; the test checks the first row's title, stat captions and enemy
    /// icons, and the first stat's fill across all rows.
    /// </summary>
    [Fact]
    public void WaveOverviewBuildsARowPerWaveWithStatsAgainstTheMiddleWavesAndItsEnemies()
    {
        World.Fresh();
        var set = ScriptableObject.CreateInstance<WaveSet>();
        // Enemy counts 2, 2, 4, 3 go to the last constructor argument; each wave gets its own
        // batch list and a name such as Wave_00-Drones.
        set.waves = new[] { 2, 2, 4, 3 }.Select((n, i) => new Wave(8, new MinMaxFloat(1, 6, 3), 0.25f, n)
            { name = "Wave_0" + i + "-Drones", batches = new System.Collections.Generic.List<EnemyBatch>() }).ToArray();
        // Only the first wave has a batch: two laser drones and one base zombozo, which become
        // three enemy icons in row 0.
        set.waves[0].batches.Add(new EnemyBatch { laserDrones = 2, baseZombozos = 1 });
        var story = new GameObject("Story").AddComponent<GenerateStory>();
        story.container = new GameObject("Rows").transform;
        story.set = set;
        story.pWave = Prefab.Create("WaveRow");
        var title = ArFrontEndScene.G("Title", story.pWave);
        ArFrontEndScene.A<Text>("Index", title); ArFrontEndScene.A<Text>("Name", title);
        ArFrontEndScene.G("Stats", story.pWave);
        story.prefabStat = Prefab.Create("Stat");
        ArFrontEndScene.A<Image>("Fill", story.prefabStat); ArFrontEndScene.A<Text>("Caption", story.prefabStat);
        story.pBatch = Prefab.Create("Batch");
        foreach (var f in new[] { "prefabEnemyLaser", "prefabEnemyPunch", "prefabEnemyAttackZombozo", "prefabEnemyBaseZombozo" })
            story.Set(f, Prefab.Create(f));
        EngineLoop.Frame();
        Assert.Equal(4, story.container.childCount);
        var row = story.container.GetChild(0);
        // The index is shown counting from 1, and Wave_00-Drones is shown as Wave Drones.
        Assert.Equal(new[] { "1", "Wave Drones" }, row.GetChild(0).GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.Equal(new[] { "NUM", "ATK", "LIFE", "WAIT" }, row.Find("Stats").GetComponentsInChildren<Text>().Select(t => t.text));
        // Worked example: the first stat's fills equal (n − 2) / (4 − 2) for counts 2, 2, 4, 3,
        // placing each count between the smallest and the largest: 0, 0, 1, 0.5.
        Assert.Equal(new[] { 0f, 0f, 1f, 0.5f }, story.container.Cast<Transform>().Select(r => r.Find("Stats").GetChild(0).GetComponentInChildren<Image>().fillAmount));
        Assert.Equal(new[] { "prefabEnemyLaser", "prefabEnemyLaser", "prefabEnemyBaseZombozo" }, row.GetChild(2).Cast<Transform>().Select(e => e.name.Replace("(Clone)", "")));
        NoExceptions();
    }

    /// <summary>
    /// Returns the named RawImage after giving it a UI/Default material.
    /// </summary>
    static RawImage Raw(string name)
    {
        var image = ArFrontEndScene.A<RawImage>(name);
        image.material = new Material(Shader.Find("UI/Default"));
        return image;
    }

    // The tracker reports the jaw action unit; the hero's binding (StreamingAssets) drives its blend shape.
    static void Jaw(ArFrontEndScene s, float value)
    {
        // Replacing the whole array leaves the jaw as the only action unit; 0.2 s of loop time
        // lets the bindings and face effects react over several frames.
        s.tracker.ActionUnits = new[] { new Visage.ActionUnitData { Name = "au_lower_lip_drop", Value = value } };
        EngineLoop.Run(0.2f);
    }

    static void NoExceptions()
    {
        // The exception lines are joined into the failure message, so a failing test shows what
        // was thrown.
        var thrown = LogRecorder.Lines.Where(l => l.StartsWith("Exception")).ToList();
        Assert.True(thrown.Count == 0, string.Join("\n", thrown));
    }
}
