/*
 * Keeps the first instance alive across scene loads and immediately destroys each later one.
 */
using UnityEngine;

public class Guardian : MonoBehaviour
{
    public static bool spawned = false;

    void Awake()
    {
        if(!spawned)
        {
            spawned = true;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
}
