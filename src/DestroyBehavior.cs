using UnityEngine;

// Destroys its GameObject once it has been enabled for lifetime seconds.
public class DestroyBehavior : MonoBehaviour
{
	public float lifetime = 3f;

	private float elapsed;

	void OnEnable()
	{
		elapsed = 0f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= lifetime)
		{
			Destroy(gameObject);
		}
	}
}
