// Stand-in for Unity's engine (UnityEngine), not the engine: input, application, screen and time
// are plain static state that the host sets before a frame and reads after it.
using System;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None, Escape }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // Host: this frame's touches and key press (cleared after each frame), and the mouse.
        public static Touch[] touches = new Touch[0];
        public static KeyCode keyDown;
        public static bool mouseHeld;
        public static Vector3 mousePosition;

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetMouseButton(button) && !Engine.mouseWasHeld;
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform;
        // Host reads: the level last loaded, the URL last opened, and whether the game quit.
        public static int loadedLevel;
        public static string openedURL;
        public static bool quitRequested;

        // Removes every object not kept with DontDestroyOnLoad; the host then builds the level.
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            foreach (var o in Engine.objects.ToArray())
                if (!o.keepOnLoad)
                    Object.Destroy(o);
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
        }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
