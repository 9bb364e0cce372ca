// Stand-in for Unity's UI (UnityEngine.UI), not Unity itself: the components that src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        List<Action> calls = new List<Action>();

        public void AddListener(Action call) => calls.Add(call);

        public void Invoke()
        {
            foreach (Action call in calls.ToArray())
                Engine.Guard(call);
        }

        internal UnityEvent Copy() => new UnityEvent { calls = new List<Action>(calls) };
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>
        /// Empty here; Unity resizes the image's rectangle to the sprite's own pixel size.
        /// </summary>
        public void SetNativeSize()
        {
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        internal override Component CopyFor(GameObject owner)
        {
            Button copy = (Button)base.CopyFor(owner);
            copy.onClick = onClick.Copy();
            return copy;
        }
    }

    public class Scrollbar : Behaviour
    {
        public float size;
    }

    public class ScrollRect : Behaviour
    {
    }

    public class InputField : Behaviour
    {
        public Text textComponent;
        public Text placeholder;
        public UnityEvent onValueChanged = new UnityEvent();
        string value = "";

        /// <summary>Sets the text component's text, shows the placeholder only while empty, then calls onValueChanged.</summary>
        public string text
        {
            get => value;
            set
            {
                this.value = value;
                textComponent.text = value;
                placeholder.enabled = value == "";
                onValueChanged.Invoke();
            }
        }
    }
}
