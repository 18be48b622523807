/*
 * Casts a ray 20 units forward from the main camera on the target layers. The cursor sits on the
 * hit point, turned to the surface normal, or floats 4 units ahead when nothing is hit.
 */
using UnityEngine;

public class Holocursor : MonoBehaviour
{

    public LayerMask targetLayer;

    void Update()
    {
        RaycastHit lookHit;
		Vector3 camPos = Camera.main.transform.position;
		Vector3 camFor = Camera.main.transform.forward;
		if (Physics.Raycast(camPos, camFor, out lookHit, 20f, targetLayer))
		{
			if(lookHit.collider && lookHit.collider.gameObject)
			{
				transform.position = lookHit.point;
				transform.rotation = Quaternion.FromToRotation(Vector3.up, lookHit.normal);
			}
		}else{
			transform.position = camPos + camFor * 4f;
		}
    }
}
