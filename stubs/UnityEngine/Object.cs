// Stands in for the Unity engine: UnityEngine.Object, with only what the scripts and the host call.
namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The GameObject leaves the scene at the end of the frame in which t runs out.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Player.destroyLater((GameObject)obj, t);
        }

        /// <summary>Copies a GameObject and each of its components, then calls Awake on the copies.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject goOriginal = (GameObject)original;
            GameObject goCopy = new GameObject(original.name + "(Clone)");
            goCopy.tag = goOriginal.tag;
            goCopy.SetActive(goOriginal.activeSelf);
            goCopy.transform.localPosition = goOriginal.transform.localPosition;
            goCopy.transform.localScale = goOriginal.transform.localScale;
            goCopy.transform.rotation = goOriginal.transform.rotation;
            foreach (Component c in goOriginal.listComponent)
            {
                goCopy.listComponent.Add(c.copyTo(goCopy));
            }
            foreach (Component c in goCopy.listComponent.ToArray())
            {
                Player.call(c, "Awake");
            }
            return goCopy;
        }
    }
}
