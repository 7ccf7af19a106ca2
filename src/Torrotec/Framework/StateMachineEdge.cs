/*
 * A graph edge that remembers one StateMachineEvent. Only the event's id is saved, and
 * EdgeDeserialize looks the event up again by that id in the graph's StateEvents. SetEvent takes
 * the event itself, its name or its id; the name and id forms search the graph and pass the result
 * on. Any failed lookup clears the edge to no event with id -1.
 */
using UnityEngine;
using System;

namespace Torrotec.Framework
{
	[Serializable]
	public class StateMachineEdge : BaseEdge
	{
		[SerializeField]
		private int registeredEventId = -1;
		[NonSerialized]
		private StateMachineEvent registeredEvent;

		#region public methods

		public StateMachineEvent GetEvent() {
			return registeredEvent;
		}

		public void SetEvent(StateMachineEvent stateEvent)
		{
			if (stateEvent == null) {
				Debug.LogWarning ("Cannot register event:: Event not found in eventLibrary");
				registeredEvent = null;
				registeredEventId = -1;
				return;
			}

			registeredEvent = stateEvent;
			registeredEventId = stateEvent.Id;
		}

		public void SetEvent(string stateEventName)
		{
			if (graph == null) {
				Debug.LogWarning ("Cannot register event:: Graph not found");
				registeredEvent = null;
				registeredEventId = -1;
				return;
			}

			// Takes the first event with this name, so duplicate names resolve to the earliest one
			// in the list.
			StateMachineEvent stateEvent = (graph as StateMachineGraph).StateEvents.Find (se => se.EventName == stateEventName);
			SetEvent (stateEvent);
		}

		public void SetEvent(int stateEventId)
		{
			if (graph == null) {
				Debug.LogWarning ("Cannot register event:: Graph not found");
				registeredEvent = null;
				registeredEventId = -1;
				return;
			}

			StateMachineEvent stateEvent = (graph as StateMachineGraph).StateEvents.Find (se => se.Id == stateEventId);
			SetEvent (stateEvent);
		}

		public void RemoveEvent()
		{
            registeredEvent = null;
            registeredEventId = -1;
		}

		#endregion

		#region Serialization helper methods

		internal override void EdgeSerialize ()
		{
			// Refreshes the id from the live event; with no event, the stored id is kept
			// unchanged.
			if (registeredEvent != null) {
				registeredEventId = registeredEvent.Id;
			}
		}

		internal override void EdgeDeserialize ()
		{
			if (registeredEventId != -1) {
				SetEvent (registeredEventId);
			} else {
				registeredEvent = null;
			}
		}

		#endregion
	}
}
