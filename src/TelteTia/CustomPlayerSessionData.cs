/*
 * Holds the player session's app-specific data: a Unity-serialized location string.
 */
using Torrotec.Framework.DAL;
using UnityEngine;

namespace TelteTia
{
    public class CustomPlayerSessionData
    {
        [SerializeField]
        private string location;

        public string Location
        {
            get { return location; }
            set { location = value; }
        }
    }
}
