/*
 * Measures the frame rate over a fixed run of short windows after Trigger is called, and reports
 * the rate from the last window through OnFpsReady.
 */
using SRDebugger.Services;
using SRF;
using UnityEngine;
using Newtonsoft.Json.Linq;

namespace Renneren.DeviceInfo
{
    public class GetFPS: MonoBehaviour
    {
        public int desiredSamples = 30;

        public delegate void FloatDelegate(float value);
        public event FloatDelegate OnFpsReady;

        private int totalSamples;

        private int frameCount;
        private float dt;
        private float fps;
        private float updateRate = 4f; // 4 updates per sec.
        private bool getFps;

        public void Trigger()
        {
            totalSamples = 0;
            frameCount = 0;
            getFps = true;
            dt = 0.0f;
            fps = 0.0f;
        }

        void Update()
        {
            if (getFps)
            {

                frameCount++;
                dt += Time.deltaTime;
                // Each window lasts 1/updateRate, which is 0.25 s. At 60 fps, the 16th frame
                // pushes dt to about 0.267, giving 16/0.267 = 60 fps. Then 0.25 s is subtracted,
                // so the leftover time carries into the next window.
                if (dt > 1.0/updateRate)
                {
                    fps = frameCount/dt;
                    frameCount = 0;
                    dt -= 1.0f/updateRate;
                    totalSamples++;
                }

                // With 30 samples of 0.25 s each, the result arrives after about 7.5 s. Only the
                // last window's value is reported, not an average of all windows.
                if (totalSamples == desiredSamples)
                {
                    getFps = false;
                    if (OnFpsReady != null)
                        OnFpsReady(fps);
                }
            }


        }
    }
}
