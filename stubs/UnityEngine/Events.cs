// Stand-in for the Unity engine: UnityEvent, the event a scene wires to public methods.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction>();
		int persistent_count;

		public void AddListener(UnityAction call) { calls.Add(call); }

		/// <summary>
		/// A listener as a scene sets it in the inspector: the host adds these.
		/// </summary>
		public void AddPersistentListener(UnityAction call)
		{
			calls.Add(call);
			persistent_count++;
		}

		public int GetPersistentEventCount() { return persistent_count; }

		public void Invoke()
		{
			foreach (UnityAction call in calls.ToArray()) call();
		}
	}
}
