// A plain stand-in for the Unity engine, which is not rebuilt here: there is no device, so the
// host's part sets what Input, Screen and Time answer, frame by frame.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static bool multiTouchEnabled;
        public static Vector3 acceleration;

        public static int touchCount
        {
            get { return Input.touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return Input.touches[index];
        }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }
}
