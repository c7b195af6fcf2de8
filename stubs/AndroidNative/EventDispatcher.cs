// Stand-in for the Android Native plug-in's event system (UnionAssets.FLE): EventDispatcher, CEvent.
using System;
using System.Collections.Generic;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public string name;
		public object data;

		public CEvent(string name, object data)
		{
			this.name = name;
			this.data = data;
		}
	}

	public class EventDispatcher
	{
		private Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

		public void addEventListener(string eventName, Action handler) { Add(eventName, handler); }
		public void addEventListener(string eventName, Action<CEvent> handler) { Add(eventName, handler); }
		public void removeEventListener(string eventName, Action handler) { Remove(eventName, handler); }
		public void removeEventListener(string eventName, Action<CEvent> handler) { Remove(eventName, handler); }

		public void dispatch(string eventName)
		{
			dispatch(eventName, null);
		}

		public void dispatch(string eventName, object data)
		{
			List<Delegate> list;
			if(!listeners.TryGetValue(eventName, out list)) {
				return;
			}
			CEvent e = new CEvent(eventName, data);
			// A copy, so a listener may remove itself (or another) while the event is dispatched.
			foreach(Delegate handler in list.ToArray()) {
				if(handler is Action) {
					((Action)handler)();
				} else {
					((Action<CEvent>)handler)(e);
				}
			}
		}

		private void Add(string eventName, Delegate handler)
		{
			List<Delegate> list;
			if(!listeners.TryGetValue(eventName, out list)) {
				list = new List<Delegate>();
				listeners[eventName] = list;
			}
			if(!list.Contains(handler)) {
				list.Add(handler);
			}
		}

		private void Remove(string eventName, Delegate handler)
		{
			List<Delegate> list;
			if(listeners.TryGetValue(eventName, out list)) {
				list.Remove(handler);
			}
		}
	}
}
