using UnityEngine;
using UnityEngine.EventSystems;


/// <summary>
/// Receives pointer clicks on this object through IPointerClickHandler. The event system calls
/// OnPointerClick whenever a click raycasts to it.
/// </summary>
public class OnRightClick : MonoBehaviour , IPointerClickHandler
{
    
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void Check()
    {
    }

    public void OnPointerClick(PointerEventData data)
    {
    }

}
