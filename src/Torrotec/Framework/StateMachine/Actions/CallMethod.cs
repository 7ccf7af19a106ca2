/*
 * A state machine action that calls a named, parameterless instance method on a chosen
 * MonoBehaviour. Initialize looks the method up by reflection, public or not, and caches it as a
 * delegate. Execute then calls it once and finishes, or calls it on every Execute when EveryFrame
 * is set. If there is no target or no such method, nothing is called and no error is raised.
 */
using System;
using System.Reflection;
using UnityEngine;


namespace Torrotec.Framework.StateMachine.Actions
{
    public class CallMethod : StateMachineAction
    {
        public MonoBehaviour MonoBehaviour;
        public string MethodName;
        public bool EveryFrame = false;

        /// <summary>
        /// Keeps the method from running again when EveryFrame is off.
        /// </summary>
        private bool executedOnce = false;
        private MethodInfo methodInfo = null;
        private Action cachedMethod = null;


        public override void Execute()
        {
            if (this.EveryFrame || !this.executedOnce)
            {
                this.CallCachedMethod();
                this.executedOnce = true;
            }
            if (!this.EveryFrame)
            {
                IsFinished = true;
            }
        }

        public override void Initialize()
        {
           
            this.CacheMethod();
        }

        private void CacheMethod()
        {
            if (this.MonoBehaviour != null)
            {
                if (this.methodInfo == null)
                {
                    // GetMethod throws if MethodName matches more than one overload. The lookup
                    // runs only while methodInfo is still null.
                    this.methodInfo = MonoBehaviour.GetType().GetMethod(MethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                }
                if (this.methodInfo != null && this.cachedMethod == null)
                {
                    // Binding to Action needs a method that takes no parameters and returns void;
                    // any other signature makes CreateDelegate throw.
                    this.cachedMethod = (Action)Delegate.CreateDelegate(typeof(Action), this.MonoBehaviour, this.methodInfo);
                }
            }
        }

        private void CallCachedMethod()
        {
            if (this.cachedMethod != null)
            {
                this.cachedMethod();
            }
        }

    }
}
