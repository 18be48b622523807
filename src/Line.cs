/*
 * Stores two endpoint vectors only; it defines no behaviour.
 */
using UnityEngine;

public class Line : MonoBehaviour
{
	public Vector3 p0, p1;
}
