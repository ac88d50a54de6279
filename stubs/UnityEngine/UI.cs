// A stand-in for the Unity engine's UI, events, scene management and drag events: only what the scripts and the player call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component { }

    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { normalColor = new Color(1f, 1f, 1f) };
        public readonly Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(call => call());
    }
}

namespace UnityEngine.SceneManagement
{
    // One per load, so that loading the same build index again is a new scene.
    public class Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active = new Scene();

        // Drops the current scene's objects; the player builds the scene of that build index.
        public static void LoadScene(int sceneBuildIndex)
        {
            // Switches at once here, whereas Unity loads the scene in the next frame.
            PlayerLoop.Clear();
            active = new Scene { buildIndex = sceneBuildIndex };
        }

        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
