/*
 * Reads a named instance field of the given MonoBehaviour by reflection, public or not. It fires
 * EventOnTrue when the field holds true and EventOnFalse otherwise, then finishes.
 */
using UnityEngine;
using System.Reflection;

namespace Torrotec.Framework.StateMachine.Actions
{
	public class TestField : StateMachineAction
	{
		public MonoBehaviour MonoBehaviour;
		public string FieldName;
		public string EventOnTrue;
		public string EventOnFalse;

		private FieldInfo fieldInfo;

        public override void Execute()
        {
            fieldInfo = MonoBehaviour.GetType().GetField(FieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // The as-cast gives null for a field that is not a bool, which counts as false here,
            // e.g. an int field fires EventOnFalse.
            bool? fieldValue = fieldInfo.GetValue(MonoBehaviour) as bool?;
            if (fieldValue == true)
            {
                stateMachine.TriggerEvent(EventOnTrue);
            }
            else
            {
                stateMachine.TriggerEvent(EventOnFalse);
            }

            IsFinished = true;
        }
	}
}
