/*
 * A named event asset whose id comes from the shared IdManager. Fire calls every handler
 * subscribed to StateEvent with that id and does nothing when none are subscribed. Create makes
 * and initializes an instance in one call, and ReadOnly is set only through Initialize.
 */
using UnityEngine;
using System;
using Torrotec.Framework;

namespace Torrotec.Framework
{
	[Serializable]
	public class StateMachineEvent : ScriptableObject
	{
		[SerializeField]
		private int id = -1;
		[SerializeField]
		private bool readOnly;

		[SerializeField]
		private string eventName = "MyMachineStateEvent";
		public string EventName
		{
			get
			{
				return eventName;
			}
			set
			{
				eventName = value;
			}
		}

		public event StateEventHandler StateEvent;

        public int Id
		{
			get
			{
				return id;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return readOnly;
			}
		}

		public void Initialize(string _name, bool _readOnly = false)
		{
            // Each Initialize call draws a new id, so initializing the event again changes the id
            // that edges store.
            id = ObjectManager<IdManager>.Instance.GetUniqueId();
            eventName = _name;
			readOnly = _readOnly;
		}

		public void Fire()
		{
			if (StateEvent != null) {
				StateEvent (this.Id);
			}
		}

		public static StateMachineEvent Create(string _name, bool _readOnly = false)
		{
			StateMachineEvent instance = ScriptableObject.CreateInstance<StateMachineEvent>();
			instance.Initialize(_name, _readOnly);

			return instance;
		}
	}
}
