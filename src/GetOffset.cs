using UnityEngine;

public class GetOffset : MonoBehaviour
{
    public GameObject head;

    void Start()
    {
        Debug.LogFormat("Distance to head: {0}", (transform.position - head.transform.position).ToString("F10"));
    }

    // Update is called once per frame
    void Update () {
	
	}
}
