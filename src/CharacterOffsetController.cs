/*
 * Sets the character's uniform scale and its Movement component's translation offset and scale
 * each time the object is enabled. The values come from the layout saved in PlayerPrefs under
 * "deviceLayout", which falls back to "standard". Awake caches Movement, and Unity runs Awake
 * before OnEnable on the same object.
 */
using UnityEngine;
using DG.Tweening;

public class CharacterOffsetController : MonoBehaviour
{
    public float standardScale = 1.5f;
    public float tabletScale = 2.5f;

    [Header("Standard Offsets")]
    public Vector3 standardOfsset;
    public Vector3 standardTranslationScale;

    [Space(5)]
    [Header("Tablet Offsets")]
    public Vector3 tabletOffset;
    public Vector3 tabletTranslationScale;

    Movement characterMovement;

    // Use this for initialization
    void Awake()
    {
        characterMovement = GetComponent<Movement>();
    }

    // Update is called once per frame
    void Update ()
    {
	
	}

    void OnEnable()
    {
        string platform = PlayerPrefs.GetString("deviceLayout", "standard");

        // Any saved value other than "standard" or "tablet" matches no case, so the offset and
        // both scales keep their current values.
        switch (platform)
        {
            case "standard":
                characterMovement.TranslationOffset = standardOfsset;
                // The same factor goes on every axis, e.g. 1.5 gives (1.5, 1.5, 1.5).
                transform.localScale = new Vector3(standardScale, standardScale, standardScale);
                characterMovement.TranslationScale = standardTranslationScale;
                break;

            case "tablet":
                characterMovement.TranslationOffset = tabletOffset;
                transform.localScale = new Vector3(tabletScale, tabletScale, tabletScale);
                characterMovement.TranslationScale = tabletTranslationScale;
                break;
        }
    }
}
