/*
 * On devices reporting under 512 MB of system memory, switches once to quality level index 0.
 */
using UnityEngine;

namespace Eltanix.Utils
{
    public class SetQualityLevelLow : MonoBehaviour
    {
        void Start()
        {
            if (SystemInfo.systemMemorySize < 512)
            {
                QualitySettings.SetQualityLevel(0);
            }
        }
    }
}
