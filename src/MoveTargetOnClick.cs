/*
 * When this object is clicked, or on Awake if setTargetOnAwake is set, moves target to this
 * object's position plus offset, but only if character is unlocked in DataCore.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MoveTargetOnClick : MonoBehaviour, IPointerClickHandler
{
	public Transform target;
	public Vector3 offset;
	public Player.Character character;
	public bool setTargetOnAwake = false;
	void Awake()
	{
		if(setTargetOnAwake)
		{
			SetTargetPosition();
		}
	}

	public void SetTargetPosition()
	{
		if(DataCore.IsCharacterUnlocked((int)character))
		{
			target.position = transform.position + offset;
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		SetTargetPosition();
	}
}
