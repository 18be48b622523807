// Test helper: a fresh stand-in world for each test, with its own persistent data folder and a quiet log.
using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
    public static string Fresh()
    {
        EngineLoop.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", dir);
        PlayerPrefs.StandInResetCache();
        LogRecorder.Echo = false;
        LogRecorder.Lines.Clear();
        return dir;
    }
}
