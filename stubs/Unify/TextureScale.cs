// Stand-in for the community TextureScale helper: resizes a Texture2D's pixels in place (bilinear).
using UnityEngine;

public static class TextureScale
{
    public static void Bilinear(Texture2D tex, int nw, int nh)
    {
        Color[] src = tex.GetPixels();
        int w = tex.width, h = tex.height;
        var dst = new Color[nw * nh];
        float rx = nw > 1 ? (w - 1f) / (nw - 1f) : 0f, ry = nh > 1 ? (h - 1f) / (nh - 1f) : 0f;
        for (int y = 0; y < nh; y++)
            for (int x = 0; x < nw; x++)
            {
                float fx = x * rx, fy = y * ry;
                int x0 = (int)fx, y0 = (int)fy, x1 = Mathf.Min(x0 + 1, w - 1), y1 = Mathf.Min(y0 + 1, h - 1);
                float tx = fx - x0, ty = fy - y0;
                dst[y * nw + x] = Color.Lerp(Color.Lerp(src[y0 * w + x0], src[y0 * w + x1], tx), Color.Lerp(src[y1 * w + x0], src[y1 * w + x1], tx), ty);
            }
        tex.Resize(nw, nh);
        tex.SetPixels(dst);
        tex.Apply();
    }
}
