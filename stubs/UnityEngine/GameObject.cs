// Stands in for the Unity engine: UnityEngine.GameObject, with only what the scripts and the host call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> listComponent = new List<Component>();
        internal bool bDestroyed;
        bool bActive = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Player.Scene.Add(this);
        }

        public bool activeSelf { get { return bActive; } }

        public bool activeInHierarchy
        {
            get { return bActive && (null == transform.parent || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here. Unity also runs OnEnable or OnDisable on the scripts,
            // and Awake on scripts not yet woken.
            bActive = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            listComponent.Add(c);
            Player.call(c, "Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in listComponent)
            {
                if (c is T t) return t;
            }
            return null;
        }

        /// <summary>Calls the method of that name, private ones too, on every MonoBehaviour here.</summary>
        public void SendMessage(string methodName)
        {
            send(methodName, null);
        }

        public void SendMessage(string methodName, object value)
        {
            send(methodName, new object[] { value });
        }

        void send(string methodName, object[] args)
        {
            bool bReceived = false;
            foreach (Component c in listComponent.ToArray())
            {
                if (c is MonoBehaviour mb && mb.call(methodName, args)) bReceived = true;
            }
            if (!bReceived) Debug.Log("Error: SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name)
        {
            return Player.Scene.Find(go => go.activeInHierarchy && go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub. Unity throws for an undefined
            // tag.
            return Player.Scene.Find(go => go.activeInHierarchy && go.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.Scene.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }
    }
}
