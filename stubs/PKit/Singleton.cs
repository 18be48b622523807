// Stand-in for PKit's Singleton<T>: `instance` finds the scene's T lazily; null when there is none or it was destroyed.
using UnityEngine;

namespace PKit
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T cached;

        public static T instance
        {
            get
            {
                if (cached == null) cached = FindObjectOfType<T>();
                return cached;
            }
        }
    }
}
