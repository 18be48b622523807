/*
 * Runs the experience as a cycle of four stages: Intro, Start, Play and End. Start links the
 * shared state manager's change callback and per-stage enter callbacks to this controller and its
 * inspector events, then sets Intro. Each later change, whether from the next key or a public
 * Enter method, hands the matching coroutine sequence to stateSequence. Pause and UnPause switch
 * the static paused flag together with Time.timeScale. Regaining focus or resuming reloads the
 * scene, which runs Start again.
 */
using System;
using System.Collections;
using UnityEngine;
using PKit;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class GameController : Singleton<GameController> {
  /// <summary>
  /// Game States
  /// </summary>
  [Flags]
  public enum State {
    /// <summary>
    /// Each stage is a single bit in order (Intro 1, Start 2, Play 4, End 8), so shifting left by
    /// one bit moves to the next stage.
    /// </summary>
    Intro = 1 << 0,
    Start = 1 << 1,
    Play = 1 << 2,
    End = 1 << 3
  }

  /// <summary>
  /// Public Variables
  /// </summary>

  public KeyCode previousStateKey;
  public KeyCode nextStateKey;

  public UnityEvent onEnterIntro;
  public UnityEvent onEnterStart;
  public UnityEvent onEnterPlay;
  public UnityEvent onEnterEnd;

  /// <summary>
  /// State Manager
  /// </summary>
  public static StateManager<State> state = StateManager<State>.CreateNew();

  /// <summary>
  /// Static Variables
  /// </summary>
  public static bool paused = false;
  /// <summary>
  /// Only OnApplicationQuit sets this, and the private setter keeps other classes from changing it.
  /// </summary>
  public static bool isQuitting { get; private set; }

  CoroutineManager.Item stateSequence = new CoroutineManager.Item();
  CoroutineManager.Item resetDetectionSequence = new CoroutineManager.Item();

  #region Initialization

  /// <summary>
  /// Time.timeScale is global and survives a scene load, so UnPause clears any pause left from
  /// before. The subscriptions happen before Intro is set so that the first change reaches the
  /// handlers.
  /// </summary>
  void Start() {
    UnPause();

    /// Listen for state change, receive a reference to the new value once the state change is invoked.
    state.OnChanged += HandleStateChanged;
    // OnEnter -> callback that is triggered on state enter
    // OnExit -> callback that is triggered on state exit.
    state.values[State.Intro].OnEnter += onEnterIntro.Invoke;
    // Each stage's enter callback forwards to the UnityEvent assigned in the inspector.
    state.values[State.Start].OnEnter += onEnterStart.Invoke;
    state.values[State.Play].OnEnter += onEnterPlay.Invoke;
    state.values[State.End].OnEnter += onEnterEnd.Invoke;

    // Set the current state to Intro.
    state.value = State.Intro;
  }
  #endregion

  #region Update

  void Update() {
    if (Input.GetKeyDown(previousStateKey)) {
    }
    else if (Input.GetKeyDown(nextStateKey)) {
      AdvanceState();
    }

    if (Input.GetKeyDown(KeyCode.P)) {
    }
  }
  #endregion

  #region State Sequences

  void HandleStateChanged(State newState) {
    // Logs the new stage's name with the time it was entered.
    Debug.Log(newState.AsUpperCamelCaseName() + " || " + Time.time);
    // Picks the coroutine sequence that belongs to the new stage.
    switch (newState) {
      //Intro state
      case State.Intro:
        stateSequence.value = IntroSequence();
        break;
      // Start state
      case State.Start:
        stateSequence.value = StartSequence();
        break;
      // Play state
      case State.Play:
        stateSequence.value = PlaySequence();
        break;
      // End state
      case State.End:
        stateSequence.value = EndSequence();
        break;
    }
  }

  public void AdvanceState() {

    Debug.Log(state.value);
    // The enum is compared by its underlying number. Shifting moves Intro (1) to Start (2), then
    // Play (4), then End (8). From End the cycle wraps to Start, so advancing never returns to
    // Intro.
    if (state.value < State.End) {
      state.value = (State)((int)state.value << 1);
    }
    else {
      state.value = State.Start;
    }
  }

  //Preferably use this if you have different keys
  public void EnterIntroState() {
    state.value = State.Intro;
  }

  public void EnterStartState() {
    state.value = State.Start;
  }

  public void EnterPlayState() {
    state.value = State.Play;
  }

  public void EnterEndState() {
    state.value = State.End;
  }

  IEnumerator IntroSequence() {
    // After a short wait, fixes the screen to landscape and forces all canvases to update, so the
    // UI lays out for the new orientation.
    yield return new WaitForUnscaledSeconds(0.1f);
    Screen.orientation = ScreenOrientation.LandscapeLeft;
    Canvas.ForceUpdateCanvases();
  }

  IEnumerator StartSequence() {
    yield return null;
  }

  IEnumerator PlaySequence() {
    yield return null;
  }

  IEnumerator EndSequence() {
    yield return new WaitForUnscaledSeconds(0.5f);
  }

  #endregion

  #region Pause & Quit

  public void Pause() {
    // A time scale of 0 halts FixedUpdate and every motion here that is scaled by Time.deltaTime.
    // Other code can read the static paused flag.
    paused = true;
    Time.timeScale = 0f;
  }

  public void UnPause() {
    paused = false;
    Time.timeScale = 1f;
  }

  void OnApplicationQuit() {
    isQuitting = true;
  }

  /// <summary>
  /// The state manager is static and outlives this component. Removing the handlers stops a
  /// destroyed controller from being called after a scene reload. Resetting the time scale keeps
  /// the next scene from starting frozen.
  /// </summary>
  void OnDisable() {
    state.OnChanged -= HandleStateChanged;
    state.values[State.Intro].OnEnter -= onEnterIntro.Invoke;
    state.values[State.Start].OnEnter -= onEnterStart.Invoke;
    state.values[State.Play].OnEnter -= onEnterPlay.Invoke;
    state.values[State.End].OnEnter -= onEnterEnd.Invoke;

    Time.timeScale = 1f;
    paused = false;

  }

  #endregion

  public void OnApplicationFocus(bool focus)
  {
    // Regaining focus reloads the scene, which restarts the stage cycle from Intro.
    if (focus)
    {
      //reload the scene
      SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
  }

  public void OnApplicationPause(bool pause)
  {
    // Resuming from pause also reloads the scene.
    if (!pause)
    {
      SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
  }
}
