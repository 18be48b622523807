/*
 * A coroutine wait that lasts a given number of frames.
 */
using UnityEngine;

namespace Eltanix.Utils
{
    public class WaitForFrames : CustomYieldInstruction
    {
        private int m_frames;
        
        public WaitForFrames(int frames)
        {
            m_frames = frames;
        }

        #region CustomYieldInstruction Overrides
        public override bool keepWaiting
        { 
            get
            { 
                // This uses post-decrement. With 2 frames the checks see 2, 1 and 0, so it waits
                // for two checks.
                return m_frames-- > 0;
            }
        }
        #endregion
    }
}
