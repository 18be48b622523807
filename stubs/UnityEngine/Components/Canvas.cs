// Stand-in for UnityEngine's Canvas and CanvasGroup: settings stored; nothing is drawn.
namespace UnityEngine
{
    /// <summary>
    /// ForceUpdateCanvases does nothing here; Unity updates all canvas layouts.
    /// </summary>
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }

        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}
