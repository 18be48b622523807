using UnityEngine;

public class FallbackText : MonoBehaviour
{
    private void Awake()
    {
        if (PlayerPrefsX.GetBool("useDeviceFallbacks", false))
        {
            GetComponent<Localization.LocalizedText>().key = "Drag To Locate Enemies";
        }
    }
    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
