/*
 * Plays a transition forward or in reverse and raises start and end events.
 */
using System.Security.Permissions;
using UnityEngine;
using UnityEngine.Events;

namespace Torrotec.Framework
{
	public interface ITransition
	{
		/// <summary>
		/// Subscribers to these two events are told when a transition starts and when it ends.
		/// </summary>
		event TransitionEnd TransitionEnd;

		event TransitionStart TransitionStart;

		void Play();

		void Reverse();
	}
}
