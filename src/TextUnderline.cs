/*
 * Resizes the bar every frame from the label's preferred width, keeping the height and the label
 * color captured once at Start.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class TextUnderline : MonoBehaviour
{
    private RectTransform myRT;
    private float height;
    private Image myImage;
 
    public Text text;
    public RectTransform parentRT;
    public float multiplier = 1f;
 
 
 
    void Awake()
    {
        myRT = GetComponent<RectTransform>();
        myImage = GetComponent<Image>();
    }
 
 
 
    void Start()
    {
        height = myRT.sizeDelta.y;
        myImage.color = text.color;
    }
 
 
    void Update()
    {
        // For example, a preferred width of 120 with a multiplier of 1.5 and a parent width of 150
        // gives 150.
        float width = Mathf.Clamp(text.preferredWidth * multiplier, 0, parentRT.sizeDelta.x);
        myRT.sizeDelta = new Vector2(width, height);
    }
}
