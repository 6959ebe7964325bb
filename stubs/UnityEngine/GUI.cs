// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI, screen and touch input.
// Not Unity: a plain replacement with only what the game's scripts, the start and the tests call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name;
        public GUIStyle(string name) { this.name = name; }
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 480;
    }

    /// <summary>Each control drawn is kept in Engine.Controls. A press (Engine.Press) goes to the
    /// first button in draw order whose rect holds it.</summary>
    public static class GUI
    {
        public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text, style);
        public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text, style);
        public static bool Button(Rect position, string text, GUIStyle style) => Draw("Button", position, text, style) && !Engine.held;
        public static bool RepeatButton(Rect position, string text, GUIStyle style) => Draw("RepeatButton", position, text, style);

        static bool Draw(string kind, Rect position, string text, GUIStyle style)
        {
            Engine.Controls.Add(new Engine.Control(kind, Engine.drawing, style?.name, position, text));
            if (kind == "Box" || kind == "Label" || Engine.pressTaken || Engine.Press is not Vector2 p || !position.Contains(p)) return false;
            return Engine.pressTaken = true;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>A press is also a touch, its y counted from the bottom.</summary>
        public static Touch[] touches => Engine.Press is Vector2 p
            ? new[] { new Touch { position = new Vector2(p.x, Screen.height - p.y), phase = Engine.held ? TouchPhase.Stationary : TouchPhase.Began } }
            : new Touch[0];

        public static float GetAxis(string axisName) => Engine.Axes.TryGetValue(axisName, out var v) ? v : 0;
    }
}
