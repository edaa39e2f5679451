// Stands in for the Unity engine: Component, Behaviour, MonoBehaviour and Transform, with only what
// the scripts and the host call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component copyTo(GameObject go)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            return c;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Here this is a plain field, so switching it calls no OnEnable or OnDisable. Unity's
        /// enabled property calls them.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static Dictionary<(System.Type, string), MethodInfo> dicMethod = new Dictionary<(System.Type, string), MethodInfo>();
        internal bool bStarted;

        public void StartCoroutine(string methodName)
        {
            Player.startCoroutine(this, (IEnumerator)invoke(findMethod(methodName), null));
        }

        public void StartCoroutine(string methodName, object value)
        {
            Player.startCoroutine(this, (IEnumerator)invoke(findMethod(methodName), new object[] { value }));
        }

        /// <summary>Calls the method of that name if this script has one; a method without parameters
        /// is called without the value.</summary>
        internal bool call(string methodName, object[] args)
        {
            MethodInfo m = findMethod(methodName);
            if (null == m) return false;
            invoke(m, args);
            return true;
        }

        object invoke(MethodInfo m, object[] args)
        {
            return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, 0 == m.GetParameters().Length ? null : args, null);
        }

        MethodInfo findMethod(string methodName)
        {
            (System.Type, string) key = (GetType(), methodName);
            if (!dicMethod.TryGetValue(key, out MethodInfo m))
            {
                for (System.Type t = GetType(); null == m && null != t; t = t.BaseType)
                {
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (mi.Name == methodName) { m = mi; break; }
                    }
                }
                dicMethod[key] = m;
            }
            return m;
        }

        internal override Component copyTo(GameObject go)
        {
            MonoBehaviour mb = (MonoBehaviour)base.copyTo(go);
            mb.bStarted = false;
            return mb;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;
        public Quaternion localRotation;
        /// <summary>
        /// A plain field: setting it leaves localPosition as it was. Unity's parent setter keeps
        /// the world position by changing the local one.
        /// </summary>
        public Transform parent;
    }
}
