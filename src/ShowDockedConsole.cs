/*
 * Makes the SRDebug docked console visible whenever this component is enabled.
 */
using UnityEngine;

public class ShowDockedConsole : MonoBehaviour
{
    void OnEnable()
    {
        SRDebug.Instance.DockConsole.IsVisible = true;
    }
}
