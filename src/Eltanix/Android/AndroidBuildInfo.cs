using UnityEngine;

namespace Eltanix.Android
{
    [System.Serializable]
    public class AndroidBuildInfo
    {
        [SerializeField]
        private string m_bundleVersion;

        [SerializeField]
        private int m_bundleVersionCode;

        public override string ToString()
        {
            return string.Format("v.{0}.{1}", m_bundleVersion, m_bundleVersionCode);
        }
    }
}
