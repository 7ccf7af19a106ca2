/*
 * Holds a single serialized integer exposed through Test, defaulting to 10.
 */
using UnityEngine;
using Torrotec.Framework;
 
namespace TelteTia
{
	public class CustomApplicationSession 
	{
		[SerializeField]
		int test = 10;
		public int Test { get { return test; } set { test = value; } }
		
	}
}
