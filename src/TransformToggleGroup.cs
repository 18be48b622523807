/*
 * Activates one transform of a group and deactivates the rest, optionally picking one at random on
 * start.
 */
using UnityEngine;

public class TransformToggleGroup : MonoBehaviour {
	public Transform[] transforms;
	public bool randomizeOnStart;

	void Start () {
		if (randomizeOnStart) {
			ToggleOn (Random.Range (0, transforms.Length));
		}
	}

	public void ToggleOn (int index) {
		// An empty array or an out-of-range index leaves every object as it is.
		if (transforms.Length == 0 || index < 0 || transforms.Length < index + 1) {
			return;
		}

		for (int i = 0; i < transforms.Length; i++) {
			transforms[i].gameObject.SetActive(i == index);
		}
	}
}
