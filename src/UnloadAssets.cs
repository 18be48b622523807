/*
 * Pressing R frees loaded assets that nothing references any more, then logs a marker.
 */
using UnityEngine;
using UnityEngine.UI;
using SRF;
using DG.Tweening;

public class UnloadAssets : MonoBehaviour
{
	void Start ()
	{
	}

	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.R))
		{
			Resources.UnloadUnusedAssets();
            Debug.LogFormat(">>>>.<<<<");
        }
	}
}
