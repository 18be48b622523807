// Stand-in for the spreadsheet cloud connector: no network; each created record is appended as a JSON line to persistentDataPath/CloudConnector/<table>.jsonl.
using System.IO;
using UnityEngine;

public static class CloudConnectorCore
{
    public static void CreateObject(string jsonObject, string objType, bool runtime)
    {
        string dir = Path.Combine(Application.persistentDataPath, "CloudConnector");
        Directory.CreateDirectory(dir);
        File.AppendAllText(Path.Combine(dir, objType + ".jsonl"), jsonObject.Replace("\r", "").Replace("\n", " ") + "\n");
    }
}
