// Stand-in for the UnityHTTP library's Request: holds the headers a request is sent with; the
// server it would talk to is not rebuilt, so nothing is sent.
using System.Collections.Generic;

namespace UnityHTTP
{
    public class Request
    {
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public void AddHeader(KeyValuePair<string, string> header)
        {
            headers[header.Key] = header.Value;
        }

        /// <summary>
        /// The value of a header, or null when it was not added.
        /// </summary>
        public string GetHeader(string name)
        {
            string value;
            return headers.TryGetValue(name, out value) ? value : null;
        }
    }
}
