/*
 * The base asset for wave setups. Initialize adds and configures a matching manager on the owner.
 */
using UnityEngine;

namespace Eltanix.Waves
{
    public abstract class WaveCollection : ScriptableObject
    {
        public abstract IWaveManager Initialize(GameObject owner);
    }
}
