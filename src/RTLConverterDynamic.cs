/*
 * Convert only stores the text and marks it dirty; the next OnGUI call word-wraps it through RTL
 * at the label's preferred width, with European number formatting, and writes it to the Text.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using RTLService;
 
public class RTLConverterDynamic : MonoBehaviour 
{
    private Text text;
    private bool isDirty;
    public string textBufffer;
 
 
    void Awake()
    {
        text = GetComponent<Text>();
    }
 
 
    void Start()
    {
 
    }
 
 
    void Update()
    {
 
    }
 
 
    public void Convert(string text)
    {
        textBufffer = text;
        isDirty     = true;
    }
 
 
 
    void OnGUI()
    {
        if(isDirty)
            DoConversion();
    }
 
 
 
    void DoConversion()
    {
        // This runs only from OnGUI, because GUI.skin can be read only there.
        text.text = RTL.ConvertWordWrap(
            textBufffer,
            text.preferredWidth, 
            GUI.skin.customStyles[0],
            RTL.NumberFormat.European,
            false);
 
        isDirty = false;
    }
}
