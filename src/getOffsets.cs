/*
 * Debug panel that finds a Movement object every frame and shows its TranslationOffset and x scale
 * in two Text fields. Its button handlers nudge one offset axis by 0.01 or scale the object
 * uniformly by 0.1.
 */
using UnityEngine;


using UnityEngine.UI;
public class getOffsets : MonoBehaviour
{


    private Movement movement;

    public Text transformDebugText;
    public Text scaleDebugText;

    void Start()
    {
        
    }

    void Update()
    {
        // The search runs every frame, so a Movement created later is picked up. The button
        // handlers use the last instance found and need one to exist.
        movement = FindObjectOfType<Movement>();
        if(movement != null)
        {
            transformDebugText.text = movement.TranslationOffset.x.ToString()+", "+movement.TranslationOffset.y.ToString() + ", " + movement.TranslationOffset.z.ToString();
            scaleDebugText.text = movement.gameObject.transform.localScale.x.ToString();
        }

      

        

    }


    public void OnYUpButton()
    {
        movement.TranslationOffset.y += 0.01f;
    }
    public void OnXUpButton()
    {
        movement.TranslationOffset.x += 0.01f;
    }
    public void OnYDownButton()
    {
        movement.TranslationOffset.y -= 0.01f;
    }
    public void OnXDownButton()
    {
        movement.TranslationOffset.x -= 0.01f;
    }
    public void OnZUpButton()
    {
        movement.TranslationOffset.z += 0.01f;
    }
    public void OnZDownButton()
    {
        movement.TranslationOffset.z -= 0.01f;
    }
    public void OnScaleUpButton()
    {
        // Reads only the x scale and applies it to all three axes, e.g. (1.2, 1, 1) becomes (1.3,
        // 1.3, 1.3). Repeated scale-down can reach zero or negative values.
        float scaleVal = movement.gameObject.transform.localScale.x + 0.1f;
        movement.gameObject.transform.localScale = new Vector3(scaleVal, scaleVal, scaleVal);
    }
    public void OnScaleDownButton()
    {
        float scaleVal = movement.gameObject.transform.localScale.x - 0.1f;
        movement.gameObject.transform.localScale = new Vector3(scaleVal, scaleVal, scaleVal);
    }
}
