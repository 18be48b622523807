// Stand-in for the CaptureAndSave gallery plug-in: "saving to the gallery" writes the image file under persistentDataPath/Gallery and raises its events.
using System;
using System.IO;
using UnityEngine;

public enum ImageType { JPG, PNG }

public static class CaptureAndSaveEventListener
{
    public static event Action<string> onError;
    public static event Action<string> onSuccess;

    internal static void RaiseError(string message) => onError?.Invoke(message);
    internal static void RaiseSuccess(string message) => onSuccess?.Invoke(message);
}

public class CaptureAndSave : MonoBehaviour
{
    static int _count;

    public void SaveTextureToGallery(Texture2D texture, ImageType imageType = ImageType.JPG)
    {
        if (texture == null) { CaptureAndSaveEventListener.RaiseError("Texture is null"); return; }
        try
        {
            string dir = Path.Combine(Application.persistentDataPath, "Gallery");
            Directory.CreateDirectory(dir);
            // The counter restarts at zero each run, so a later run overwrites earlier Image_N
            // files of the same type.
            string path = Path.Combine(dir, string.Format("Image_{0}.{1}", ++_count, imageType == ImageType.PNG ? "png" : "jpg"));
            File.WriteAllBytes(path, imageType == ImageType.PNG ? texture.EncodeToPNG() : texture.EncodeToJPG());
            CaptureAndSaveEventListener.RaiseSuccess(path);
        }
        catch (Exception e)
        {
            CaptureAndSaveEventListener.RaiseError(e.Message);
        }
    }
}
