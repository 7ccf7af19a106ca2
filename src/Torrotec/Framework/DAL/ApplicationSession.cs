/*
 * The stored application-session record, holding the application id, the system string, the
 * player-session count and an application-defined payload of type T. The business
 * ApplicationSessionFactory fills these fields and reads them back.
 */
using System;
using UnityEngine;

namespace Torrotec.Framework.DAL
{
    /// <summary>
    /// The stored application-session record: which application ran, on what system.
    /// </summary>
    public class ApplicationSession<T> : Session
    {
        [SerializeField] private Guid applicationId;
        [SerializeField] private string systemInfo;
        [SerializeField] private int playerSessionCount;
        [SerializeField] private T appSpecificData;

        /// <summary>
        /// The parameterless constructor lets the factory build the record with an object
        /// initializer.
        /// </summary>
        public ApplicationSession() : base()
        {
        }

        public Guid ApplicationId
        {
            get { return applicationId; }
            set { applicationId = value; }
        }

        public string SystemInfo
        {
            get { return systemInfo; }
            set { systemInfo = value; }
        }

        public int PlayerSessionCount
        {
            get { return playerSessionCount; }
            set { playerSessionCount = value; }
        }

        public T AppSpecificData
        {
            get { return appSpecificData; }
            set { appSpecificData = value; }
        }
    }
}
