/*
 * Fills the sibling Text with build information at Start. The information comes from a JSON text
 * asset named version in Resources, parsed into AndroidBuildInfo. If the asset is absent, the text
 * is left unchanged.
 */
using Eltanix.Android;
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.UI
{
    [RequireComponent(typeof(Text))]
    public class SetTextWithVersionNumber : MonoBehaviour
    {
        private Text m_text;

        private void Awake()
        {
            m_text = GetComponent<Text>();
        }

        private void Start()
        {
            TextAsset jsonFile = Resources.Load("version") as TextAsset;
            if (jsonFile)
            {
                AndroidBuildInfo info = JsonUtility.FromJson<AndroidBuildInfo>(jsonFile.text);
                m_text.text = info.ToString();
            }
        }
    }
}
