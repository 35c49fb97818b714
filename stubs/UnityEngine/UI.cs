// Stand-in for the Unity engine's UI: texts, images, buttons with their click events, outlines and
// the event system that lets taps through; also the namespaces that the scripts import.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    // Persistent calls are what a designer sets in the inspector: a target and a method name,
    // private methods too. Instantiate copies them; listeners added by code are not copied.
    public class UnityEvent
    {
        readonly List<(Object target, string method)> persistent = new List<(Object, string)>();
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void AddPersistentListener(Object target, string methodName) { persistent.Add((target, methodName)); }

        public void Invoke()
        {
            foreach (var call in persistent.ToList())
                if (call.target != null) Engine.CallByName(call.target, call.method);
            foreach (UnityAction listener in listeners.ToList()) listener();
        }

        internal UnityEvent Copy(Func<Object, Object> remap)
        {
            UnityEvent copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (var call in persistent) copy.persistent.Add((remap(call.target), call.method));
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;
    }

    public class Outline : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        void Awake() { current = this; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}
