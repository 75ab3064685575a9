// Stand-in for the game engine's input, time and screen. The engine is the host and is not rebuilt:
// this plain replacement reads what the host program sets for each frame (see Engine).
namespace UnityEngine
{
    public enum KeyCode
    {
        None, Escape, Space, Return, Tab, Backspace, UpArrow, DownArrow, LeftArrow, RightArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public enum TouchPhase
    {
        Began, Moved, Stationary, Ended, Canceled
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }

        public static bool anyKey
        {
            get { return Engine.keys.Count > 0 || Engine.click.HasValue; }
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return Engine.axes.TryGetValue(axisName, out value) ? value : 0;
        }

        public static Touch[] touches
        {
            get { return Engine.touches.ToArray(); }
        }

        public static Vector3 acceleration
        {
            get { return Engine.acceleration; }
        }
    }

    public static class Time
    {
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
