// Stands in for the Unity player's loop and Time. Play and Clear are stand-in-only calls for the
// host: Play plays frames at a fixed step, Clear empties the scene, the clock, Resources and
// PlayerPrefs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)(Player.iFrame * (double)deltaTime); } }
        public static float deltaTime { get { return 1f / 60f; } }
    }

    public static class Player
    {
        /// <summary>Every GameObject of the scene, active or not, in the order it was made.</summary>
        public static readonly List<GameObject> Scene = new List<GameObject>();
        internal static int iFrame;
        static List<(GameObject go, float fAt)> listDestroy = new List<(GameObject, float)>();
        static List<(MonoBehaviour mb, IEnumerator e, float fAt)> listRoutine = new List<(MonoBehaviour, IEnumerator, float)>();

        /// <summary>Plays the frames of that many seconds: Start once before a script's first
        /// Update, Update, the coroutines that are due, OnGUI, then the destroys that are due.</summary>
        public static void Play(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds / Time.deltaTime); 0 < i; i--)
            {
                List<GameObject> listNow = Scene.FindAll(go => go.activeInHierarchy);
                callAll(listNow, "Start");
                callAll(listNow, "Update");
                foreach ((MonoBehaviour mb, IEnumerator e, float fAt) r in listRoutine.ToArray())
                {
                    if (isDue(r.fAt) && listRoutine.Remove(r) && !r.mb.gameObject.bDestroyed) step(r.mb, r.e);
                }
                callAll(listNow, "OnGUI");
                foreach ((GameObject go, float fAt) d in listDestroy.ToArray())
                {
                    if (isDue(d.fAt) && listDestroy.Remove(d) && !d.go.bDestroyed) destroyNow(d.go);
                }
                iFrame++;
            }
        }

        public static void Clear()
        {
            Scene.Clear();
            listDestroy.Clear();
            listRoutine.Clear();
            iFrame = 0;
            Resources.dicAsset.Clear();
            PlayerPrefs.DeleteAll();
        }

        /// <summary>An exception in one script is logged, and the frame goes on, as in Unity.</summary>
        internal static void call(Component c, string methodName)
        {
            try
            {
                if (c is MonoBehaviour mb) mb.call(methodName, null);
            }
            catch (System.Exception e)
            {
                Debug.Log(e.GetType().Name + " in " + c.GetType().Name + "." + methodName + ": " + e.Message);
            }
        }

        static void callAll(List<GameObject> listNow, string methodName)
        {
            // Start goes to the scripts not started yet, every other call to the started ones.
            bool bStart = "Start" == methodName;
            foreach (GameObject go in listNow)
            {
                foreach (Component c in go.listComponent.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.enabled && go.activeInHierarchy && !go.bDestroyed
                        && bStart != mb.bStarted)
                    {
                        mb.bStarted = true;
                        call(mb, methodName);
                    }
                }
            }
        }

        internal static void startCoroutine(MonoBehaviour mb, IEnumerator e)
        {
            step(mb, e);
        }

        static void step(MonoBehaviour mb, IEnumerator e)
        {
            if (!e.MoveNext()) return;
            WaitForSeconds w = e.Current as WaitForSeconds;
            listRoutine.Add((mb, e, Time.time + (null == w ? Time.deltaTime : w.fSeconds)));
        }

        internal static void destroyLater(GameObject go, float t)
        {
            listDestroy.Add((go, Time.time + t));
        }

        static void destroyNow(GameObject go)
        {
            go.bDestroyed = true;
            Scene.Remove(go);
            foreach (Component c in go.listComponent.ToArray())
            {
                call(c, "OnDestroy");
            }
        }

        static bool isDue(float fAt)
        {
            return fAt <= Time.time + 0.0001f;
        }
    }
}
