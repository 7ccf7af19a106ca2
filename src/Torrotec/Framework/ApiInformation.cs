/*
 * Holds the web API's settings (portal and game URLs, version, key, accept type and debug mode)
 * and turns them into HTTP header pairs. AttachHeadersToRequest adds all four headers to a
 * UnityHTTP request. Zenject uses the parameterless constructor, so the field initializers supply
 * the values; the other constructor overrides all of them.
 */
using System;
using System.Collections.Generic;
using Torrotec.Framework;
using Torrotec.Framework.DAL;
using UnityEngine;
using UnityHTTP;
using Zenject;

namespace Torrotec.Framework
{
    public class ApiInformation
    {
        private readonly ApiAcceptType apiAcceptType;
        private readonly ApiDebugMode apiDebug;
        private readonly Uri portalApiUrl = new Uri("http://apps-api.studio.example/");
        /// <summary>
        /// The game URL is the portal base plus the Unity cloud project id as a path segment.
        /// </summary>
        private readonly Uri gameApiUrl = new Uri("http://apps-api.studio.example/" + Application.cloudProjectId + "/");
        private readonly int apiVersion = 1;

        private readonly Guid apiKey = new Guid("00000000-0000-0000-0000-000000000000");

        /// <summary>
        /// Marked for Zenject; field initializers supply the values, and accept type and debug mode
        /// keep their enum default.
        /// </summary>
        [Inject]
        public ApiInformation()
        {
        }

        /// <summary>
        /// Field initializers run first and are then overwritten; invalid URL strings make the Uri
        /// constructor throw.
        /// </summary>
        public ApiInformation(string portalApiUrl, string gameApiUrl, int apiVersion, Guid apiKey, ApiAcceptType apiAcceptType = ApiAcceptType.json, ApiDebugMode apiDebug = ApiDebugMode.off)
        {
            this.portalApiUrl = new Uri(portalApiUrl);
            this.gameApiUrl = new Uri(gameApiUrl);
            this.apiVersion = apiVersion;
            this.apiKey = apiKey;
            this.apiAcceptType = apiAcceptType;
            this.apiDebug = apiDebug;
        }

        public Uri PortalApiUrl
        {
            get { return portalApiUrl; }
        }

        public Uri GameApiUrl
        {
            get { return gameApiUrl; }
        }

        public int ApiVersion
        {
            get { return apiVersion; }
        }

        public Guid ApiKey
        {
            get { return apiKey; }
        }

        public ApiAcceptType ApiAcceptType
        {
            get { return apiAcceptType; }
        }

        public ApiDebugMode ApiDebug
        {
            get { return apiDebug; }
        }

        public KeyValuePair<string, string> GetApiVersionHeader()
        {
            // E.g. apiVersion 1 gives the header value "1".
            return new KeyValuePair<string, string>("X-API-Version", apiVersion.ToString());
        }

        public KeyValuePair<string, string> GetApiKeyHeader()
        {
            // Guid.ToString uses its default hyphenated format.
            return new KeyValuePair<string, string>("X-API-Key", apiKey.ToString());
        }

        public KeyValuePair<string, string> GetDebugHeader()
        {
            // The enum member's name is sent as the value.
            return new KeyValuePair<string, string>("X-API-Debug", apiDebug.ToString());
        }

        public KeyValuePair<string, string> GetAcceptHeader()
        {
            // The enum name becomes the media subtype, for example json gives "application/json".
            return new KeyValuePair<string, string>("Accept", "application/" + apiAcceptType);
        }

        /// <summary>
        /// Adds version, key, debug and accept headers in that order.
        /// </summary>
        public void AttachHeadersToRequest(Request request)
        {
            request.AddHeader(GetApiVersionHeader());
            request.AddHeader(GetApiKeyHeader());
            request.AddHeader(GetDebugHeader());
            request.AddHeader(GetAcceptHeader());
        }
    }
}
