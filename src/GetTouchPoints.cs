using UnityEngine;
using UnityEngine.UI;

public class GetTouchPoints : MonoBehaviour
{
    public Text debugText;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        int touches = 0;

        foreach(Touch touch in Input.touches)
        {
            if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
                touches++;
            }
        }

        debugText.text = "Touches: " + touches.ToString();

    }
}
