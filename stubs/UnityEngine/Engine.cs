// Stands in for the Unity engine: Debug, Screen, Application, GUI, the inspector attributes and
// WaitForSeconds, with only what the scripts and the host call.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    /// <summary>The host sets the size of the screen.</summary>
    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public static class GUI
    {
        public static string TextField(Rect position, string text)
        {
            return text;
        }
    }

    public class SerializeField : System.Attribute
    {
    }

    public class HideInInspector : System.Attribute
    {
    }

    public class WaitForSeconds
    {
        internal float fSeconds;

        public WaitForSeconds(float seconds)
        {
            fSeconds = seconds;
        }
    }
}
