// The start: does Unity's part for an entry scene. It registers the entry scenes' builders, loads the scene named
// on the command line, runs the stand-in frame loop and delivers input read from standard input:
// `click <GameObject name>` (once it can be tapped), `key <KeyCode>`, `wait <seconds>`, `quit`. It stops at the time limit or Application.Quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public const float FrameTime = 1f / 30f;

    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "init";
        float limit = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 20f;
        var commands = Console.IsInputRedirected ? Console.In.ReadToEnd().Split('\n') : new string[0];
        Run(scene, limit, commands);
        return 0;
    }

    // Loads the scene and runs frames, carrying out the commands in order, until the time limit or a quit.
    public static void Run(string scene, float seconds, IEnumerable<string> commands)
    {
        EntryScenes.Register();
        SceneManager.sceneLoaded += (s, mode) => Console.WriteLine("Scene loaded: " + s.name + " (" + mode + ")");
        SceneManager.LoadScene(scene);
        float end = Time.unscaledTime + seconds;
        bool Running() => !Application.isQuitRequested && Time.unscaledTime < end;
        // A frame in real time, as on a device: web requests and other outside work take real time.
        void Step() { EngineLoop.Frame(FrameTime); Thread.Sleep((int)(FrameTime * 1000)); }
        foreach (var line in commands)
        {
            var parts = line.Trim().Split(new[] { ' ' }, 2);
            if (!Running() || parts[0] == "quit") return;
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            switch (parts[0])
            {
                case "click": while (!Clickable(GameObject.Find(arg)) && Running()) Step(); Click(arg); break;
                case "key": Input.StandInPressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); break;
                case "wait": for (float until = Time.unscaledTime + float.Parse(arg, CultureInfo.InvariantCulture); Running() && Time.unscaledTime < until;) Step(); continue;
                case "": continue;
                default: Console.WriteLine("Unknown command: " + line); continue;
            }
            Step();
        }
        while (Running()) Step();
    }

    // A user taps once the object is shown and takes taps: active, its canvas groups interactable and raycast-blocking.
    static bool Clickable(GameObject target)
        => target != null && target.GetComponentsInParent<CanvasGroup>().All(g => g.interactable && g.blocksRaycasts)
           && (target.GetComponent<Selectable>()?.interactable ?? true);

    // A tap on a UI object, as the event system would deliver it: down, up, click.
    public static void Click(string name)
    {
        var target = GameObject.Find(name);
        if (target == null) { Console.WriteLine("No active object named " + name); return; }
        var data = new PointerEventData(EventSystem.current) { pointerId = 0 };
        ExecuteEvents.Execute(target, data, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(target, data, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.Execute(target, data, ExecuteEvents.pointerClickHandler);
    }
}
