/*
 * On Start, removes every PlayerPrefs key, including language and cheat settings.
 */
using UnityEngine;

public class DeletePlayerPrefs : MonoBehaviour
{
    void Start()
    {
        PlayerPrefs.DeleteAll();
    }
}
