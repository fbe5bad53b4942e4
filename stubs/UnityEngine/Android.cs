// Stand-in for Unity's bridge to Java (AndroidJavaClass, AndroidJavaObject, AndroidJavaProxy). The
// Java side is whatever the host registers as a static field, such as the app's activity as
// com.unity3d.player.UnityPlayer.currentActivity; with none registered it is null, as in the editor.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject
    {
        /// <summary>
        /// Calls this object's method of that name; throws where it has none.
        /// </summary>
        public virtual void Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName) ?? throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
            method.Invoke(this, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        internal static readonly Dictionary<string, object> statics = new Dictionary<string, object>();
        private readonly string className;

        public AndroidJavaClass(string className) => this.className = className;

        public T GetStatic<T>(string fieldName) => statics.TryGetValue(className + "." + fieldName, out object value) ? (T)value : default;

        public void SetStatic<T>(string fieldName, T value) => statics[className + "." + fieldName] = value;
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) => this.javaInterface = javaInterface;

        /// <summary>
        /// A call from Java: the proxy's own method of that name, private ones included. An
        /// exception there is logged and does not reach the Java caller.
        /// </summary>
        public virtual object Invoke(string methodName, object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }
    }
}
