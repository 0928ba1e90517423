// Plain stand-in for the Unity engine: the UI, event and scene members the scripts in src/ call.
// SceneManager.scenes, Open and Step are the stand-in's own: the host registers each scene's
// builder, and the frame loop finishes a scene load over a few frames.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public enum TextAnchor { MiddleLeft }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
        public int fontSize = 14;
        public TextAnchor alignment;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T>(T arg);

    public class UnityEvent<T>
    {
        readonly List<UnityAction<T>> listeners = new List<UnityAction<T>>();

        public void AddListener(UnityAction<T> call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();

        public void Invoke(T arg)
        {
            foreach (UnityAction<T> call in listeners.ToArray())
                call(arg);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType { PointerDown }

    public class BaseEventData
    {
    }

    public class EventTrigger : Component
    {
        public List<Entry> triggers = new List<Entry>();

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scenes by build index, each a builder that creates its objects.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        static int loading;
        static AsyncOperation operation;

        public static AsyncOperation LoadSceneAsync(int sceneIndex)
        {
            loading = sceneIndex;
            return operation = new AsyncOperation();
        }

        /// <summary>Replaces the current scene's objects with those of the scene at index.</summary>
        public static void Open(int index)
        {
            operation = null;
            foreach (GameObject g in GameObject.live.ToArray())
                g.Destroy();
            scenes[index]();
        }

        // A load reaches 0.9 over 3 game seconds, as a real load takes time, then the scene activates.
        internal static void Step()
        {
            if (operation == null)
                return;
            if (operation.progress < 0.9f)
                operation.progress = Math.Min(0.9f, operation.progress + 0.005f);
            else
            {
                AsyncOperation done = operation;
                Open(loading);
                done.progress = 1;
                done.isDone = true;
            }
        }
    }
}
