/*
 * Runs scripted play-throughs of the game: it loads scenes, simulates button presses, waits for
 * scene and state changes, captures screenshot series per language and auto-plays waves by turning
 * the camera toward enemies and firing. Every step returns an RSG promise, so each public entry
 * point is a Then chain that ends in OnRejection and Done. Waits are either coroutines that poll
 * once per frame or PromiseTimers that Update advances with Time.deltaTime, so the component must
 * stay active and Start must run before any chain uses waitTimer. The Found methods cache the
 * buttons, camera, enemy manager and player in fields that later steps read. Attacking is a loop
 * of DOTween delayed calls through DecideOnTarget, AttackTarget and AttackAndDecideNextMove that
 * goes on while the game is in Play.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using Gamelogic.Extensions;
using Localization;
using Newtonsoft.Json.Linq;
using RSG;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Renneren.Eltanix
{
  public class TestPlayGame : MonoBehaviour
  {
    /// <summary>
    /// Overwritten with EventSystem.current by PressButton and FoundFaceTrackingComponents; the
    /// simulated pointer events are built from it.
    /// </summary>
    private UnityEngine.EventSystems.EventSystem events;

    /// <summary>
    /// Cached by FoundFaceTrackingComponents; Trigger presses it to leave the face-tracking home
    /// screen.
    /// </summary>
    private Button playGameButton;
    /// <summary>
    /// WatchInstructions calls LoadSequence on this, so FoundFaceTrackingComponents must have
    /// resolved first.
    /// </summary>
    private InstructState instructState;
    /// <summary>
    /// Cached by FoundShooterComponents; GetToPlayState presses it when the game is in Intro, and
    /// the language capture presses it directly.
    /// </summary>
    private Button instructionPlayButton;
    /// <summary>
    /// CoFollowTarget rotates this camera toward currentTarget.
    /// </summary>
    private Camera gameCamera;
    /// <summary>
    /// The attack loop reads its activeEnemies and activeBases lists to pick targets.
    /// </summary>
    private EnemyManager enemyManager;
    /// <summary>
    /// Its ActivateItem and ReleaseItem callbacks form each character's firing sequence.
    /// </summary>
    private Player player;

    #region Attacks

    /// <summary>
    /// Seconds before the first target decision of a wave, between retries when nothing can be
    /// attacked, and in one character's post-shot pause.
    /// </summary>
    private float     weaponCooldownTime      = 0.1f;
    /// <summary>
    /// Seconds waited after switching to a new target before firing, which gives CoFollowTarget
    /// time to turn the camera.
    /// </summary>
    private float     movementDuration        = 1.5f;
    private float     movementHesitation      = 0.1f;

    /// <summary>
    /// AttackTarget compares against this to decide whether to wait for the camera to turn;
    /// CoFollowTarget aims at it.
    /// </summary>
    private Transform currentTarget;
    /// <summary>
    /// Snapshot of the target's position at the moment it became the target; later movement is not
    /// reflected here.
    /// </summary>
    private Vector3   currentTargetPosition;

    /// <summary>
    /// Replaced by each DefeatAllEnemies call and ticked in Update; its WaitWhile promise ends the
    /// attack phase of a wave.
    /// </summary>
    private PromiseTimer defeatEnemiesTimer;

    #endregion

    /// <summary>
    /// Created in Start and shared by every WaitFor delay in the chains.
    /// </summary>
    private PromiseTimer waitTimer;
    private PromiseTimer screenshotTimer;
    /// <summary>
    /// Kept so FollowTarget(false) can stop the camera-tracking coroutine.
    /// </summary>
    private Coroutine followTargetRoutine;

    /// <summary>
    /// Empty means no series is running; the first CaptureScreen fills it with a timestamp and the
    /// language, and FinishScreencapSeries clears it so the next capture starts a new folder.
    /// </summary>
    private string screencapSeriesName = string.Empty;
    /// <summary>
    /// Set by LoadLanguage only when loading succeeds, and appended to the series folder name.
    /// </summary>
    private string currentLanguage = string.Empty;
    /// <summary>
    /// Passed to Application.CaptureScreenshot as its resolution multiplier.
    /// </summary>
    private int screencapSuperSize;

    private Vector3[] waypoints;
    private float minimumReAimDistance = 1.0f;
    
    /// <summary>
    /// Plays from the face-tracking scene through the instructions into the shooter scene (build
    /// index 3), then clears one wave. Catch returns a promise that resolves after OnRejection
    /// logs, so Done logs the finish message even when a step failed.
    /// </summary>
    public void Trigger()
    {
      // Docks the debug console so each step's log lines are visible during the run.
      ShowConsole(true);

      LoadFaceTrackingScene()
          .Then(() => PressButton(playGameButton))
          .Then(() => WaitForState(StateManager.States.Instruct))
          .Then(() => WatchInstructions())
          .Then(() => WaitForScene(3))
          .Then(FoundShooterComponents)
          .Then(PlayAWave)
          .Catch(OnRejection)
          .Done(() =>
          {
            Debug.Log("Finished Trigger Test");
            return;
          });
    }

    /// <summary>
    /// Loads the shooter scene directly, skipping the face-tracking and instruction steps, and
    /// clears one wave.
    /// </summary>
    public void PlayOneGame()
    {
      ShowConsole(true);

      LoadShooterScene()
        .Then(PlayAWave)
        .Catch(OnRejection)
        .Done(() =>
        {
          Debug.Log("Finished PlayOneGame Test");
          return;
        });
    }

    /// <summary>
    /// Plays number waves, picking a random character before the first and after each wave, inside
    /// one metrics story. ThenSequence starts each step only after the previous one resolves.
    /// </summary>
    public void PlayXLevels(int number)
    {
      // Zeroing first means the XP total afterwards reflects this run alone.
      SROptions.Current.TotalXP = 0;
      // start a metrics story
      Singleton<RennerenMetrics>.Instance.StartStory();

      LoadShooterScene()
          .Then(ChooseRandomCharacter)
          .ThenSequence(PlayXWaves(number))
          .Catch(OnRejection)
          .Done(() =>
          {
            Debug.LogFormat("Finished {0} Levels Test", number);

            // end the metrics story
            Singleton<RennerenMetrics>.Instance.EndStory();
          });
    }

    #region MagickNet testing
    public void ImagesToPdf(string[] images, string outputName = "output")
    {
    }

    /// <summary>
    /// Passes every file of one fixed folder, in the order Directory.GetFiles returns them, to
    /// ImagesToPdf.
    /// </summary>
    public void TestMagickNet()
    {
      string dir = "C:\\Users\\sample_user\\Pictures\\Ben10Screenshots\\05-05-17_10-13-19";
      ImagesToPdf(Directory.GetFiles(dir), "output");
    }
    #endregion

    /// <summary>
    /// Runs the capture languages one after another. CaptureLanguageScreenshots resolves its
    /// promise even when one of its steps rejects, so a failing language does not stop the ones
    /// after it.
    /// </summary>
    public void TestAllLanguages()
    {
      CaptureLanguageScreenshots("SPANISH (LATIN AMERICA)")
        .Then(() => CaptureLanguageScreenshots("PORTUGUESE (BRAZIL)"))
        .Then(() => CaptureLanguageScreenshots("ENGLISH"))
        .Then(() => CaptureLanguageScreenshots("ARABIC"))
        .Then(() => CaptureLanguageScreenshots("CZECH"))
        .Then(() => CaptureLanguageScreenshots("DANISH"))
        .Then(() => CaptureLanguageScreenshots("DUTCH"))
        .Then(() => CaptureLanguageScreenshots("FRENCH"))
        .Then(() => CaptureLanguageScreenshots("GERMAN"))
        .Then(() => CaptureLanguageScreenshots("GREEK"))
        .Then(() => CaptureLanguageScreenshots("ITALIAN"))
        .Then(() => CaptureLanguageScreenshots("NORWEGIAN"))
        .Then(() => CaptureLanguageScreenshots("POLISH"))
        .Then(() => CaptureLanguageScreenshots("PORTUGUESE"))
        .Then(() => CaptureLanguageScreenshots("ROMANIAN"))
        .Then(() => CaptureLanguageScreenshots("RUSSIAN"))
        .Then(() => CaptureLanguageScreenshots("SPANISH"))
        .Then(() => CaptureLanguageScreenshots("SWEDISH"))
        .Then(() => CaptureLanguageScreenshots("TURKISH"))
        .Then(() => CaptureLanguageScreenshots("GREEK"))
        .Catch(OnRejection)
        .Done(() =>
        {
          Debug.LogFormat("Finished All Languages Test");
          return;
        });
    }

    /// <summary>
    /// Walks one language through the home, settings, select, transform, playback, instruction,
    /// pause, wave-end and failed-wave screens, saving a screenshot at each, then hands the folder
    /// to SeriesToPDF and closes the series. The returned promise is resolved in Done, after the
    /// internal Catch, so callers continue either way. If a step rejects, FinishScreencapSeries is
    /// skipped, screencapSeriesName stays set, and the next language's captures land in the same
    /// folder.
    /// </summary>
    public IPromise CaptureLanguageScreenshots(string language)
    {
      Promise promise = new Promise();

      // Loading the language first sets currentLanguage before the first capture names the series
      // folder.
      LoadLanguage(language)
        .Then(LoadFaceTrackingScene)
        .Then(() => CaptureScreen(language + "-Intro", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.homeSettingsButton))
        .Then(() => CaptureScreen("Settings-1", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.privacyTermsButton))
        .Then(() => CaptureScreen("PrivacyPolicy", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.termsButton))
        .Then(() => CaptureScreen("TermsOfUse", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.settingsCloseButton))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.homeTransformButton))
        .Then(() => WaitForState(StateManager.States.Select))
        .Then(() => CaptureScreen(language + "-Select-1", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.selectNextCharacterButton))
        .Then(() => CaptureScreen(language + "-Select-2", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.selectNextCharacterButton))
        .Then(() => CaptureScreen(language + "-Select-3", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.selectNextCharacterButton))
        .Then(() => CaptureScreen(language + "-Select-4", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.omnitrixTransformButton))
        .Then(() => CaptureScreen("Transform", 0.2f))
        .Then(() => WaitForState(StateManager.States.Playback))
        .Then(() => CaptureScreen(language + "-Playback", 3.0f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.playbackSaveButton))
        .Then(() => CaptureScreen(language + "-Saved", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.playbackPlayGameButton))
        .Then(() => WaitForState(StateManager.States.Instruct))
        .Then(() => waitTimer.WaitFor(1.0f))
        .Then(() => CaptureScreen(language + "-Rotate"))
        .Then(() => WatchInstructions(0))
        .Then(() => WaitForScene(3))
        .Then(FoundShooterComponents)
        .Then(() => waitTimer.WaitFor(1.0f))
        .Then(() => CaptureScreen(language + "-ReadyToPlay"))
        .Then(() => PressButton(instructionPlayButton))
        .Then(() => waitTimer.WaitFor(1.0f))
        .Then(() => PressButton(PKit.Singleton<UIManager>.instance.pauseButton))
        .Then(() =>
        {
          // Sets timeScale to 1 after the pause press; waitTimer advances by scaled Time.deltaTime
          // and DOTween sequences run on scaled time by default, so the following WaitFor and
          // PressButton need a non-zero scale.
          Time.timeScale = 1;
          RSG.Promise.Resolved();
        })
        .Then(() => waitTimer.WaitFor(0.5f))
        .Then(() => CaptureScreen(language + "-Settings"))
        .Then(() => PressButton(PKit.Singleton<UIManager>.instance.settingsCloseButton))
        .Then(PlayAWave)
        .Then(() => CaptureScreen(language + "-Score", 0.5f))
        .Then(ClickThroughWaveEndScreen)
        .Then(() => CaptureScreen(language + "-WaveCompleted", 0.5f))
        .Then(ClickThroughUnlockScreen)
        .Then(() => waitTimer.WaitFor(1.0f))
        .Then(KillPlayer)
        .Then(() => WaitForGameState(GameController.State.End))
        .Then(() => CaptureScreen(language + "-ScoreFailed", 0.5f))
        .Then(ClickThroughWaveEndScreen)
        .Then(() => CaptureScreen(language + "-WaveFailed", 0.5f))
        .Then(() => SeriesToPDF(language)) 
        .Then(FinishScreencapSeries)
        .Catch(OnRejection)
        .Done(() =>
        {
          Debug.LogFormat("Finished Screen Caps for {0}", language);
          // Resolved only here, after the chain settles, so the next language waits for this one
          // to finish.
          promise.Resolve();
          return;
        });

      return promise;
    }

    /// <summary>
    /// Same screen walk as the language capture but with no language load and no PDF; before the
    /// wave it starts a periodic capture coroutine that runs alongside PlayAWave. The series is not
    /// closed, so screencapSeriesName stays set after this chain.
    /// </summary>
    public void CaptureScreenshots()
    {
      LoadFaceTrackingScene()
        .Then(() => CaptureScreen("Intro", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.homeSettingsButton))
        .Then(() => CaptureScreen("Settings-1", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.privacyTermsButton))
        .Then(() => CaptureScreen("PrivacyPolicy", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.termsButton))
        .Then(() => CaptureScreen("TermsOfUse", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.termsModalCloseButton))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.settingsCloseButton))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.homeTransformButton))
        .Then(() => WaitForState(StateManager.States.Select))
        .Then(() => CaptureScreen("Select-1", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.selectNextCharacterButton))
        .Then(() => CaptureScreen("Select-2", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.selectNextCharacterButton))
        .Then(() => CaptureScreen("Select-3", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.selectNextCharacterButton))
        .Then(() => CaptureScreen("Select-4", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.omnitrixTransformButton))
        .Then(() => CaptureScreen("Transform", 0.2f))
        .Then(() => WaitForState(StateManager.States.Playback))
        .Then(() => CaptureScreen("Playback", 3.0f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.playbackSaveButton))
        .Then(() => CaptureScreen("Saved", 0.5f))
        .Then(() => PressButton(Singleton<FaceTrackingTestInterface>.Instance.playbackPlayGameButton))
        .Then(() => WaitForState(StateManager.States.Instruct))
        .Then(() => waitTimer.WaitFor(1.0f))
        .Then(() => CaptureScreen("Rotate"))
        .Then(() => WatchInstructions(0))
        .Then(() => WaitForScene(3))
        .Then(FoundShooterComponents)
        .Then(() => waitTimer.WaitFor(1.0f))
        .Then(() => CaptureScreen("ReadyToPlay"))
        .Then(() => waitTimer.WaitFor(1.0f))
        .Then(() => TakeGameplayScreenshots(2.0f))
        .Then(PlayAWave)
        .Then(() => waitTimer.WaitFor(1.0f))
        .Then(() => CaptureScreen("WaveFinished"))
        .Catch(OnRejection)
        .Done(() =>
        {
          Debug.Log("Finished Trigger Test");
          return;
        });
    }

    void Start()
    {
      // Chains that call waitTimer.WaitFor depend on this having run.
      waitTimer = new PromiseTimer();
    }

    /// <summary>
    /// PromiseTimers only advance when ticked, so each existing timer gets the frame's scaled delta
    /// here.
    /// </summary>
    void Update()
    {
      if (defeatEnemiesTimer != null)
      {
        defeatEnemiesTimer.Update(Time.deltaTime);
      }
      if (waitTimer != null)
      {
        waitTimer.Update(Time.deltaTime);
      }
      if (screenshotTimer != null)
      {
        screenshotTimer.Update(Time.deltaTime);
      }
    }

    /// <summary>
    /// Captures Game-0, Game-1 and so on every delay seconds until the game reaches End; with delay
    /// 2.0 a 30-second wave yields about 15 shots.
    /// </summary>
    IEnumerator CoTakeGameplayShots(float delay)
    {
      int num = 0;
      while(GameController.state.value != GameController.State.End)
      {
        string filename = string.Format("Game-{0}", num);
        // The returned promise is not awaited, so a shot can still be writing when the next wait
        // begins.
        CaptureScreen(filename);
        num++;
        yield return new WaitForSeconds(delay);
      }
    }

    /// <summary>
    /// Turns the camera toward currentTarget once per frame until the game reaches End.
    /// </summary>
    IEnumerator CoFollowTarget()
    {
      while (GameController.state.value != GameController.State.End)
      {
        if (currentTarget != null)
        {
          // The direction is the target's world position measured from the origin, not from the
          // camera, lowered by 0.75 units.
          Vector3 direction = currentTarget.position;
          direction.y -= 0.75f;
          Quaternion desiredRotation = Quaternion.LookRotation(direction, Vector3.up);
          // Slerp by 2*deltaTime covers that fraction of the remaining angle each frame, for
          // example about 3.3 percent per frame at 60 fps.
          gameCamera.transform.rotation = Quaternion.Slerp(gameCamera.transform.rotation, desiredRotation, 2*Time.deltaTime);
          yield return new WaitForEndOfFrame();
        }
        else
        {
          // With no target it polls ten times a second.
          yield return new WaitForSeconds(0.1f);
        }
      }
    }

    public void ShowConsole(bool value)
    {
      SRDebug.Instance.DockConsole.IsVisible = value;
    }

    /// <summary>
    /// Builds &lt;Pictures&gt;/&lt;fixed folder&gt;/&lt;series name&gt;/&lt;name&gt;.png; for name
    /// Intro the file is Intro.png inside the series folder.
    /// </summary>
    string getScreencapPathForName(string name)
    {
      string filename = string.Format("{0}.png",name);
      string directory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
      directory = Path.Combine(directory, "Ben10Screenshots");
      directory = Path.Combine(directory, screencapSeriesName);
      directory = Path.Combine(directory, filename);

      return directory;
    }

    /// <summary>
    /// Only logs the message; the Catch that uses this lets the chain's Done run afterwards.
    /// </summary>
    void OnRejection(Exception e)
    {
      Debug.LogFormat("REJECTED because {0}", e.Message);
    }

    bool screencapSeriesStarted { get { return screencapSeriesName.Length > 0; } }

    #region Promises
    /// <summary>
    /// Waits on waitTimer first so the screen can settle after the last press.
    /// </summary>
    IPromise CaptureScreen(string name, float delay)
    {
      return waitTimer.WaitFor(delay)
        .Then(() => CaptureScreen(name));
    }

    /// <summary>
    /// The first capture of a series names it from the current time (12-hour clock, no AM/PM
    /// marker) and currentLanguage, and creates its folder.
    /// </summary>
    IPromise CaptureScreen(string name)
    {
      if (!screencapSeriesStarted)
      {
        screencapSeriesName = string.Concat(DateTime.Now.ToString("MM-dd-yy_hh-mm-ss"), "_" , currentLanguage);
        string dir = getScreencapPathForName("test");
        // Removes the dummy file name, leaving the series folder path; CreateDirectory makes every
        // missing level.
        dir = dir.Substring(0, dir.Length - "test.png".Length);
        Directory.CreateDirectory(dir);
      }

      string directory = this.getScreencapPathForName(name);
      Application.CaptureScreenshot(directory, screencapSuperSize);

      // CaptureScreenshot writes the file later, so the promise resolves only when polling sees
      // the file; a file of the same name already there resolves it at once.
      return WaitForFileExists(directory);
    }

    /// <summary>
    /// Finds the series folder from a dummy file path, passes all its files to ImagesToPdf under
    /// the language name, and resolves at once.
    /// </summary>
    IPromise SeriesToPDF(string pdfName)
    {
      string first = getScreencapPathForName("test");
      string directory = Path.GetDirectoryName(first);
      ImagesToPdf(Directory.GetFiles(directory), pdfName);
      return RSG.Promise.Resolved();
    }

    IPromise FinishScreencapSeries()
    {
      screencapSeriesName = string.Empty;
      return RSG.Promise.Resolved();
    }

    /// <summary>
    /// A null button rejects at once. Otherwise the press is simulated as pointer enter, down, up,
    /// click and exit with one reused PointerEventData, resolving after 1.0 + 0.1 + 0.25 + 0.1 =
    /// 1.45 seconds.
    /// </summary>
    IPromise PressButton(Button button)
    {
      Promise promise = new Promise();
      if (button == null)
      {
        promise.Reject(new Exception(string.Format("Could not press button {0}", button)));
        return promise;
      }
      // Fetched at each press, so the pointer event belongs to whichever EventSystem is current in
      // the loaded scene.
      events = UnityEngine.EventSystems.EventSystem.current;
      PointerEventData pointer = new PointerEventData(events);

      DOTween.Sequence()
             .AppendInterval(1.0f)
             .AppendCallback(() => ExecuteEvents.Execute(button.gameObject, pointer, ExecuteEvents.pointerEnterHandler))
             .AppendInterval(0.1f)
             .AppendCallback(() => ExecuteEvents.Execute(button.gameObject, pointer, ExecuteEvents.pointerDownHandler))
             .AppendInterval(0.25f)
             .AppendCallback(() => ExecuteEvents.Execute(button.gameObject, pointer, ExecuteEvents.pointerUpHandler))
             .AppendInterval(0.1f)
             .AppendCallback(() => ExecuteEvents.Execute(button.gameObject, pointer, ExecuteEvents.pointerClickHandler))
             .AppendCallback(() => ExecuteEvents.Execute(button.gameObject, pointer, ExecuteEvents.pointerExitHandler))
             .OnComplete(() => promise.Resolve());
      return promise;
    }

    /// <summary>
    /// Records the language and resolves when the localization manager reports success; otherwise
    /// rejects with the language name.
    /// </summary>
    IPromise LoadLanguage(string language)
    {
      if (LocalizationManager.Instance.LoadLocalizedText(language))
      {
        currentLanguage = language;
        return RSG.Promise.Resolved();
      }
      return RSG.Promise.Rejected(new Exception(string.Format("Couldn't find language {0}", language)));
    }

    /// <summary>
    /// Resolves once the active scene's build index matches; there is no timeout.
    /// </summary>
    IPromise WaitForScene(int scene)
    {
      Promise p = new RSG.Promise();

      StartCoroutine(CoWaitForScene(scene, p));
      return p;
    }

    IPromise WaitForFileExists(string path)
    {
      Promise p = new RSG.Promise();

      StartCoroutine(CoWaitForFileExists(path, p));
      return p;
    }

    /// <summary>
    /// Polls at each end of frame and never rejects, so a file that is never written leaves the
    /// chain waiting.
    /// </summary>
    IEnumerator CoWaitForFileExists(string path, Promise promise)
    {
      while (!File.Exists(path))
      {
        yield return new WaitForEndOfFrame();
      }
      promise.Resolve();
    }

    IEnumerator CoWaitForScene(int scene, Promise promise)
    {
      // SceneManager.LoadScene completes in a later frame; skipping one frame first keeps a reload
      // of the already active scene from resolving before the load happens.
      yield return null;
      while (SceneManager.GetActiveScene().buildIndex != scene)
      {
        yield return new WaitForEndOfFrame();
      }
      promise.Resolve();
    }

    IPromise WaitForState(StateManager.States state)
    {
      Promise p = new RSG.Promise();

      StartCoroutine(CoWaitForState(state, p));
      return p;
    }

    /// <summary>
    /// Polls the state machine every frame; the chain waits indefinitely if the state is never
    /// reached.
    /// </summary>
    IEnumerator CoWaitForState(StateManager.States state, Promise promise)
    {
      while (Singleton<StateManager>.Instance.stateMachine.CurrentState != state)
      {
        yield return new WaitForEndOfFrame();
      }
      promise.Resolve();
    }

    IPromise WaitForGameState(GameController.State state)
    {
      Promise p = new Promise();

      StartCoroutine(CoWaitForGameState(state, p));
      return p;
    }

    /// <summary>
    /// Polls GameController.state every frame with no timeout.
    /// </summary>
    IEnumerator CoWaitForGameState(GameController.State state, Promise promise)
    {
      while (GameController.state.value != state)
      {
        yield return new WaitForEndOfFrame();
      }
      promise.Resolve();
    }

    /// <summary>
    /// Loads build index 1, waits for it, then caches its references.
    /// </summary>
    IPromise LoadFaceTrackingScene()
    {
      SceneManager.LoadScene(1);
      return WaitForScene(1)
        .Then(FoundFaceTrackingComponents);
    }

    /// <summary>
    /// Caches the play button and instruct state from the face-tracking interface. The promise is
    /// rejected at most once, for the first missing item, and resolves only when both are present.
    /// </summary>
    IPromise FoundFaceTrackingComponents()
    {
      Promise promise = new RSG.Promise();
      events = UnityEngine.EventSystems.EventSystem.current;
      playGameButton = Singleton<FaceTrackingTestInterface>.Instance.homePlayGameButton;
      if (playGameButton == null)
      {
        Debug.LogError("Couldn't Find Play Game Button");
        promise.Reject(new Exception("Couldn't Find Play Game Button"));
      }
      else
      {
        Debug.Log("Found Play Game Button");
      }
      instructState = Singleton<FaceTrackingTestInterface>.Instance.instructState;
      if (instructState == null)
      {
        Debug.LogError("Couldn't find Instruct State");
        // RSG throws when a promise that already settled is rejected again, so this rejects only
        // if the button check did not.
        if (playGameButton != null)
        {
          promise.Reject(new Exception("Couldn't find Instruct State"));
        }
      }
      else
      {
        Debug.Log("Found Instruct State");
      }

      // Unity's bool conversion is false for null and destroyed objects alike.
      if (instructState && playGameButton)
      {
        promise.Resolve();
      }

      return promise;
    }

    /// <summary>
    /// Calls LoadSequence after delay seconds and resolves once that call returns, not when the
    /// instructions end, so callers wait for the shooter scene next.
    /// </summary>
    IPromise WatchInstructions(float delay = 2.0f)
    {
      Promise p = new Promise();
      DOVirtual.DelayedCall(delay, () => instructState.LoadSequence())
               .OnComplete(() => p.Resolve());
      return p;
    }

    /// <summary>
    /// Loads build index 3 directly, waits for it, then caches its references.
    /// </summary>
    IPromise LoadShooterScene()
    {
      SceneManager.LoadScene(3);
      return WaitForScene(3)
        .Then(FoundShooterComponents);
    }

    /// <summary>
    /// Turns AR mode off and caches the instruction button, main camera, enemy manager and player.
    /// Rejects once: on the missing button, or else when any other reference is missing; it
    /// resolves only when all four are present.
    /// </summary>
    IPromise FoundShooterComponents()
    {
      Promise promise = new Promise();
      PKit.Singleton<UIManager>.instance.Set_AR_Mode(false);
      instructionPlayButton = PKit.Singleton<UIManager>.instance.instructionPanel_playButton;
      if (instructionPlayButton != null)
      {
        Debug.Log("Got instructionPlayButton");
      }
      else
      {
        Debug.LogError("Couldn't get instructionPlayButton");
        promise.Reject(new Exception("Couldn't get instructionPlayButton"));
      }

      enemyManager = PKit.Singleton<EnemyManager>.instance;
      gameCamera = Camera.main;
      player = PKit.Singleton<Player>.instance;

      if (instructionPlayButton != null && gameCamera != null && enemyManager != null && player != null)
      {
        promise.Resolve();
      }
      else if (instructionPlayButton != null)
      {
        promise.Reject(new Exception("Couldn't start Game because we're missing items."));
      }

      return promise;
    }

    /// <summary>
    /// Sets the player's health to its minimum and resolves right away; callers then wait for the
    /// End state.
    /// </summary>
    IPromise KillPlayer()
    {
      PKit.Singleton<Player>.instance.health.SetToMin();
      return Promise.Resolved();
    }

    /// <summary>
    /// Resolves immediately, so the periodic capture runs concurrently with whatever follows in the
    /// chain.
    /// </summary>
    IPromise TakeGameplayScreenshots(float delay)
    {
      StartCoroutine(CoTakeGameplayShots(delay));
      return RSG.Promise.Resolved();
    }

    /// <summary>
    /// true starts camera tracking and keeps its handle; false stops the stored routine if there is
    /// one.
    /// </summary>
    IPromise FollowTarget(bool value)
    {
      if (value)
      {
        followTargetRoutine = StartCoroutine(CoFollowTarget());
      }
      else if (followTargetRoutine != null)
      {
        StopCoroutine(followTargetRoutine);
        followTargetRoutine = null;
      }
      return RSG.Promise.Resolved();
    }

    /// <summary>
    /// Defeats an entire wave of enemies
    /// </summary>
    IPromise PlayAWave()
    {
      // Reaches Play, tracks and attacks until the state leaves Play, stops tracking, then waits
      // for End before logging the wave index.
      return GetToPlayState()
        .Then(() => FollowTarget(true))
        .Then(DefeatAllEnemies)
        .Then(() => FollowTarget(false))
        .Then(() => WaitForGameState(GameController.State.End))
        .Then(() =>
        {
          Debug.LogFormat("Completed Wave {0}", PKit.Singleton<EnemyManager>.instance.waveSet.currentWaveIndex);
          Promise.Resolved();
        });
    }

    /// <summary>
    /// Builds 2 × number steps alternating wave and character choice, for example 3 gives wave,
    /// character, wave, character, wave, character. Each lambda runs only when ThenSequence reaches
    /// it.
    /// </summary>
    Func<IEnumerable<Func<IPromise>>> PlayXWaves(int number)
    {
      List<Func<IPromise>> wavePromises = new List<Func<IPromise>>();
      for (int i = 0; i < number; i++)
      {
        wavePromises.Add(() => PlayAWave());
        wavePromises.Add(() => ChooseRandomCharacter());
      }

      return () => wavePromises;
    }

    /// <summary>
    /// Chooses the presses that lead from the current game state to Play; any other state rejects.
    /// </summary>
    IPromise GetToPlayState()
    {
      Debug.LogFormat("Trying to get to play from {0}", GameController.state.value);
      switch (GameController.state.value)
      {
        case GameController.State.Intro:
          return PressButton(instructionPlayButton).Then(() => waitTimer.WaitFor(1.0f));

        case GameController.State.Start:
          // PressButton rejects on a null button, so both play-again buttons must exist for this
          // path to resolve.
          return PressButton(PKit.Singleton<UIManager>.instance.unlockPanel_playAgainButton_Win)
            .Then(() => PressButton(PKit.Singleton<UIManager>.instance.unlockPanel_playAgainButton_Lose));

        case GameController.State.Play:
          return Promise.Resolved();

        case GameController.State.End:
          // Finally runs the unlock-screen press whether or not the wave-end press and wait
          // succeeded.
          return ClickThroughWaveEndScreen()
            .Then(() => waitTimer.WaitFor(1.0f))
            .Finally(ClickThroughUnlockScreen);

        default:
          return Promise.Rejected(new Exception("Couldn't get to Play State"));
      }
    }

    /// <summary>
    /// Starts the target loop after one cooldown and returns a promise that resolves on the first
    /// defeatEnemiesTimer tick where ShouldFindTargets is false.
    /// </summary>
    IPromise DefeatAllEnemies()
    {
      defeatEnemiesTimer = new PromiseTimer();

      DOVirtual.DelayedCall(weaponCooldownTime, DecideOnTarget);

      return defeatEnemiesTimer.WaitWhile((t) => ShouldFindTargets());
    }

    /// <summary>
    /// Presses the end panel's next button, or rejects if it is missing.
    /// </summary>
    IPromise ClickThroughWaveEndScreen()
    {
      RSG.Promise p = new Promise();
      Button continueButton = PKit.Singleton<UIManager>.instance.endPanel_nextButton;
      if (continueButton != null)
      {
        return PressButton(continueButton);
      }
      p.Reject(new Exception("Couldn't find PlayAgain Button"));
      return p;
    }

    IPromise ChooseRandomCharacter()
    {
      // Random.Range with int bounds excludes the upper bound, so only indices 0, 1 and 2 can be
      // chosen.
      PKit.Singleton<Player>.instance.SelectCharacter(UnityEngine.Random.Range(0, 3));
      return RSG.Promise.Resolved();
    }

    IPromise ClickThroughUnlockScreen()
    {
      RSG.Promise p = new Promise();
      // Health above 0 picks the win panel's button; 0 or less picks the lose panel's button.
      Button playAgainButton = PKit.Singleton<Player>.instance.health.value > 0 ? PKit.Singleton<UIManager>.instance.unlockPanel_playAgainButton_Win : PKit.Singleton<UIManager>.instance.unlockPanel_playAgainButton_Lose;
      if (playAgainButton != null)
      {
        return PressButton(playAgainButton);
      }
      p.Reject(new Exception("Couldn't find PlayAgain Button"));
      return p;
    }

    #endregion

    #region Attack Logic

    /// <summary>
    /// WaitWhile keeps the defeat promise pending while this returns true; the Play-state check
    /// ends it.
    /// </summary>
    private bool ShouldFindTargets()
    {
      bool correctState = GameController.state.value == GameController.State.Play;
      bool hasActiveItems = enemyManager.activeBases.Count > 0 || enemyManager.activeEnemies.Count > 0;
      hasActiveItems = true;
      return correctState && hasActiveItems;
    }

    /// <summary>
    /// Picks the next target by priority: the first enemy, in list order, that is telegraphing or
    /// attacking; then the first active base; then the first enemy with health left. When none
    /// qualifies it retries after the cooldown. Leaving Play schedules nothing, which ends the
    /// loop.
    /// </summary>
    private void DecideOnTarget()
    {
      if (GameController.state.value != GameController.State.Play)
      {
        return;
      }

      for (int i = 0; i < enemyManager.activeEnemies.Count; i++)
      {
        if (enemyManager.activeEnemies[i].state.value == Enemy.State.Telegraph 
          || enemyManager.activeEnemies[i].state.value == Enemy.State.Attack)
        {
          AttackEnemy(enemyManager.activeEnemies[i]);
          return;
        }
      }
        
      if (enemyManager.activeBases.Count > 0)
      {
        // The base at index 0 stays the target until it leaves the list.
        EnemyBase e = enemyManager.activeBases[0];
        AttackTarget(e.transform);
      }
      else if (enemyManager.activeEnemies.Count > 0)
      {
        bool foundTarget = false;
        for (int i = 0; i < enemyManager.activeEnemies.Count; i++)
        {
          if (enemyManager.activeEnemies[i].healthStatus.health.percentage > 0)
          {
            AttackEnemy(enemyManager.activeEnemies[i]);
            foundTarget = true;
            return;
          }
        }
        // Reached only when no enemy has health left; the loop retries after the cooldown.
        if (!foundTarget)
        {
          DOVirtual.DelayedCall(weaponCooldownTime, DecideOnTarget);
        }
      }
      else
      {
        DOVirtual.DelayedCall(weaponCooldownTime, DecideOnTarget);
      }
    }

    /// <summary>
    /// Aims at the enemy's collider transform. With no collider it only logs, and nothing on that
    /// path schedules another DecideOnTarget.
    /// </summary>
    private void AttackEnemy(Enemy e)
    {
      Collider c = e.collider;
      if (c != null)
      {
        AttackTarget(c.transform);
      }
      else
      {
        Debug.LogError("Couldn't find enemy collider: " + e.gameObject.name);
      }
    }

    /// <summary>
    /// A new target waits movementDuration (1.5 s) for the camera to turn before firing; the same
    /// target fires at once.
    /// </summary>
    private void AttackTarget(Transform t)
    {
      if (currentTarget != t)
      {
        currentTarget = t;
        currentTargetPosition = t.position;

        DOVirtual.DelayedCall(movementDuration, AttackAndDecideNextMove);
      }
      else
      {
        AttackAndDecideNextMove();
      }
    }

    /// <summary>
    /// At full power with more than two active enemies it uses the power and resumes deciding after
    /// 5 seconds. Otherwise each character fires with its own hold and pause, then calls
    /// DecideOnTarget, which keeps the loop going.
    /// </summary>
    private void AttackAndDecideNextMove()
    {
      if (PKit.Singleton<Player>.instance.power.percentage == 1 && PKit.Singleton<EnemyManager>.instance.activeEnemies.Count > 2)
      {
        PKit.Singleton<Player>.instance.ActivatePower();
        DOVirtual.DelayedCall(5f, DecideOnTarget);
        return;
      }

      switch (PKit.Singleton<Player>.instance.character)
      {
        case Player.Character.Diamondhead:
          // Holds 0.25 s, then pauses one cooldown: about 0.35 s per shot.
          DOTween.Sequence()
                 .AppendCallback(player.ActivateItem)
                 .AppendInterval(0.25f)
                 .AppendCallback(player.ReleaseItem)
                 .AppendInterval(weaponCooldownTime)
                 .AppendCallback(DecideOnTarget);
          break;
        case Player.Character.Fourarms:
          // Holds 0.1 s and decides again at once.
          DOTween.Sequence()
                 .AppendCallback(player.ActivateItem)
                 .AppendInterval(0.1f)
                 .AppendCallback(player.ReleaseItem)
                 .AppendCallback(DecideOnTarget);
          break;
        case Player.Character.Heatblast:
          // Holds 0.8 s, then pauses 0.5 s: about 1.3 s per shot.
          DOTween.Sequence()
                 .AppendCallback(player.ActivateItem)
                 .AppendInterval(0.8f)
                 .AppendCallback(player.ReleaseItem)
                 .AppendInterval(0.5f)
                 .AppendCallback(DecideOnTarget);
          break;
        case Player.Character.Stinkfly:
          // Holds 1.0 s and decides again at once.
          DOTween.Sequence()
                 .AppendCallback(player.ActivateItem)
                 .AppendInterval(1.0f)
                 .AppendCallback(player.ReleaseItem)
                 .AppendCallback(DecideOnTarget);
          break;
        // No sequence is built, so DecideOnTarget is not called again; DefeatAllEnemies still
        // resolves once the state leaves Play.
        default:
          break;
      }
    }

    #endregion
  }
}
