/*
 * Records whether the pointer is currently over this object; clicking does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CubeInteraction : MonoBehaviour
{
	bool gazedAt;
	
	void Start ()
	{
	}

	void Update ()
	{
	}

	public void PointerEnter()
	{
		gazedAt = true;
	}

	public void PointerExit()
	{
		gazedAt = false;
	}

	public void PointerClick()
	{
	}
}
