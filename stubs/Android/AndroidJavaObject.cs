// Stand-in for Unity's Android bridge, AndroidJavaObject and AndroidJavaClass. The one Java class
// reached is com.unity3d.player.UnityPlayer. Its static currentActivity is the game's activity,
// and AndroidActivity carries out the calls made on it.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal const string UnityPlayer = "com.unity3d.player.UnityPlayer";
        internal readonly string className;

        internal AndroidJavaObject(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName)
        {
            if (className == UnityPlayer && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject(AndroidActivity.ClassName);
            throw new Exception("java.lang.NoSuchFieldError: no static field with name='" + fieldName + "' in class " + className);
        }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args, false); }
        public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args, true); }

        object Invoke(string methodName, object[] args, bool answers)
        {
            if (className != AndroidActivity.ClassName)
                throw new Exception("java.lang.NoSuchMethodError: no method with name='" + methodName + "' in class " + className);
            return AndroidActivity.Call(methodName, args ?? new object[0], answers);
        }

        /// <summary>Releases the Java reference; the stand-in holds none.</summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
            if (className != UnityPlayer) throw new Exception("java.lang.ClassNotFoundException: " + className);
        }
    }
}
