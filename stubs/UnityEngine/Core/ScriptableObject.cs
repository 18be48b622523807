// Stand-in for UnityEngine.ScriptableObject: data objects made by CreateInstance, with Awake/OnEnable.
using System;
using StandIn;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Serializer.FillNulls(so);
            Runtime.Wake(so);
            return so;
        }
    }
}
