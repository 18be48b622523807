/*
 * Scrolls a texture effect while blend shape 1 of rend is above threshold and hides it otherwise.
 * Update calls Activate or Deactivate every frame, and PlayEffect scrolls the main and bump
 * texture offsets until duration runs out. Reset then zeroes the offsets and hides the renderer.
 */
using UnityEngine;
using System.Collections;

public class FourArmsSonicFxManager : MonoBehaviour 
{
	[SerializeField]
	Material _target;
    [SerializeField]
    float _SpeedX = 0.3f;
    [SerializeField]
    float _SpeedY;

    public Renderer _renderer;
	
	public float timer;
	public float duration = 3f;
	public SkinnedMeshRenderer rend;

	public bool isPlaying;

	public float threshold = 120;

	private void Start()
	{
		_renderer.gameObject.SetActive(false);
	}
	private void Update()
	{
		if(rend != null)
		{
			if(rend.GetBlendShapeWeight(1) > threshold)
			{
				// This runs every frame while the weight stays high, so PlayEffect restarts each
				// frame and timer starts again from zero.
				Activate();
			}
			else
			{
				Deactivate();
			}
		}
	}

	System.Collections.IEnumerator currentSequence = null;

	public void Activate()
	{
		if(currentSequence != null)
		{
			StopCoroutine(currentSequence);
		}
		currentSequence = PlayEffect();
		StartCoroutine(currentSequence);
	}
	public void Deactivate()
	{
		// Reset runs only when a sequence was started, so a hidden effect is not touched each
		// frame.
		if(currentSequence != null)
		{
			StopCoroutine(currentSequence);
			currentSequence	= null;
			Reset();
		}
	}

	IEnumerator PlayEffect()
	{
		_renderer.gameObject.SetActive(true);
		timer = 0;

		while( timer < duration)
		{
			timer += Time.deltaTime;
			float offsetx = Time.deltaTime * _SpeedX;
			float offsety = Time.deltaTime * _SpeedY;
			_renderer.material.mainTextureOffset += new Vector2(offsetx,offsety);
			// The bump map is set one step ahead of the main offset it has just moved.
			_renderer.material.SetTextureOffset("_BumpMap", _renderer.material.mainTextureOffset + new Vector2(offsetx, offsety));
			yield return new WaitForEndOfFrame();
		}
		Reset();
	}

	void Reset()
	{
		_renderer.material.mainTextureOffset = new Vector2(0, 0);
		_renderer.material.SetTextureOffset("_BumpMap", new Vector2(0, 0));

		_renderer.gameObject.SetActive(false);
	}

}
