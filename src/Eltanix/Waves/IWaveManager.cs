/*
 * Wave manager contract whose StartFirstWave returns an IEnumerator, the type StartCoroutine runs.
 */
using System.Collections;

namespace Eltanix.Waves
{
    public interface IWaveManager
    {
        IEnumerator StartFirstWave();
    }
}
