/*
 * Tints a UI Text while a button is held. Start applies the default color, and the public
 * OnPointerDown and OnPointerUp switch between the hit and default colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonCopyController : MonoBehaviour
{

    public Text copyText;
    /// <summary>
    /// Channels are written as 0–255 values divided by 255f because Color uses the 0–1 range, and
    /// alpha defaults to 1. Values set in the Inspector replace these defaults.
    /// </summary>
    public Color defaultColor = new Color(143 / 255f, 219 / 255f, 42 / 255f);
    public Color hitColor = new Color(169 / 255f, 171 / 255f, 172 / 255f);
    // Use this for initialization
    void Start()
    {
        copyText.color = defaultColor;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerDown()
    {
        copyText.color = hitColor;
    }

    public void OnPointerUp()
    {
        copyText.color = defaultColor;
    }
}
