// Stand-in for Gamelogic.Extensions' Singleton<T>: `Instance` is the scene's T, found lazily and kept while it lives.
using UnityEngine;

namespace Gamelogic.Extensions
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T cached;

        public static T Instance
        {
            get
            {
                if (cached == null) cached = FindObjectOfType<T>();
                return cached;
            }
        }
    }
}
