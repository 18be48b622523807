// Stand-in for UnityEngine's AndroidJavaClass, AndroidJavaObject and AndroidJNI: no Android here, calls return defaults
// (a static int field answers from StandInStaticIntFields, keyed "java/class/Name.FIELD", which a test may fill).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }
        public T Call<T>(string methodName, params object[] args) => default;
        public void CallStatic(string methodName, params object[] args) { }
        public T GetStatic<T>(string fieldName) => default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }

    public static class AndroidJNI
    {
        public static readonly Dictionary<string, int> StandInStaticIntFields = new Dictionary<string, int>();
        static readonly List<string> names = new List<string> { "" };

        static IntPtr Handle(string name) { int i = names.IndexOf(name); if (i < 0) { names.Add(name); i = names.Count - 1; } return new IntPtr(i); }
        public static IntPtr FindClass(string name) => Handle(name);
        public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) => Handle(names[(int)clazz] + "." + name);
        public static int GetStaticIntField(IntPtr clazz, IntPtr fieldID) => StandInStaticIntFields.TryGetValue(names[(int)fieldID], out int v) ? v : 0;
    }
}
