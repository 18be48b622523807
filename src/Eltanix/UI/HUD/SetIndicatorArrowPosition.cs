/*
 * Each frame pins this arrow to the screen border where the ray from the screen centre toward the
 * target's screen position leaves the screen, and turns the arrow along that ray.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI.HUD
{
    public class SetIndicatorArrowPosition : MonoBehaviour
    {
        public GameObject Target { get; set; }

        void Update()
        {
            if (Target)
            {
                Vector3 center = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);

                Vector3 screenPos = Camera.main.WorldToScreenPoint(Target.transform.position);
                float theta = Mathf.Atan2(screenPos.y - center.y, screenPos.x - center.x) * Mathf.Rad2Deg;
                // phi is the angle from the centre to the top-right corner; e.g. at 1920x1080 it
                // is atan2(540, 960), about 29.4 degrees.
                float phi = Mathf.Atan2(Screen.height - center.y, Screen.width - center.x) * Mathf.Rad2Deg;
                // Atan2 returns -180..180, and shifting into 0..360 lets the sector tests below
                // run in one direction.
                if (theta < 0) theta += 360;

                int edge;

                // Edges are 0 right, 1 top, 2 left, 3 bottom; at 1920x1080 a theta of 100 lies
                // between 29.4 and 150.6, so edge 1.
                if (theta < phi) edge = 0;
                else if (theta < 180 - phi) edge = 1;
                else if (theta < 180 + phi) edge = 2;
                else if (theta < 360 - phi) edge = 3;
                else edge = 0;

                transform.position = Intersect(edge, center, screenPos);
                transform.eulerAngles = new Vector3(0, 0, theta);
            }
        }

        /// <summary>
        /// Solves the line through p1 and p2 together with the chosen border line, both written as
        /// A x + B y = C, by Cramer's rule.
        /// </summary>
        Vector3 Intersect(int edge, Vector3 p1, Vector3 p2)
        {
            // Per edge: -H x = -W H gives x = W, -W y = -W H gives y = H, H x = 0 gives x = 0, W y
            // = 0 gives y = 0.
            float[] A = { -Screen.height, 0, Screen.height, 0 };
            float[] B = { 0, -Screen.width, 0, Screen.width };
            float[] C = { -Screen.width * Screen.height, -Screen.width * Screen.height, 0, 0 };

            float A1 = p2.y - p1.y;
            float B1 = p1.x - p2.x;
            float C1 = A1 * p1.x + B1 * p1.y;

            float D = A[edge] * B1 - A1 * B[edge];

            float x = (B1 * C[edge] - B[edge] * C1) / D;
            float y = (A[edge] * C1 - A1 * C[edge]) / D;

            return new Vector3(x, y);
        }
    } 
}
