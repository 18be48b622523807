// Stand-in for the community SavWav helper: writes an AudioClip's samples as a 16-bit PCM WAV file under persistentDataPath.
using System;
using System.IO;
using UnityEngine;

public static class SavWav
{
    public static bool Save(string filename, AudioClip clip)
    {
        if (clip == null) return false;
        if (!filename.ToLower().EndsWith(".wav")) filename += ".wav";
        string path = Path.Combine(Application.persistentDataPath, filename);
        var samples = new float[clip.samples * clip.channels];
        clip.GetData(samples, 0);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, EncodeWav(samples, clip.channels, clip.frequency));
        return true;
    }

    internal static byte[] EncodeWav(float[] samples, int channels, int frequency)
    {
        using var ms = new MemoryStream();
        using var w = new BinaryWriter(ms);
        w.Write("RIFF".ToCharArray()); w.Write(36 + samples.Length * 2); w.Write("WAVE".ToCharArray());
        w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)channels);
        w.Write(frequency); w.Write(frequency * channels * 2); w.Write((short)(channels * 2)); w.Write((short)16);
        w.Write("data".ToCharArray()); w.Write(samples.Length * 2);
        foreach (var s in samples) w.Write((short)(Math.Clamp(s, -1f, 1f) * short.MaxValue));
        w.Flush();
        return ms.ToArray();
    }
}
