using System;
using System.Collections.Generic;

namespace Eltanix.Events
{
    public class EventDispatcher
    {
        private readonly Dictionary<GameEvents, List<Action<Message>>> m_listeners = new Dictionary<GameEvents, List<Action<Message>>>();

        public void AddListener(GameEvents type, Action<Message> listener)
        {
            List<Action<Message>> list;
            if (!m_listeners.TryGetValue(type, out list))
            {
                list = new List<Action<Message>>();
                m_listeners[type] = list;
            }
            list.Add(listener);
        }

        public void RemoveListener(GameEvents type, Action<Message> listener)
        {
            List<Action<Message>> list;
            if (m_listeners.TryGetValue(type, out list))
            {
                list.Remove(listener);
            }
        }

        public void DispatchEvent(Message msg)
        {
            List<Action<Message>> list;
            if (!m_listeners.TryGetValue(msg.Type, out list))
            {
                return;
            }
            foreach (Action<Message> listener in list.ToArray())
            {
                listener(msg);
            }
        }
    }
}
