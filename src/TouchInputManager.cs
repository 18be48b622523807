/*
 * Turns touches into item use and aiming while the game is in Play and not paused. In gyro mode
 * cameraGyroLook aims, and a press not over UI activates the player's item while a release lets it
 * go. In fallback mode, set from a saved preference or SetFallbackEnabled, touches still activate
 * and release the item, and one tracked moving touch drags moveTarget's rotation. FallbackSimple
 * runs before HandleDragInput each frame so the drag uses this frame's touch. The drag state is
 * fingerId 99 for "none", plus dragOrigin and the angles saved at drag start in xAngTemp and
 * yAngTemp.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using PKit;

public class TouchInputManager : Singleton<TouchInputManager>
{
	public static bool useFallback = false;

	float xAngle;
	float yAngle;

	float xAngTemp;
	float yAngTemp;

    GameObject playRot;

    Vector3 dragOrigin;
    Vector3 dragPosition;

    public Touch currentDragTouch;

	public Transform moveTarget;
	public GyroLook cameraGyroLook;

    float dragMovementScalar = 1.5f;
    /// <summary>
    /// A drag must move more than this many pixels from its origin before it rotates anything.
    /// </summary>
    float dragBeginThreshold = 25f;

    void Start()
	{
		Initialize();
	}

	void Initialize()
	{
		if (moveTarget == null)
			moveTarget = Camera.main.transform;

		dragOrigin = new Vector3(0, 0, 0);
		dragPosition = new Vector3(0, 0, 0);

		xAngle = 0.0f;
		yAngle = 0.0f;

		useFallback = PlayerPrefsX.GetBool("useDeviceFallbacks");

		// Both angles are zero here, so the fallback camera starts level, facing world +Z.
		if (useFallback)
		{
			moveTarget.rotation = Quaternion.Euler(yAngle, xAngle, 0.0f);
		}
		cameraGyroLook.SetEnabled(!useFallback);

		currentDragTouch.fingerId = 99; //Set to fingerId that will not naturally occur
		currentDragTouch.phase = TouchPhase.Canceled; //Initialize with canceled touch
	}

	void Update()
	{
		// All input is ignored while paused or outside Play.
		if (GameController.paused || GameController.state.value != GameController.State.Play)
			return;

		if (useFallback)
			HandleFallbackInput();
		else
			HandleTouchInput();
	}

    public static void SetFallbackEnabled(bool value)
    {
        useFallback = value;
        // Outside Play only the flag changes; the gyro component is left as it is.
        if (GameController.state.value == GameController.State.Play)
        {
            instance.cameraGyroLook.enabled = value;
			// Releases a held item so switching modes mid-press does not leave it active.
			if (Player.instance.pointerDown)
			{
				Player.instance.pointerDown = false;
				Player.instance.ReleaseItem();
			}
            instance.cameraGyroLook.SetEnabled(!useFallback);
        }
    }

	void HandleTouchInput()
	{
		// Releases over UI are skipped too, so pointerDown stays set until a release elsewhere.
		if (EventSystem.current.IsPointerOverGameObject()) return;
		if (Player.instance.state.value == Player.State.Special) return;
		// Only the mouse or the first touch counts. The pointerDown guard activates once per
		// press.
		if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
		{
			if (!Player.instance.pointerDown)
			{
				Player.instance.pointerDown = true;
				Player.instance.ActivateItem();
			}
		}
		else if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
		{
			if (Player.instance.pointerDown)
			{
				Player.instance.pointerDown = false;
				Player.instance.ReleaseItem();
			}
		}
	}

	void HandleFallbackInput()
	{
        FallbackSimple();
        HandleDragInput();
	}

    void FallbackSimple()
    {
        // Any touch can activate the item, and any ending touch releases it, so lifting either of
        // two fingers lets go.
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    if (!Player.instance.pointerDown)
                    {
                        Player.instance.ActivateItem();
                        Player.instance.pointerDown = true;
                        Debug.Log("Touch began || " + Time.time);
                    }
                    break;
                case TouchPhase.Moved:
                    if (currentDragTouch.fingerId == touch.fingerId)
                    {
                        currentDragTouch = touch;
                    }
                    else if (currentDragTouch.fingerId == 99 || Vector3.Distance(dragOrigin, dragPosition) < dragBeginThreshold)
                    {
                        currentDragTouch = touch;
                        Debug.Log("New move touch assigned: " + touch.fingerId + " || " + Time.time);
                        dragOrigin = touch.position;
                        xAngTemp = xAngle;
                        yAngTemp = yAngle;
                    }
                    break;
                case TouchPhase.Stationary:
                    //No action
                    break;
                case TouchPhase.Ended:
                    Debug.Log("Touch ended || " + Time.time);
                    if (Player.instance.pointerDown)
                    {
                        Player.instance.ReleaseItem();
                        Player.instance.pointerDown = false;
                    }
                    if (currentDragTouch.fingerId == touch.fingerId)
                    {
                        Debug.Log("Move touch ended: " + touch.fingerId + " || " + Time.time);
                        currentDragTouch.fingerId = 99;
                        currentDragTouch.phase = TouchPhase.Canceled;
                    }
                    break;
                case TouchPhase.Canceled:
                    //No action
                    break;
                default:
                    break;
            }
        }
    }

    void HandleDragInput()
    {
		Debug.Log("Handling move touch with ID: " + currentDragTouch.fingerId + " || " + Time.time);
        if (currentDragTouch.fingerId == 99) return;
        if (currentDragTouch.phase != TouchPhase.Moved) return; //Only handle active move touch

        dragPosition = currentDragTouch.position;

        if (Vector3.Distance(dragOrigin, dragPosition) < dragBeginThreshold) return; //Check threshold

        // A drag over the full screen height changes pitch by 90 degrees; dragging up lowers
        // yAngle. With a 1000 px screen, 500 px up gives yAngTemp − 45.
        yAngle = yAngTemp - (dragPosition.y - dragOrigin.y) * 90.0f / Screen.height;
        // Keeps the pitch within 0..360.
        if (yAngle < 0.0f) yAngle += 360.0f;
        if (yAngle > 360.0f) yAngle -= 360.0f;
        // Between 90 and 270 the view has pitched past vertical and is upside down, so the
        // horizontal drag direction is flipped.
        if (yAngle > 90.0f && yAngle < 270.0f)
        {
            // The full screen width turns yaw by 1.5 × 180 = 270 degrees; 200 px on a 1000 px
            // screen gives 54 degrees.
            xAngle = xAngTemp - (dragPosition.x - dragOrigin.x) * dragMovementScalar * 180.0f / Screen.width;
        }
        else
        {
            xAngle = xAngTemp + (dragPosition.x - dragOrigin.x) * dragMovementScalar * 180.0f / Screen.width;
        }

        if (xAngle < 0.0f) xAngle += 360.0f;
        if (xAngle > 360.0f) xAngle -= 360.0f;

        // Roll is kept at zero.
        moveTarget.rotation = Quaternion.Euler(yAngle, xAngle, 0.0f);
    }
}
