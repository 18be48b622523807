/*
 * Fades in a child TextMesh while faint, randomly offset copies of it fade out around it, which
 * gives a jittery, ghosted entrance. Start creates the copies once. Update raises the main text's
 * alpha and lowers each copy's alpha every frame.
 */
using UnityEngine;

public class JitterTextBehavior : MonoBehaviour {
  // Declare Variables
  float textAlpha = 0f;
  TextMesh textMesh;
  TextMesh[] trail;
  int trailCount = 5;
  bool fadeIn = true;

  // Initialize Variables/Objects
	void Start () {
    textMesh = GetComponentInChildren<TextMesh>();
    // The main text starts fully transparent because textAlpha begins at 0, which lets Update fade
    // it in.
    textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, textAlpha);

    // Create a specified number of copies of the 'main' textmesh and position it randomly around the 'main' textmesh with a very short lifetime and low alpha
    trail = new TextMesh[trailCount];
    for (int i = 0; i < trailCount; i++) {
      // Each copy lands within 0.75 units of the main text on x and y, at the same depth.
      Vector3 randomPosition = new Vector3(Random.Range(textMesh.transform.position.x - 0.75f, textMesh.transform.position.x + 0.75f), Random.Range(textMesh.transform.position.y - 0.75f, textMesh.transform.position.y + 0.75f), textMesh.transform.position.z);
      trail[i] = Object.Instantiate(textMesh, randomPosition, textMesh.transform.rotation);
      // Parenting the copies to this object makes them move along with it.
      trail[i].transform.parent = transform;
      trail[i].color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, 1f * Random.Range (0.1f, 0.5f)); // Random alpha value between 0.1 and 0.5
    }

	}
	
  // Fade text in, jitter
	void Update () {
    // Fade in the 'main' textmesh text
    if (fadeIn && textAlpha < 1f) {
      // Starting from 0 at 0.75 per second, the text reaches full opacity after about 1.33 s. Once
      // it does, fadeIn becomes false and stays false, so the alpha stops rising.
      textAlpha += 0.75f * Time.deltaTime;
    } else {
      fadeIn = false;
    }
    textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, textAlpha);

    // Fade out each of the copies of the 'main' textmesh, which causes the new copies to spawn at a very low alpha and fade away.
    for (int i = 0; i < trailCount; i++) {
      float newAlpha = trail[i].color.a;
      // At 0.25 per second, a copy that starts at alpha 0.5 fades out in 2 s, and one that starts
      // at 0.1 fades out in 0.4 s.
      newAlpha -= 0.25f * Time.deltaTime;
      // Each copy takes the main text's RGB every frame, so only its alpha differs.
      trail[i].color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, newAlpha);
    } 
	}

}
