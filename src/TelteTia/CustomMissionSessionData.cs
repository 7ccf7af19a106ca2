/*
 * Holds one serialized count, readable and writable through CompletedScenarios, starting at zero.
 */
using UnityEngine;
using Torrotec.Framework;
namespace TelteTia
{
	public class CustomMissionSessionData 
	{
		[SerializeField]
		int completedScenarios;
		public int CompletedScenarios { get { return completedScenarios; } set { completedScenarios = value; } }
	}
}
