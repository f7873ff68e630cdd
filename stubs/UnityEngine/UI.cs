// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events), which can't be had
// here: texts, images and buttons hold their values; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (var call in calls.ToList()) call();
        }

        // A copy for Instantiate: calls on the original's components go to the copies.
        internal UnityEvent Copy(Dictionary<object, object> map) => new UnityEvent
        {
            calls = calls.Select(c => map.TryGetValue(c.Target, out object to) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), to, c.Method) : c).ToList()
        };
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Color color;
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();

        /// <summary>A tap on the button; one that is not interactable ignores it.</summary>
        public void Press()
        {
            if (interactable) onClick.Invoke();
        }
    }
}
