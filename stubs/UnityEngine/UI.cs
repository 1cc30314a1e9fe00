// Stand-in for Unity's UI (Text, Button) and event system (EventSystem). Not Unity's code: the members the
// game and its host call. A Text writes its new content to the log, and a hide line when disabled; a Button
// runs the listeners wired to it.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string content = "";

        public string text
        {
            get { return content; }
            set
            {
                if (content == value) return;
                content = value ?? "";
                if (enabled) Show();
            }
        }

        internal override void EnabledChanged()
        {
            if (enabled) Show();
            else Engine.Write(gameObject, "hide " + gameObject.path);
        }

        void Show()
        {
            Engine.Write(gameObject, "text " + gameObject.path + ": " + content.Replace("\n", "\\n"));
        }
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override void Remap(Dictionary<Object, Object> clones)
        {
            onClick = onClick.Remapped(clones);
        }

        /// <summary>The click listeners that a scene wires.</summary>
        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call)
            {
                calls.Add(call);
            }

            internal void Invoke()
            {
                foreach (Action call in calls.ToArray())
                {
                    try { call(); }
                    catch (Exception e) { Engine.Error(e); }
                }
            }

            /// <summary>A copy whose listeners on objects of a cloned tree call the clones.</summary>
            internal ButtonClickedEvent Remapped(Dictionary<Object, Object> clones)
            {
                ButtonClickedEvent copy = new ButtonClickedEvent();
                foreach (Action call in calls)
                {
                    copy.calls.Add(call.Target is Object o && clones.TryGetValue(o, out Object cloned)
                        ? (Action)Delegate.CreateDelegate(typeof(Action), cloned, call.Method) : call);
                }
                return copy;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public int pixelDragThreshold { get; set; }
    }
}
