// Stands in for the Unity engine: Resources, AudioClip and AudioSource, with only what the scripts
// and the host call.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static Dictionary<string, Object> dicAsset = new Dictionary<string, Object>();

        /// <summary>The asset the host placed at that path, else null.</summary>
        public static Object Load(string path)
        {
            return dicAsset.TryGetValue(path, out Object asset) ? asset : null;
        }

        public static void UnloadUnusedAssets()
        {
        }

        /// <summary>Stand-in only: the host places an asset, as the project's Resources folder holds it.
        /// A GameObject placed here is a prefab and leaves the scene.</summary>
        public static void Place(string path, Object asset)
        {
            if (asset is GameObject go) Player.Scene.Remove(go);
            dicAsset[path] = asset;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>Nothing is heard here: the clip's name is logged.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log(gameObject.name + " plays " + (null == clip ? "no clip" : clip.name));
        }
    }
}
