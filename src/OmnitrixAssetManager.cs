/*
 * Keeps four UI objects mutually exclusive. Awake gathers them into one list and hides them, and
 * each public Set method hides the whole list before turning on only the objects for its mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class OmnitrixAssetManager : MonoBehaviour {

    public GameObject instructionCopy;
    public GameObject unlockedInstructionCopy;
    public GameObject brandingCopy;
    public GameObject brandingOverlay;

    List<GameObject> assets;
	// Use this for initialization
	void Awake () {
        // The list keeps the objects the fields point to at Awake, so assigning a field later does
        // not change what DisableAll hides.
        assets = new List<GameObject>() { instructionCopy, unlockedInstructionCopy, brandingCopy, brandingOverlay };
        DisableAll();

    }

    // Update is called once per frame
    void Update () {
		
	}

    public void SetLocked(){
        DisableAll();
        instructionCopy.SetActive(true);
    }

    public void SetUnlocked(){
        DisableAll();
        unlockedInstructionCopy.SetActive(true);
    }

    public void SetBranding(){
        DisableAll();
        brandingCopy.SetActive(true);
        brandingOverlay.SetActive(true);
    }

    void DisableAll(){
        foreach(var asset in assets){
            asset.SetActive(false);
        }
    }
}
