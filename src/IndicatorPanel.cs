/*
 * Shows a radar arrow for one enemy while that enemy is off screen. The arrow flashes while the
 * enemy telegraphs or attacks. Initialize must set trackedEnemy before Start subscribes to its
 * state. Each LateUpdate places the panel on a rectangle of edgeDistance times half the screen, in
 * the enemy's direction from the centre, and turns it to face that way. When the enemy is deleted,
 * the panel leaves RadarManager's list and destroys itself.
 */
using UnityEngine;

public class IndicatorPanel : MonoBehaviour 
{
	public Enemy trackedEnemy;
	public CanvasGroup canvasGroup;
	public Animator anim;

	public RectTransform displayPanel;

	public bool indicatorOnScreen;
	public bool flashing;

	public float edgeDistance = 0.8f;

	void Start()
	{
		trackedEnemy.state.OnChanged += SetAnimator;
	}

	void SetAnimator(Enemy.State state)
	{
		anim.SetBool("Flashing", state == Enemy.State.Telegraph || state == Enemy.State.Attack);
		if(state == Enemy.State.Telegraph || state == Enemy.State.Attack)
		{
			if(!flashing)
			{
				flashing = true;
			}
		}else{
			if(flashing)
			{
				flashing = false;
			}
		}
	}

	void LateUpdate()
	{
		 PositionPanel();
	}


	/// <summary>
	/// For initializing a radar indicator. Called from the Enemy spawner after instantiating the indicator prefab.
	/// </summary>
	/// <param name="trackedEnemy"></param>
	public void Initialize(Enemy trackedEnemy)
	{
		this.trackedEnemy = trackedEnemy;
		trackedEnemy.OnDelete += Delete;
	}
	

	void PositionPanel()
	{
		
		Vector3 screenPosition = Camera.main.WorldToScreenPoint(trackedEnemy.transform.position);
		if(screenPosition.z > 0f &&         // Is the object in front of the camera
			screenPosition.x > 0f
		   && screenPosition.x < Screen.width // Is the object within the screen
		   && screenPosition.y > 0f  
		   && screenPosition.y < Screen.height)
		{
			indicatorOnScreen = false;
			canvasGroup.Hide();
			return;
		}
		// A point behind the camera projects mirrored, so it is flipped through the screen centre
		// to point the right way.
		if(screenPosition.z < 0f) {
			screenPosition.x = Screen.width - screenPosition.x;
			screenPosition.y = Screen.height - screenPosition.y;
			indicatorOnScreen = true;
		}
		canvasGroup.Show();
		
		
		Vector3 screenCenter = new Vector3(Screen.width,Screen.height,0f) / 2f;
		
		screenPosition -=screenCenter;
		
		float angle = Mathf.Atan2(screenPosition.y, screenPosition.x);
		angle -= 90 * Mathf.Deg2Rad;
		
		// Local direction vectors
		float cos = Mathf.Cos(angle);
		float sin = -Mathf.Sin(angle);
		
		
		screenPosition = screenCenter + new Vector3(sin * 150,cos * 150,screenPosition.z);
		
		// m is the direction's slope. The point is first put on the top or bottom edge, then moved
		// to a side edge if it passes one. On a 1000 by 2000 screen with edgeDistance 0.8, the
		// bounds are 400 by 800. An enemy up and to the right at 45° gives cos = sin ≈ 0.707 and m
		// = 1. The top edge gives (800, 800), which is past 400, so the point becomes (400, 400),
		// still at 45°.
		float m = cos / sin; // Slope of the line
		
		Vector3 screenBounds = screenCenter * edgeDistance;
		
		// Up
		if(cos > 0) {
			screenPosition = new Vector3(screenBounds.y/m, screenBounds.y, screenPosition.z);
		}
		// Down
		else {
			screenPosition = new Vector3(-screenBounds.y/m, -screenBounds.y,screenPosition.z);
		}
		
		if(screenPosition.x > screenBounds.x)       // Are we going too far up ? 
			screenPosition = new Vector3(screenBounds.x,screenBounds.x*m, screenPosition.z); 
		else if(screenPosition.x < -screenBounds.x) // Are we going too far down?
			screenPosition = new Vector3(-screenBounds.x, -screenBounds.x*m, screenPosition.z);

		// z still holds the projected depth, so an enemy behind the camera is always shown on the
		// lower half.
		if(screenPosition.z < 0 && screenPosition.y > 0)
		{
			screenPosition.y *= -1;
		}
		
		
		// Remove the metric by which the other is is larger, to keep it within the bounds without changing the direction of the targeter

		screenPosition.x = Mathf.Clamp(screenPosition.x,-Screen.width * 0.5f, Screen.width * 0.5f);
		screenPosition.y = Mathf.Clamp(screenPosition.y,-Screen.height * 0.5f, Screen.height * 0.5f);
		transform.localPosition = screenPosition;

		angle = Mathf.Atan2(screenPosition.y, screenPosition.x);
		
		transform.localRotation = Quaternion.Euler(0,0,angle * Mathf.Rad2Deg);
	}
	
	void Delete()
	{	
		RadarManager.instance.indicatorPanels.Remove(this);
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Builds a screen rect from the rect's size times its world scale, with y flipped so it counts
	/// down from the top of the screen.
	/// </summary>
	public static Rect RectTransformToScreenSpace(RectTransform transform)
     {
         Vector2 size = Vector2.Scale(transform.rect.size, transform.lossyScale);
         float x = transform.position.x + transform.anchoredPosition.x;
         float y = Screen.height - transform.position.y - transform.anchoredPosition.y;
         return new Rect(x, y, size.x, size.y);
     }
}
