/*
 * Aims this object with the phone's gyroscope. Enabling makes a new parent rotated 90° about x.
 * LateUpdate writes the attitude into local rotation, with z and w negated, below that parent.
 */
using UnityEngine;

public class GyroLook : MonoBehaviour
{
	private Quaternion origin = Quaternion.identity;
    public Quaternion lastGyroReading;
	
	public void SetEnabled(bool value)
	{
		Input.gyro.enabled = value;
		if(value)
		{
			GameObject camParent = new GameObject("CamParent");
			camParent.transform.position = transform.position;
			transform.parent = camParent.transform;
			camParent.transform.Rotate(Vector3.right, 90f);
		}
		this.enabled = value;
	}

	void LateUpdate()
	{
        // While touch fallback is on, the rotation is left for other input.
        if(TouchInputManager.useFallback)
            return;

            Quaternion value = new Quaternion(Input.gyro.attitude.x,Input.gyro.attitude.y,-Input.gyro.attitude.z,-Input.gyro.attitude.w);
            transform.localRotation = value;
            lastGyroReading = value;
	}
}
