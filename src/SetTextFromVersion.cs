/*
 * On Start, sets the assigned Text to the localized "Version" label, a space and
 * Application.version; nothing happens when field is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;
using Gamelogic.Extensions;
using Localization;

public class SetTextFromVersion : MonoBehaviour
{
    public Text field;

    // Use this for initialization
    void Start()
    {
        if (field != null)
        {
            string versionText = LocalizationManager.Instance.GetLocalizedString("Version", false);
            // The label is part of the format string, so braces in it are read as format items.
            field.text = string.Format(versionText + " {0}", Application.version);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
