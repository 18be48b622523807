/*
 * Spins a UI element around Z forever. Each loop rotates 180 degrees times direction over speed
 * seconds, and incremental loops keep adding, so -1 reverses the spin and 0 holds it still.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins;

public class SpinSimple : MonoBehaviour
{
	RectTransform myRT;
	public bool useLinearEase;
	public float speed = 1;
	[Range(-1,1)]
	public int direction = 1;

	void Start ()
	{
		myRT = GetComponent<RectTransform>();

		if(useLinearEase)
		{
		myRT.DOLocalRotate(new Vector3(0,0,90*direction*2),speed,RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1,LoopType.Incremental);
		}
		else
		{
			myRT.DOLocalRotate(new Vector3(0,0,90*direction*2),speed,RotateMode.Fast).SetLoops(-1,LoopType.Incremental);
		}
	}

	void Update ()
	{
	}
}
