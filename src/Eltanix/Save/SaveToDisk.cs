/*
 * Saves one SaveData as JSON in Unity's persistent data folder and reads it back. Load reads the
 * file, parses it and checks it for null, stopping at the first step that fails. It then returns
 * false with a fresh default from the builder. Save serializes with JsonUtility and overwrites the
 * file, reporting a write failure only through its return value.
 */
using System;
using System.IO;
using UnityEngine;

#pragma warning disable

namespace Eltanix.Save
{
    public class SaveToDisk : MonoBehaviour, ISaveInterface
    {
        private const string JSON_FILENAME = "Save.json";

        public SaveToDisk()
        {
        }

        private bool TryReadFile(string path, out string contents)
        {
            // A missing file fails without logging, so a first run with no save yet stays quiet.
            if (!File.Exists(path))
            {
                contents = null;
                return false;
            }

            try
            {
                contents = File.ReadAllText(path);
            }
            catch (Exception e)
            {
                Debug.LogError("Failed to read JSON!");
                Debug.LogError(e);
                contents = null;
                return false;
            }

            return true;
        }

        private bool TryWriteFile(string path, string contents)
        {
            try
            {
                File.WriteAllText(path, contents);
            }
            catch (Exception e)
            {
                Debug.LogError("Failed to write JSON!");
                Debug.LogError(e);
                return false;
            }

            return true;
        }

        private bool TryParseJson(string json, out SaveData data)
        {
            try
            {
                data = JsonUtility.FromJson<SaveData>(json);
            }
            catch (Exception e)
            {
                Debug.LogError("Failed to parse JSON!");
                Debug.LogError(e);
                data = null;
                return false;
            }

            return true;
        }

        private bool TryValidateData(SaveData data)
        {
            // Only null is rejected; no field inside the parsed data is checked.
            return data != null;
        }

        public bool Load(out SaveData data)
        {
            var builder = new SaveData.SaveDataBuilder();
            // The out parameter needs a value before any return, and TryParseJson overwrites it
            // either way.
            data = builder.Finish();

            var path = Path.Combine(Application.persistentDataPath, JSON_FILENAME);

            if (TryReadFile(path, out string json) &&
                TryParseJson(json, out data) &&
                TryValidateData(data))
            {
                return true;
            }

            // A failed parse leaves data null, so the caller gets a fresh default instead.
            data = builder.Finish();
            return false;
        }

        public bool Save(SaveData data)
        {
            var json = JsonUtility.ToJson(data);

            var path = Path.Combine(Application.persistentDataPath, JSON_FILENAME);

            // Writes over the existing file in place rather than writing elsewhere first.
            return TryWriteFile(path, json);
        }
    }
}
