/*
 * Holds three version strings that Unity serializes; they are set once by the constructor and
 * exposed only through read-only getters.
 */
using UnityEngine;

namespace Eltanix.iOS
{
    [System.Serializable]
    public class iOSBuildInfo
    {
        [SerializeField]
        private string m_bundleVersion;

        [SerializeField]
        private string m_buildNumber;

        [SerializeField]
        private string m_buildResolution;

        public iOSBuildInfo(string bundleVersion, string buildNumber, string buildResolution)
        {
            m_bundleVersion = bundleVersion;
            m_buildNumber = buildNumber;
            m_buildResolution = buildResolution;
        }

        public string BundleVersion
        {
            get { return m_bundleVersion; }
        }

        public string BuildNumber
        {
            get { return m_buildNumber; }
        }

        public string BuildResolution
        {
            get { return m_buildResolution; }
        }

        /// <summary>
        /// Joins the parts with dots after a "v." prefix: ("1.4", "27", "r") gives "v.1.4.27.r"; a
        /// null part formats as an empty string.
        /// </summary>
        public override string ToString()
        {
            return string.Format("v.{0}.{1}.{2}", m_bundleVersion, m_buildNumber, m_buildResolution);
        }
    }
}
