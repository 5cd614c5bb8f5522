// A stand-in for the Unity engine (not Unity itself): the built-in components, time, input and
// waits. Nothing is drawn or played, and no collisions are found: the host reports contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // One 0.02 s physics step of a body of mass 1.
        public void AddForce(Vector2 force) => velocity = velocity + force * 0.02f;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Play(ulong delay) => Play();
        public void Stop() => isPlaying = false;
    }

    public class HideInInspector : Attribute
    {
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float realtimeSinceStartup => (float)Engine.realTime;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);

        // For the host: an axis holds its value; a press counts for the next frame only.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void PressButton(string buttonName) => pressed.Add(buttonName);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float seconds) => this.seconds = seconds;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
