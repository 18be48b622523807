// Stand-in for the Google Play OBB downloader: not on Android; the expansion folder is under persistentDataPath and fetches are recorded.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
    public static int StandInFetchCount;

    public static string GetExpansionFilePath() => Path.Combine(Application.persistentDataPath, "obb");

    public static string GetMainOBBPath(string expansionFilePath)
    {
        if (expansionFilePath == null || !Directory.Exists(expansionFilePath)) return null;
        var files = Directory.GetFiles(expansionFilePath, "main.*.obb");
        return files.Length > 0 ? files[0] : null;
    }

    public static void FetchOBB() { StandInFetchCount++; }
}
