// The AR experience's face-tracking scene (FaceTrackingPrototype, build index 1, and the fallback FaceTrackingSimple) as the scene file joins it, from the real classes.
using System.Collections.Generic;
using Localization;
using RenderHeads.Media.AVProVideo;
using Renneren.Budgie;
using Renneren.Eltanix;
using StandIn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ArFrontEndScene
{
    public static readonly string[] Heroes = { "Diamondhead", "Heatblast", "Stinkfly", "Fourarms" };
    public StateManager sm; public HomeState home; public SelectState select; public RecordState record; public PlaybackState playback;
    public InstructState instruct; public CharacterManager chars; public Recorder recorder; public MediaPlayer player;
    public RennerenVisageTracker tracker; public GameObject lockIcon; public Button transformButton; public OmnitrixAssetManager omni;
    public CharacterIconController[] icons = new CharacterIconController[4];
    public System.Action<ArFrontEndScene> extra;

    // Registers the builder: every load of the scene builds it again.
    public static ArFrontEndScene Register(System.Action<ArFrontEndScene> extra = null)
    {
        var s = new ArFrontEndScene { extra = extra };
        Scenes.Register("FaceTrackingPrototype", s.Build);
        Scenes.Register("FaceTrackingSimple", s.Build);
        return s;
    }

    public static GameObject G(string n, GameObject p = null)
    {
        var g = new GameObject(n, typeof(RectTransform));
        if (p != null) g.transform.SetParent(p.transform);
        return g;
    }
    public static T A<T>(string n, GameObject p = null) where T : Component => G(n, p).AddComponent<T>();
    public static Button B(string n, UnityAction a) { var b = A<Button>(n); b.onClick.AddListener(a); return b; }
    static T State<T>(string n) where T : BaseState { var s = A<T>(n); s.myCG = s.gameObject.AddComponent<CanvasGroup>(); return s; }
    static Image Img(string n, GameObject p = null) { var i = A<Image>(n, p); i.material = new Material(Shader.Find("UI/Default")); return i; }

    void Build()
    {
        A<LocalizationManager>("LocalizationManager").alternateFont = new Font();
        A<SpawnAudioManager>("SpawnAudioManager").AudioManagerPrefab = EntryScenes.AudioManager();
        A<RennerenMetrics>("Metrics");
        tracker = A<RennerenVisageTracker>("VisageTracker");
        tracker.gameObject.AddComponent<VisageBinder>().bindingFolderName = "Bindings";
        var assist = tracker.gameObject.AddComponent<UserTrackingAssist>();
        var characters = G("Characters");
        lockIcon = G("LockIcon");
        assist.characters = characters; assist.faceMaskCG = A<CanvasGroup>("FaceMask"); assist.lockIcon = lockIcon;
        sm = A<StateManager>("StateManager");
        sm.visageTracker = tracker;
        recorder = A<Recorder>("Budgie");
        player = A<MediaPlayer>("PlaybackPlayer");
        var omniCG = A<CanvasGroup>("Omnitrix");
        omni = omniCG.gameObject.AddComponent<OmnitrixAssetManager>();
        omni.instructionCopy = G("Instruction"); omni.unlockedInstructionCopy = G("UnlockedInstruction"); omni.brandingCopy = G("Branding"); omni.brandingOverlay = G("BrandingOverlay");

        home = State<HomeState>("Home");
        home.omnitrixCG = omniCG; home.budgie = recorder; home.userTrackingAssist = assist;
        select = State<SelectState>("Select");
        select.videoPreview = G("VideoPreview"); select.subMaskCG = A<CanvasGroup>("SubMask"); select.omnitrixCG = omniCG;
        select.userTrackingAssist = assist; select.calibrationUI = G("CalibrationUI"); select.usesTracking = true;
        select.selectButtons = new[] { B("PreviousButton", select.OnPreviousButton), B("NextButton", select.OnNextButton) };
        B("SelectBackButton", select.OnBackButton);
        B("HomeTransformButton", home.OnTransformButton);
        B("HomePlayButton", home.OnPlayButton);

        var effect = A<TransformEffect>("TransformEffect");
        effect.transformCG = A<CanvasGroup>("TransformCG");
        effect.starburst = G("Starburst"); effect.starburst.AddComponent<CanvasGroup>();
        effect.cometPrefab = Prefab.Create("Comet"); effect.rayPrefab = Prefab.Create("Ray"); effect.spawnPoint = G("SpawnPoint").transform;
        record = State<RecordState>("Record");
        record.videoRecorder = recorder; record.timerFillImage = Img("TimerFill"); record.playbackMediaPlayer = player; record.userTrackingAssist = assist;
        record.lockIcon = Img("LockHighlight").gameObject.AddComponent<LockIconController>(); record.selectButtons = select.selectButtons;
        record.transformController = effect; record.omnitrixCG = omniCG; record.usesTracking = true;

        playback = State<PlaybackState>("Playback");
        playback.omnitrixCG = omniCG; playback.saveModalCG = A<CanvasGroup>("SaveModal"); playback.loadingMaskCG = A<CanvasGroup>("LoadingMask");
        playback.playbackMediaPlayer = player; playback.videoRecorder = recorder;
        playback.saveButton = B("SaveButton", playback.OnSaveButton);
        B("PlaybackPlayButton", playback.OnPlayButton);
        B("PlaybackBackButton", playback.OnBackButton);

        instruct = State<InstructState>("Instruct");
        instruct.rotateAnimator = Img("Rotate").gameObject.AddComponent<RotateAnimator>();
        instruct.transitionMask = A<CanvasGroup>("TransitionMask").gameObject.AddComponent<TransitionMaskController>();
        instruct.transitionMask.imageCG = A<CanvasGroup>("TransitionImage");

        Icons();
        chars = A<CharacterManager>("CharacterManager");
        chars.trackingAssist = assist; chars.characterNames = Heroes; chars.lockIcon = lockIcon; chars.omnitrixManager = omni;
        chars.mainMaterial = new Material(Shader.Find("Main")); chars.silhouetteMaterial = new Material(Shader.Find("Silhouette"));
        chars.characterFacePrefabs = new List<GameObject>(); chars.characterRendererAssists = new List<RendererAssist>();
        var iconManager = chars.iconManager = A<CharacterIconManager>("Icons");
        iconManager.characterName = chars.characterNameText = A<Text>("CharacterName");
        iconManager.characterName.font = new Font();
        iconManager.characterName.gameObject.AddComponent<LocalizedText>();
        iconManager.transformButton = transformButton = B("OmnitrixTransformButton", () => { });
        iconManager.icons = icons;
        for (int i = 0; i < 4; i++)
        {
            var face = G(Heroes[i], characters);
            var ra = face.AddComponent<RendererAssist>();
            ra.smr = A<SkinnedMeshRenderer>(Heroes[i] + "Mesh", face);
            ra.smr.sharedMesh = new Mesh { StandInBlendShapeNames = { "au_jaw_drop", "au_left_inner_brow_raiser" } };
            ra.mainMaterial = ra.smr.sharedMaterial = chars.mainMaterial; ra.silhouetteMaterial = chars.silhouetteMaterial;
            chars.characterFacePrefabs.Add(face); chars.characterRendererAssists.Add(ra);
        }
        extra?.Invoke(this);
    }

    // The icons start before their manager hides them, as the scene orders them.
    void Icons()
    {
        for (int i = 0; i < 4; i++)
        {
            var icon = icons[i] = Img("Icon" + i, G("IconSlot" + i)).gameObject.AddComponent<CharacterIconController>();
            icon.character = (Player.Character)i; icon.lockImage = G("Lock" + i); icon.recordImage = G("Rec" + i); icon.glowImage = G("Glow" + i);
            icon.xpRing = Img("Xp" + i);
        }
    }
}
