/*
 * Tests for selfie mode that build the whole selfie scene in code, load it, then drive it frame by
 * frame and read its state back. Build registers a scene builder under the name "Selfie", loads
 * that scene, runs one frame and fills an S record with every object a test needs. Each test first
 * calls World.Fresh, then Build, then moves the scene forward with EngineLoop.Run, Program.Click
 * and Jaw (which sets the face points the tracker reads). Globals.SaveData, Screen size, the
 * Plugins pose and points, and the log recorder are shared static state, so Build sets all of them
 * again for each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Eltanix.Missions;
using Eltanix.Rewards;
using Eltanix.Save;
using Eltanix.XML;
using Eltanix.SelfieMode;
using Eltanix.UI.SelfieMode;
using NodeCanvas.StateMachines;
using StandIn;
using TorbeDor;
using ULSTrackerForUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using H = Eltanix.SelfieMode.SelfieModeHeads;
using SM = Eltanix.SelfieMode;

public class SelfieModeTests
{
    // What a test reads from the selfie scene.
    class S
    {
        /// <summary>
        /// Keyed by head; only the six SceneHeads get entries, so looking up any other head throws.
        /// </summary>
        public Dictionary<H, GameObject> heads = new Dictionary<H, GameObject>();
        public Camera main, ar;
        public GameObject characters, videoPreview, lockIcon, fire, spikes, effectQuad, shutter;
        public CanvasGroup selectCG, faceMask, overlay, starburst;
        public Transform anchor, spawnPoint;
        public Button prev, next;
        public Image icon, fourArmsImage;
        public RectTransform fourArmsMask;
        public Animator diamondScreen, heatblastScreen;
        public FSMOwner fsm;
        public ULSTracker tracker;
        public UserTrackingAssist assist;
        public TransformEffect transform;
        public FilterManager filters;
        public Renderer previewQuad;
        public Texture2D preview;
        /// <summary>
        /// Indexed by (int)head, like the 20-slot arrays in Build, so a head's icon is found by its
        /// enum value; only the six scene heads get a sprite.
        /// </summary>
        public Sprite[] sprites = new Sprite[20];
        /// <summary>
        /// Rend, Anim and Weight read through heads, so they work only for the six scene heads.
        /// </summary>
        public SkinnedMeshRenderer Rend(H h) => heads[h].GetComponent<SkinnedMeshRenderer>();
        public Animator Anim(H h) => heads[h].GetComponent<Animator>();
        public float Weight(H h, int i) => Rend(h).GetBlendShapeWeight(i);
    }

    /// <summary>
    /// The heads Build creates, in the order ActiveHeads reports them; the other enum values keep
    /// null slots in the 20-slot arrays.
    /// </summary>
    static readonly H[] SceneHeads = { H.CANNONBOLT, H.DIAMONDHEAD, H.FOUR_ARMS, H.GREY_MATTER, H.HEATBLAST, H.STINKFLY };

    // Mouth opening in image pixels: the jaw points (28, 29) lie d apart; the bind data maps 0..10 onto weight 0..150.
    static void Jaw(float d)
    {
        // 132 floats hold 66 (x, y) points, all zero, so point 28 sits at the origin and setting
        // point 29's y to d makes the jaw gap exactly d; Jaw(5) gives weight 5/10 × 150 = 75,
        // which the tracking test asserts.
        var p = new float[132];
        p[29 * 2 + 1] = d;
        // A new array replaces the old one; setting this to null instead is how the lost-tracking
        // tests remove the face.
        Plugins.StandInPoints = p;
    }

    /// <summary>
    /// Components are added before the parent is set, so their Awake and OnEnable run while the
    /// object is still at the scene root.
    /// </summary>
    static GameObject Child(string name, Transform parent, params Type[] types)
    {
        var go = SceneFields.Make(name, types);
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// The RectTransform and CanvasGroup are added before T, and myRT and myCG are set only after
    /// T's Awake has run; TransformEffect clones these as its comet and ray prefabs under the spawn
    /// point.
    /// </summary>
    static GameObject Prefab<T>(string name) where T : MonoBehaviour
    {
        var p = StandIn.Prefab.Create(name);
        var rt = p.AddComponent<RectTransform>();
        var cg = p.AddComponent<CanvasGroup>();
        p.AddComponent<T>().Set("myRT", rt).Set("myCG", cg);
        return p;
    }

    static S Build(bool tracker = true, Action<SaveData> save = null)
    {
        // An 8 × 6 screen fixes the saved picture's size (8, 6) and the 6/8 factor in the
        // orthographic size the tracking test expects.
        Screen.width = 8; Screen.height = 6;
        // Only Grey Matter is marked unlocked here; the optional save callback runs afterwards, so
        // a test can lock or unlock further heads and filters before the scene loads.
        Globals.SaveData = new SaveData.SaveDataBuilder().IsHeadUnlocked(H.GREY_MATTER, true).Finish();
        save?.Invoke(Globals.SaveData);
        // The tracking test expects the anchor at (-2, 1, 30), turned 90° about z, when the
        // tracker uses this pose.
        Plugins.StandInPose = new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 1, 2, 30, 1 };
        // Starts with the mouth closed, so no head effect fires while the scene settles.
        Jaw(0);
        var s = new S();
        // The builder runs when the "Selfie" scene is loaded below, so every field of s is filled
        // only after LoadScene.
        Scenes.Register("Selfie", () =>
        {
            s.main = SceneFields.Make("Main Camera", typeof(Camera), typeof(RegisterWithFilterManager)).GetComponent<Camera>();
            s.main.tag = "MainCamera";
            // Red solid background on the main camera is the colour the shutter test expects at
            // the picture's centre pixel.
            s.main.clearFlags = CameraClearFlags.SolidColor;
            s.main.backgroundColor = Color.red;
            s.ar = SceneFields.Make("AR Camera", typeof(Camera), typeof(RegisterWithFilterManager)).GetComponent<Camera>();
            // Clearing only depth lets the AR camera draw over the main camera's image.
            s.ar.clearFlags = CameraClearFlags.Depth;
            var fm = SceneFields.Make("Filter Manager", typeof(FilterManager));
            // The tag is set after the FilterManager component is added.
            fm.tag = "FilterManager";
            s.filters = fm.GetComponent<FilterManager>();

            var overlay = SceneFields.Make("Transform Overlay", typeof(CanvasGroup));
            s.overlay = overlay.GetComponent<CanvasGroup>();
            var burst = Child("Starburst", overlay.transform, typeof(RectTransform), typeof(CanvasGroup));
            s.starburst = burst.GetComponent<CanvasGroup>();
            s.spawnPoint = Child("Spawn Point", overlay.transform).transform;
            s.transform = SceneFields.Make("Transform Effect", typeof(TransformEffect)).GetComponent<TransformEffect>();
            // TransformEffect gets its overlay, starburst, spawn point and prefabs as public
            // fields; the transformation test reads the same objects through s.
            s.transform.transformCG = s.overlay;
            s.transform.starburst = burst;
            s.transform.spawnPoint = s.spawnPoint;
            s.transform.cometPrefab = Prefab<SM.CometController>("Comet");
            s.transform.rayPrefab = Prefab<SM.RayController>("Ray");

            s.diamondScreen = SceneFields.Make("Diamondhead Screen", typeof(Animator)).GetComponent<Animator>();
            s.heatblastScreen = SceneFields.Make("Heatblast Screen", typeof(SM.HeatblastScreenEffectController)).GetComponent<Animator>();
            var fourArms = SceneFields.Make("Four Arms Screen", typeof(FourArmsScreenEffectController)).GetComponent<FourArmsScreenEffectController>();
            fourArms.maskRT = s.fourArmsMask = Child("Mask", fourArms.transform, typeof(RectTransform)).GetComponent<RectTransform>();
            fourArms.effectImage = s.fourArmsImage = Child("Effect", fourArms.transform, typeof(Image)).GetComponent<Image>();
            // The Four Arms effect image starts fully transparent; the sweep test expects alpha 1
            // once the effect has run.
            s.fourArmsImage.color = new Color(1, 1, 1, 0);

            s.characters = SceneFields.Make("Characters", typeof(CharacterOffsetControllerULSee));
            // The tablet offset and scale are what the tracking test expects to find applied
            // (scale 300, offset (0, -10, 0)) when the deviceLayout preference is "tablet".
            s.characters.GetComponent<CharacterOffsetControllerULSee>().Set("m_offsetTransform", Child("Offset", s.characters.transform).transform)
                .Set("m_tabletOffset", new Vector3(0, -10, 0)).Set("m_tabletScale", 300f);
            // These three arrays are indexed by (int)head and handed to CharacterManager,
            // ULSTracker and ULSBinder, so each head's object, renderer and bind data share one
            // slot.
            var goes = new GameObject[20];
            var rends = new SkinnedMeshRenderer[20];
            var binds = new CharacterBindData[20];
            foreach (var h in SceneHeads)
            {
                var head = s.heads[h] = goes[(int)h] = Child(h.ToString(), s.characters.transform, typeof(SkinnedMeshRenderer));
                rends[(int)h] = head.GetComponent<SkinnedMeshRenderer>();
                // Each head gets its own material, so the dissolve value the transformation test
                // reads from Diamondhead is not shared with other heads.
                rends[(int)h].sharedMaterial = new Material((Shader)null);
                var bind = binds[(int)h] = ScriptableObject.CreateInstance<CharacterBindData>();
                // Four Arms drives blend shape 1 and every other head blend shape 3, each over
                // weights 0 to 150; the tests read the weight at those indices.
                bind.jaw = new CharacterBlendshapeData { blendShapeIndex = h == H.FOUR_ARMS ? 1 : 3, limits = new Vector2(0, 150) };
                s.sprites[(int)h] = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
            }
            var r = s.Rend(H.DIAMONDHEAD);
            s.spikes = Child("Spikes", r.transform);
            // Diamondhead's trigger blends on shape 3, toggles its spikes and its screen animator,
            // and is blocked through the transform effect while a transformation runs.
            r.gameObject.AddComponent<SM.DiamondheadEffectTrigger>().Set("screenEffect", s.diamondScreen).Set("rend", r).Set("spikeGroup", s.spikes)
                .Set("targetBlendShapeIndex", 3).Set("transformEffect", s.transform);
            r = s.Rend(H.FOUR_ARMS);
            s.effectQuad = Child("Effect Quad", r.transform, typeof(MeshRenderer));
            s.effectQuad.GetComponent<Renderer>().sharedMaterial = new Material((Shader)null);
            // Four Arms gets the effect quad and the screen sweep; the thresholds test expects the
            // quad to show only after a few seconds on this head.
            r.gameObject.AddComponent<ScrollNormalSimpleRenneren>().Set("screenEffect", fourArms).Set("effectRenderer", s.effectQuad.GetComponent<Renderer>())
                .Set("rend", r).Set("transformEffect", s.transform);
            r = s.Rend(H.GREY_MATTER);
            r.gameObject.AddComponent<SelfieEffectTrigger>().Set("rend", r).Set("targetBlendShapeIndex", 3);
            r = s.Rend(H.HEATBLAST);
            s.fire = Child("Fire", r.transform, typeof(ParticleSystem));
            // Heatblast gets both the breath fire and a trigger tied to the Heatblast screen
            // controller.
            r.gameObject.AddComponent<SM.BreathFire>().fire = s.fire.GetComponent<ParticleSystem>();
            r.gameObject.AddComponent<SM.HeatblastEffectTrigger>().Set("screenEffect", s.heatblastScreen.GetComponent<SM.HeatblastScreenEffectController>())
                .Set("rend", r).Set("targetBlendShapeIndex", 3).Set("transformEffect", s.transform);
            r = s.Rend(H.STINKFLY);
            // The Animator is added before the controller so it is already there when the
            // controller is added.
            r.gameObject.AddComponent<Animator>();
            r.gameObject.AddComponent<StinkFlyEffectController>().Set("rend", r).Set("blendShapeIndex", 3).Set("transformEffect", s.transform);
            var jaw = Child("Jaw", s.heads[H.HEATBLAST].transform, typeof(JawRotationNormalizer)).GetComponent<JawRotationNormalizer>();
            // With factor 20, a blend weight of 75 gives a jaw turn of 0.75 × 20 = 15° about x,
            // which the tracking test checks on this child.
            jaw.smr = s.Rend(H.HEATBLAST); jaw.blendIndex = 3; jaw.normalizationFactor = 20; jaw.isHeatblast = true;

            // CharacterManager receives the full 20-slot array, null slots included.
            SceneFields.Make("Character Manager", typeof(CharacterManager)).GetComponent<CharacterManager>().Set("m_alienHeadGameObjects", goes);

            var root = new GameObject("Preview Root");
            s.videoPreview = Child("Video Preview", root.transform, typeof(MeshRenderer));
            s.previewQuad = s.videoPreview.GetComponent<Renderer>();
            s.previewQuad.sharedMaterial = new Material((Shader)null);
            s.anchor = new GameObject("Anchor").transform;
            var tr = SceneFields.Make("Tracker", typeof(ULSTracker), typeof(ULSBinder), typeof(UserTrackingAssist));
            // The tracker owns the AR camera, the preview quad and the anchor it moves;
            // m_skinnedMeshRenderers is the same 20-slot array, from which it picks the current
            // head's renderer.
            s.tracker = tr.GetComponent<ULSTracker>().Set("ARCamera", s.ar).Set("videoPreviewTransform", s.videoPreview.transform).Set("anchor3D", s.anchor)
                .Set("cameraRenderer", s.previewQuad).Set("m_skinnedMeshRenderers", rends);
            tr.GetComponent<ULSBinder>().Set("m_characterBindData", binds);
            s.faceMask = SceneFields.Make("Face Mask", typeof(CanvasGroup)).GetComponent<CanvasGroup>();
            s.lockIcon = new GameObject("Lock Icon");
            // The tracking assist hides the characters and shows the face mask when tracking is
            // lost; the lost-tracking tests read these objects.
            s.assist = tr.GetComponent<UserTrackingAssist>().Set("tracker", s.tracker).Set("characters", s.characters).Set("faceMaskCG", s.faceMask).Set("lockIcon", s.lockIcon);

            var ui = SceneFields.Make("Select UI", typeof(CanvasGroup));
            s.selectCG = ui.GetComponent<CanvasGroup>();
            s.prev = Child("Previous", ui.transform, typeof(Button)).GetComponent<Button>();
            s.next = Child("Next", ui.transform, typeof(Button)).GetComponent<Button>();
            // Both arrow buttons start disabled; the first test expects them interactable once the
            // select state has started.
            s.prev.interactable = s.next.interactable = false;
            s.icon = Child("Head Icon", ui.transform, typeof(SetSelfieModeIcon)).GetComponent<Image>();
            s.icon.GetComponent<SetSelfieModeIcon>().Set("m_characterSprites", s.sprites);
            var state = SceneFields.Make("State Manager", typeof(FSMOwner), typeof(SelectState), typeof(StateManager));
            s.fsm = state.GetComponent<FSMOwner>();
            var select = state.GetComponent<SelectState>().Set("myCG", s.selectCG).Set("videoPreview", s.videoPreview)
                .Set("subMaskCG", SceneFields.Make("Sub Mask", typeof(CanvasGroup)).GetComponent<CanvasGroup>())
                .Set("omnitrixCG", SceneFields.Make("Omnitrix", typeof(CanvasGroup)).GetComponent<CanvasGroup>())
                .Set("userTrackingAssist", s.assist).Set("selectButtons", new[] { s.prev, s.next }).Set("calibrationUI", new GameObject("Calibration"));
            // The preview starts inactive; the select state is expected to turn it on.
            s.videoPreview.SetActive(false);
            s.prev.onClick.AddListener(select.OnPreviousButton);
            s.next.onClick.AddListener(select.OnNextButton);

            // Filter buttons 3 and 4 map to enum values 2 and 3, so the save's FILTER_THREE flag
            // gates "Filter 3"; each button's lock object is created as its first child, which the
            // tests read with GetChild(0).
            for (int i = 3; i <= 4; i++)
            {
                var b = Child("Filter " + i, ui.transform, typeof(Button), typeof(Image), typeof(SetInteractableIfFilterUnlocked), typeof(SetActiveIfFilterUnlocked), typeof(SetEnabledIfFilterUnlocked));
                var f = (SelfieModeFilters)(i - 1);
                b.GetComponent<SetInteractableIfFilterUnlocked>().Set("m_filter", f).Set("m_valueToSet", true);
                b.GetComponent<SetActiveIfFilterUnlocked>().Set("m_filter", f).Set("m_gameObjectToActivate", Child("Filter " + i + " Lock", b.transform));
                b.GetComponent<SetEnabledIfFilterUnlocked>().Set("m_filter", f).Set("m_valueToSet", true).Set("m_behaviourToEnable", b.GetComponent<Image>());
            }
            // Buttons are looked up by name after the loop because the loop's variable holds only
            // the last one.
            ui.transform.Find("Filter 3").GetComponent<Button>().onClick.AddListener(s.filters.EnableFilterThree);
            ui.transform.Find("Filter 4").GetComponent<Button>().onClick.AddListener(s.filters.EnableFilterFour);
            // Cannonbolt and Diamondhead cards use the same pattern as the filter buttons: the
            // save's head flag sets interactable and enabled, and the lock child shows while the
            // head is locked.
            foreach (var h in new[] { H.CANNONBOLT, H.DIAMONDHEAD })
            {
                var g = Child(h + " Card", ui.transform, typeof(Button), typeof(Image), typeof(SetInteractableIfHeadUnlocked), typeof(SetActiveIfHeadUnlocked), typeof(SetEnabledIfHeadUnlocked));
                g.GetComponent<SetInteractableIfHeadUnlocked>().Set("m_selfieModeHead", h).Set("m_valueToSet", true);
                g.GetComponent<SetActiveIfHeadUnlocked>().Set("m_selfieModeHead", h).Set("m_gameObjectToActivate", Child(h + " Lock", g.transform));
                g.GetComponent<SetEnabledIfHeadUnlocked>().Set("m_selfieModeHead", h).Set("m_valueToSet", true).Set("m_behaviourToEnable", g.GetComponent<Image>());
            }

            s.shutter = SceneFields.Make("Shutter", typeof(Button), typeof(CaptureAndSave), typeof(TakePicture));
            // The picture is taken from the main and AR cameras together.
            s.shutter.GetComponent<TakePicture>().Set("m_targetCameras", new[] { s.main, s.ar });
        });
        SceneManager.LoadScene("Selfie");
        // One frame lets the loaded scene's objects start before the test reads them.
        EngineLoop.Frame();
        // The tracker's init refuses the key (there is none here); the test does what the plug-in does after a good one.
        if (tracker) Plugins.OnPreviewStart(s.preview = new Texture2D(640, 480), 0);
        return s;
    }

    /// <summary>
    /// Lists the visible heads in SceneHeads order, so a single-element result means exactly one
    /// head is shown.
    /// </summary>
    static H[] ActiveHeads(S s) => SceneHeads.Where(h => s.heads[h].activeSelf).ToArray();

    [Fact]
    public void SelectShowsTheFirstUnlockedHeadAndNextMovesToTheNextWithItsIconAndEvent()
    {
        World.Fresh();
        var s = Build(tracker: false);
        EngineLoop.Run(0.1f);

        Assert.Equal(StateManager.States.Select, StateManager.Instance.stateMachine.CurrentState);
        Assert.Equal(1f, s.selectCG.alpha);
        // Entering Select is expected to show the UI, enable both arrows and turn the preview on.
        Assert.True(s.selectCG.interactable && s.next.interactable && s.prev.interactable && s.videoPreview.activeSelf);
        Assert.Equal(new[] { H.DIAMONDHEAD }, ActiveHeads(s));
        // The tracker is expected to drive the renderer of the current head and to switch it on
        // each change.
        Assert.Same(s.Rend(H.DIAMONDHEAD), s.tracker.Get("m_skinnedMeshRenderer"));

        Program.Click("Next");

        Assert.Equal(new[] { H.FOUR_ARMS }, ActiveHeads(s));
        Assert.Equal(H.FOUR_ARMS, CharacterManager.Instance.CurrentSelfieModeHead);
        Assert.Same(s.sprites[(int)H.FOUR_ARMS], s.icon.sprite);
        Assert.Same(s.Rend(H.FOUR_ARMS), s.tracker.Get("m_skinnedMeshRenderer"));
        // Moving to an unlocked head is expected to send CHARACTER_UNLOCKED to the state machine.
        Assert.Equal(new[] { "CHARACTER_UNLOCKED" }, s.fsm.SentEvents);
    }

    [Fact]
    public void HeadsCycleUnlockedFirstBothWaysAndTheSaveGatesLocksAndEvents()
    {
        World.Fresh();
        var s = Build(tracker: false);
        var order = new List<string>();
        // Six Next clicks from Diamondhead walk the whole cycle and return to it, recording each
        // head with the event it sent.
        for (int i = 0; i < SceneHeads.Length; i++) { Program.Click("Next"); order.Add(CharacterManager.Instance.CurrentSelfieModeHead + " " + s.fsm.SentEvents.Last()); }
        Program.Click("Previous");

        // Locked Cannonbolt comes after the unlocked heads and sends CHARACTER_LOCKED; one
        // Previous click from Diamondhead then goes back to it.
        Assert.Equal(new[] { "FOUR_ARMS CHARACTER_UNLOCKED", "GREY_MATTER CHARACTER_UNLOCKED", "HEATBLAST CHARACTER_UNLOCKED", "STINKFLY CHARACTER_UNLOCKED",
            "CANNONBOLT CHARACTER_LOCKED", "DIAMONDHEAD CHARACTER_UNLOCKED" }, order);
        Assert.Equal(new[] { H.CANNONBOLT }, ActiveHeads(s));
        Assert.Equal("CHARACTER_LOCKED", s.fsm.SentEvents.Last());
        // A locked card is expected to be non-interactable with its image off and its lock child
        // shown; an unlocked card the reverse.
        foreach (var (card, unlocked) in new[] { ("CANNONBOLT Card", false), ("DIAMONDHEAD Card", true) })
        {
            var go = GameObject.Find(card);
            Assert.Equal(unlocked, go.GetComponent<Button>().interactable);
            Assert.Equal(unlocked, go.GetComponent<Image>().enabled);
            Assert.Equal(!unlocked, go.transform.GetChild(0).gameObject.activeSelf);
        }
    }

    [Fact]
    public void TrackerCalibratesOnThePreviewThenTheHeadFollowsThePoseAndTheJaw()
    {
        World.Fresh();
        PlayerPrefs.SetString("deviceLayout", "tablet");
        // With Diamondhead locked, the first head shown is Four Arms, which is what the test
        // expects.
        var s = Build(save: d => d.SetIsHeadUnlocked(H.DIAMONDHEAD, false));
        Jaw(5);
        EngineLoop.Run(0.2f);

        // The log line is expected even with tracking working, because Build starts the preview
        // itself.
        Assert.Contains("Log: Failed to initialize tracker.", LogRecorder.Lines);
        Assert.Same(s.preview, s.previewQuad.material.mainTexture);
        // The expected field of view is 2·atan(640 / 10240) in degrees, about 7.15°, from the
        // 640-pixel-wide preview.
        Assert.Equal(2f * Mathf.Atan(640f / (2f * 5120f)) * Mathf.Rad2Deg, s.ar.fieldOfView, 3);
        // 320 × (6/8) × (480/640) = 180: the main camera is fitted to the 4:3 preview on the 8 × 6
        // screen.
        Assert.Equal(320f * (6f / 8f) * (480f / 640f), s.main.orthographicSize, 3);
        Assert.Equal(H.FOUR_ARMS, CharacterManager.Instance.CurrentSelfieModeHead);
        Assert.Equal(TrackStatus.Ok, s.tracker.TrackerStatus);
        Assert.True(Vector3.Distance(new Vector3(-2, 1, 30), s.anchor.localPosition) < 1e-3f);
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, 0, 90), s.anchor.localRotation) < 0.1f);
        // Jaw(5) on Four Arms' shape 1 gives 5/10 × 150 = 75.
        Assert.Equal(75f, s.Weight(H.FOUR_ARMS, 1), 3);
        Assert.Equal(new Vector3(300, 300, 300), s.characters.transform.localScale);
        Assert.Equal(new Vector3(0, -10, 0), s.characters.transform.Find("Offset").localPosition);

        // Two Next clicks from Four Arms pass Grey Matter and reach Heatblast.
        Program.Click("Next"); Program.Click("Next");
        Assert.Equal(H.HEATBLAST, CharacterManager.Instance.CurrentSelfieModeHead);
        EngineLoop.Run(0.1f);
        Assert.Equal(75f, s.Weight(H.HEATBLAST, 3), 3);
        Assert.True(Quaternion.Angle(Quaternion.Euler(0.75f * 20f, 0, 180), s.heads[H.HEATBLAST].transform.Find("Jaw").localRotation) < 0.1f);
    }

    [Fact]
    public void LostTrackingHidesTheHeadsAfterTheRetryDelayShowsTheMaskAndRecovers()
    {
        World.Fresh();
        var s = Build();
        EngineLoop.Run(0.5f);
        Plugins.StandInPoints = null;
        // Half a second without points is expected to put the tracker in Recovering and hide the
        // current head, while the characters root stays visible.
        EngineLoop.Run(0.5f);
        Assert.Equal(TrackStatus.Recovering, s.tracker.TrackerStatus);
        Assert.False(s.heads[H.DIAMONDHEAD].activeSelf);
        Assert.True(s.characters.activeSelf);

        // After a further second the retry delay has passed, so the whole characters root is
        // hidden and the face mask shows.
        EngineLoop.Run(1f);
        Assert.False(s.characters.activeSelf || s.lockIcon.activeSelf);
        Assert.Equal(1f, s.faceMask.alpha);
        Assert.Single(LogRecorder.Lines, "Log: Setup for lost tracking");

        Jaw(0);
        // Restoring the points brings the head back and hides the mask; the lost-tracking setup
        // line is still expected only once.
        EngineLoop.Run(2.5f);
        Assert.True(s.characters.activeSelf && s.heads[H.DIAMONDHEAD].activeSelf);
        Assert.Equal(0f, s.faceMask.alpha);
        Assert.Single(LogRecorder.Lines, "Log: Setup for lost tracking");
    }

    [Fact]
    public void LeavingSelectWhileTrackingIsLostBringsTheHeadsBack()
    {
        World.Fresh();
        var s = Build();
        EngineLoop.Run(0.5f);
        Plugins.StandInPoints = null;
        EngineLoop.Run(1.5f);
        Assert.False(s.characters.activeSelf);

        // OnStop is called directly to leave the select state while the heads are hidden.
        GameObject.Find("State Manager").GetComponent<SelectState>().OnStop();
        EngineLoop.Run(1.5f);
        Assert.True(s.characters.activeSelf);
        Assert.Equal(0f, s.faceMask.alpha);
    }

    [Fact]
    public void AFailedTrackerInitLogsAndStaysOff()
    {
        World.Fresh();
        // Without OnPreviewStart the tracker never starts, so there is no preview texture, the
        // shutter stays disabled and the anchor stays at the origin.
        var s = Build(tracker: false);
        EngineLoop.Run(0.5f);

        Assert.Contains("Log: Failed to initialize tracker.", LogRecorder.Lines);
        Assert.Equal(TrackStatus.Off, s.tracker.TrackerStatus);
        Assert.Null(s.previewQuad.sharedMaterial?.mainTexture);
        Assert.False(s.shutter.GetComponent<Button>().interactable);
        Assert.Equal(Vector3.zero, s.anchor.localPosition);
    }

    [Fact]
    public void AnOpenMouthTriggersEachHeadsEffect()
    {
        World.Fresh();
        // Four Arms is locked, so the head after Diamondhead is Grey Matter.
        var s = Build(save: d => d.SetIsHeadUnlocked(H.FOUR_ARMS, false));
        // Jaw(10) gives the full weight of 150, which opens each head's effect in turn; the mouth
        // stays open through the later clicks.
        Jaw(10);
        EngineLoop.Run(0.1f);
        Assert.True(s.Anim(H.DIAMONDHEAD).GetBool("Activated") && s.diamondScreen.GetBool("Active"));
        Jaw(0);
        EngineLoop.Run(0.1f);
        Assert.False(s.Anim(H.DIAMONDHEAD).GetBool("Activated") || s.diamondScreen.GetBool("Active"));

        Program.Click("Next");
        Jaw(10);
        EngineLoop.Run(0.1f);
        Assert.Equal(H.GREY_MATTER, CharacterManager.Instance.CurrentSelfieModeHead);
        Assert.True(s.Anim(H.GREY_MATTER).GetBool("Activated"));

        Program.Click("Next");
        EngineLoop.Run(0.1f);
        Assert.True(s.fire.activeSelf && s.Anim(H.HEATBLAST).GetBool("Activated") && s.heatblastScreen.GetBool("Activated"));

        Program.Click("Next");
        EngineLoop.Run(0.1f);
        Assert.True(s.Anim(H.STINKFLY).GetBool("Active"));
    }

    [Fact]
    public void EffectThresholdsCooldownsAndTheFourArmsScreenSweep()
    {
        World.Fresh();
        var s = Build();
        Program.Click("Next"); Program.Click("Next"); Program.Click("Next");
        // Jaw(6) (weight 90) is expected to start Heatblast's fire but not its screen effect, and
        // Jaw(3) (weight 45) to stop the fire.
        Jaw(6);
        EngineLoop.Run(0.1f);
        Assert.True(s.fire.activeSelf);
        Assert.False(s.heatblastScreen.GetBool("Activated"));
        Jaw(3);
        EngineLoop.Run(0.1f);
        Assert.False(s.fire.activeSelf);

        Program.Click("Next");
        Jaw(10);
        EngineLoop.Run(0.1f);
        Assert.True(s.Anim(H.STINKFLY).GetBool("Active"));
        // Closing and reopening the mouth within a second does not restart Stinkfly's effect;
        // after a further 2.5 s it is expected to fire again, so it has a cooldown.
        Jaw(0); EngineLoop.Run(0.1f); Jaw(10); EngineLoop.Run(1f);
        Assert.False(s.Anim(H.STINKFLY).GetBool("Active"));
        EngineLoop.Run(2.5f);
        Assert.True(s.Anim(H.STINKFLY).GetBool("Active"));

        // Three Previous clicks from Stinkfly pass Heatblast and Grey Matter and reach Four Arms.
        Program.Click("Previous"); Program.Click("Previous"); Program.Click("Previous");
        Assert.Equal(H.FOUR_ARMS, CharacterManager.Instance.CurrentSelfieModeHead);
        // The Four Arms quad is still off after 4.5 s on the head and on by 5.1 s; 1.7 s later the
        // mask is expected at 4000 × 4000 with the image opaque.
        EngineLoop.Run(4.5f);
        Assert.False(s.effectQuad.activeSelf);
        EngineLoop.Run(0.6f);
        Assert.True(s.effectQuad.activeSelf);
        EngineLoop.Run(1.7f);
        Assert.Equal(new Vector2(4000, 4000), s.fourArmsMask.sizeDelta);
        Assert.Equal(1f, s.fourArmsImage.color.a);
    }

    [Fact]
    public void TheTransformationRunsItsTimelineBlocksEffectsAndCleansUp()
    {
        World.Fresh();
        var s = Build();
        var dissolve = s.Rend(H.DIAMONDHEAD).sharedMaterial;
        // Initializing the character is expected to set the dissolve to 1 on Diamondhead's
        // material.
        s.transform.InitializeCharacter();
        Assert.Equal(1f, dissolve.GetFloat("_DissolveAmount"));
        s.transform.StartSequence();
        // The mouth is opened during the sequence, so the test can see effects being blocked and
        // then allowed again.
        Jaw(10);

        // At 2.05 s the overlay is fully shown and effects are blocked, so the open mouth does not
        // activate Diamondhead.
        EngineLoop.Run(2.05f);
        Assert.Equal(1f, s.overlay.alpha);
        Assert.False(s.transform.allowEffects);
        Assert.False(s.Anim(H.DIAMONDHEAD).GetBool("Activated"));
        // By 2.75 s the starburst is scaled to 12 and at least one comet or ray has been spawned.
        EngineLoop.Run(0.7f);
        Assert.Equal(new Vector3(12, 12, 12), s.starburst.transform.localScale);
        Assert.True(s.spawnPoint.childCount > 0);
        Assert.NotNull(s.spawnPoint.GetChild(0).GetComponent<SM.CometController>() ?? (Component)s.spawnPoint.GetChild(0).GetComponent<SM.RayController>());
        EngineLoop.Run(1.75f);
        // Around 4.5 s the dissolve is part way, then 0 a second later, when effects are allowed
        // again and the still-open mouth activates Diamondhead.
        Assert.InRange(dissolve.GetFloat("_DissolveAmount"), 0.1f, 0.9f);
        EngineLoop.Run(1f);
        Assert.Equal(0f, dissolve.GetFloat("_DissolveAmount"));
        Assert.True(s.transform.allowEffects && s.Anim(H.DIAMONDHEAD).GetBool("Activated"));
        // By 10.5 s the overlay has faded out and every spawned comet and ray is gone.
        EngineLoop.Run(5f);
        Assert.Equal(0f, s.overlay.alpha);
        Assert.Equal(0, s.spawnPoint.childCount);

        // Cleanup is expected to reset the starburst's alpha and scale, and ResetCharacter to undo
        // the dissolve set by InitializeCharacter.
        s.transform.Cleanup();
        Assert.Equal(0f, s.starburst.alpha);
        Assert.Equal(Vector3.one, s.starburst.transform.localScale);
        s.transform.InitializeCharacter();
        s.transform.ResetCharacter();
        Assert.Equal(0f, dissolve.GetFloat("_DissolveAmount"));
    }

    /// <summary>
    /// Names of the enabled camera filter behaviours on one camera, matched by the
    /// CameraFilterPack_ type name prefix.
    /// </summary>
    static string[] OnFilters(Camera c) => c.GetComponents<MonoBehaviour>().Where(b => b.GetType().Name.StartsWith("CameraFilterPack_") && b.enabled).Select(b => b.GetType().Name).ToArray();

    [Fact]
    public void CamerasGetTheThirtyFiltersOffAndAFilterButtonTurnsExactlyThatOneOn()
    {
        World.Fresh();
        var s = Build(save: d => d.SetIsFilterUnlocked(SelfieModeFilters.FILTER_THREE, true));
        var cams = UnityEngine.Object.FindObjectsOfType<Camera>();
        // The test expects four cameras in the scene, each carrying 30 filter behaviours, all off
        // at the start.
        Assert.Equal(4, cams.Length);
        foreach (var c in cams)
        {
            Assert.Equal(30, c.GetComponents<MonoBehaviour>().Count(b => b.GetType().Name.StartsWith("CameraFilterPack_")));
            Assert.Empty(OnFilters(c));
        }
        var three = GameObject.Find("Filter 3");
        var four = GameObject.Find("Filter 4");
        Assert.True(three.GetComponent<Button>().interactable && three.GetComponent<Image>().enabled);
        Assert.False(three.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(four.GetComponent<Button>().interactable || four.GetComponent<Image>().enabled);
        Assert.True(four.transform.GetChild(0).gameObject.activeSelf);

        // After clicking Filter 3 and then the locked Filter 4, exactly one filter is expected on
        // every camera.
        Program.Click("Filter 3");
        Program.Click("Filter 4");
        foreach (var c in cams) Assert.Equal(new[] { "CameraFilterPack_TV_Old_Movie" }, OnFilters(c));
        // Enabling another filter is expected to turn the previous one off, leaving again a single
        // filter on.
        s.filters.EnableFilterThirty();
        foreach (var c in cams) Assert.Equal(new[] { "CameraFilterPack_Atmosphere_Rain" }, OnFilters(c));
    }

    [Fact]
    public void TheShutterOpensWithThePreviewAndSavesThePictureAsAPngInTheGallery()
    {
        World.Fresh();
        var s = Build();
        // The shutter is expected to be enabled once the preview has started.
        Assert.True(s.shutter.GetComponent<Button>().interactable);

        Program.Click("Shutter");

        // One click is expected to write exactly one PNG into the Gallery folder and log its path.
        var file = Directory.GetFiles(Path.Combine(Application.persistentDataPath, "Gallery")).Single();
        Assert.EndsWith(".png", file);
        Assert.Contains("Log: " + file, LogRecorder.Lines);
        var picture = new Texture2D(1, 1);
        Assert.True(picture.LoadImage(File.ReadAllBytes(file)));
        // The picture matches the 8 × 6 screen, and its centre pixel (4, 3) shows the main
        // camera's red background.
        Assert.Equal((8, 6), (picture.width, picture.height));
        Assert.Equal(Color.red, picture.GetPixel(4, 3));
    }

    [Fact]
    public void APictureTheGalleryCannotTakeLogsItsError()
    {
        World.Fresh();
        Build();
        var gallery = Path.Combine(Application.persistentDataPath, "Gallery");
        // A file named Gallery takes the folder's place, so the shutter cannot save there.
        File.WriteAllText(gallery, "not a folder");

        Program.Click("Shutter");

        var line = LogRecorder.Lines.Last();
        // The error is expected to be logged with the gallery path and no PNG name, without an
        // exception being logged.
        Assert.True(line.StartsWith("Log: ") && line.Contains(gallery) && !line.EndsWith(".png"), line);
        Assert.DoesNotContain(LogRecorder.Lines, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void RewardIconsComeFromTheIconCollectionsForTheNextLockedHeadAndFilter()
    {
        World.Fresh();
        // Only FILTER_ONE is unlocked; the default head flags come from the save builder.
        Globals.SaveData = new SaveData.SaveDataBuilder().IsFilterUnlocked(SelfieModeFilters.FILTER_ONE, true).Finish();
        var icons = Enumerable.Range(0, 30).Select(i => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero)).ToArray();
        // The head collection gets the first 20 of the 30 icons, so a head's icon and a filter's
        // icon with the same enum value are the same sprite; each collection is given to the
        // component as an instantiated copy.
        var heads = ScriptableObject.CreateInstance<HeadIconCollection>().Set("m_headIcons", icons.Take(20).ToArray());
        var filters = ScriptableObject.CreateInstance<FilterIconCollection>().Set("m_filterIcons", icons);
        var rewards = SceneFields.Make("Rewards", typeof(GetIconForReward)).GetComponent<GetIconForReward>()
            .Set("m_headIconCollection", UnityEngine.Object.Instantiate(heads)).Set("m_filterIconCollection", UnityEngine.Object.Instantiate(filters));
        Sprite Icon(Reward r)
        {
            // Builds a one-goal mission carrying the reward, reads it back through XmlMission, and
            // returns the icon the reward chooses.
            Assert.True(XmlMission.MakeFromXml(Eltanix.XML.Mission.MakeMission(Goal.MakeCollectOmnitrixTokensGoal(1, r), r)).GetRewardIconUsing(rewards, out var icon));
            return icon;
        }

        // Rewards naming XLR8 and FILTER_NINE are expected to show the icons of Cannonbolt and
        // FILTER_TWO, the next locked head and filter in this save.
        Assert.Same(icons[(int)H.CANNONBOLT], Icon(Reward.MakeSelfieModeHeadReward(H.XLR8)));
        Assert.Same(icons[(int)SelfieModeFilters.FILTER_TWO], Icon(Reward.MakeCameraFilterReward(SelfieModeFilters.FILTER_NINE)));
    }
}
