/*
 * Forces the language menu's scroll view to a fixed height with an always-visible vertical
 * scrollbar.
 */
using Gamelogic.Extensions;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LanguageMenuHack : MonoBehaviour {
	RectTransform myRT; 
	ScrollRect myScrollRect;
	public float desiredHeight;

	void Awake(){
		myRT = GetComponent<RectTransform> ();
		myScrollRect = GetComponent<ScrollRect> ();
	}

	void Start () {
		myScrollRect.verticalScrollbarVisibility = ScrollRect.ScrollbarVisibility.Permanent;
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplied each frame, overriding other height changes while keeping the width.
		myRT.sizeDelta = new Vector2 (myRT.sizeDelta.x, desiredHeight);		
	}
}
