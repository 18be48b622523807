/*
 * Update adds each frame's time to a timer. Once the timer reaches interval, it calls
 * ResetImageColor, which advances the index, zeroes the timer and applies the next color.
 */
using UnityEngine;
using UnityEngine.UI;

// While enabled, steps the Image through colors every interval seconds.
[RequireComponent(typeof(Image))]
public class FlickerBehaviorUI : MonoBehaviour
{
	public Color[] colors = { Color.white, Color.red };
	public float interval = 0.25f;

	private Image image;
	private int currentIndex;
	private float timer;

	void Update()
	{
		timer += Time.deltaTime;
		if (timer >= interval)
		{
			// The modulo wraps the index, so with two colors index 1 goes back to 0.
			ResetImageColor((currentIndex + 1) % colors.Length);
		}
	}

	public void ResetImageColor(int index)
	{
		// The Image is fetched lazily, so an outside call made before the first Update still finds
		// it.
		if (image == null) image = GetComponent<Image>();
		currentIndex = index;
		timer = 0f;
		image.color = colors[index];
	}
}
