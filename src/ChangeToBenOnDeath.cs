using UnityEngine;

using Eltanix.Gameplay;

/// <summary>
/// Changes the player back to Ben when their current alien dies.
/// </summary>
public class ChangeToBenOnDeath : MonoBehaviour
{

	private void Start()
	{
		Health health = GetComponent<Health>();
		health.Stat.OnValueChanged.AddListener(OnHealthChanged);
	}

	private void OnHealthChanged(float newH, float oldH)
	{
		if(Mathf.Approximately(0.0f, newH))
		{
			Omnitrix omnitrix = FindObjectOfType<Omnitrix>();
			omnitrix.ChangeToBen();
		}
	}

}
