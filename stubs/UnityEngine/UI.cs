// Stand-in for UnityEngine.UI, UnityEngine.Events and UnityEngine.Networking as the scripts use
// them: Text, Slider, Button, Toggle, UnityEvent and NetworkHash128.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// A list of listeners called in order.
    /// </summary>
    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                listener();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in listeners.ToArray())
            {
                listener(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Slider : Behaviour
    {
        public float minValue;
        public float maxValue = 1;
        public float value;
    }

    /// <summary>
    /// A click invokes onClick.
    /// </summary>
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>
    /// A click flips isOn; a change invokes onValueChanged.
    /// </summary>
    public class Toggle : Behaviour
    {
        [SerializeField]
        private bool m_IsOn;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn != value)
                {
                    m_IsOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>
    /// A 128-bit asset id, written as 32 hex digits.
    /// </summary>
    public struct NetworkHash128
    {
        private Guid value;

        public static NetworkHash128 Parse(string text)
        {
            NetworkHash128 hash = new NetworkHash128();
            hash.value = Guid.Parse(text);
            return hash;
        }
    }
}
