// Stand-in for the EmuMovies download library (namespace Download_Service_API, class
// DownloadServiceAPI). It speaks the protocol of PLAN.md section 5 to stubs/server.py:
//   GET http://api.emumovies.com/api/Login?service=S&user=U&pass=P   -> session id, or empty
//   GET http://api.emumovies.com/api/Search?session=&name=&type=&system= -> {Found, CRC, DownloadURL}
// The nested type is named System, so BCL types are written with global::System here.
using Newtonsoft.Json;

namespace Download_Service_API
{
    public class DownloadServiceAPI
    {
        private const string Api = "http://api.emumovies.com/api/";

        public enum Service
        {
            EmuMovies,
            ClickToHost
        }

        // A platform of the service. A struct: callers set ID on default(System).
        public struct System
        {
            public string ID { get; set; }
        }

        public class SearchResult
        {
            public bool Found { get; set; }
            public string CRC { get; set; }
            public string DownloadURL { get; set; }
        }

        // The session of the last successful Login; null before one.
        public string _Session;

        public bool Login(Service service, string user, string password)
        {
            var session = Get("Login?service=" + Escape(service.ToString()) + "&user=" + Escape(user) +
                              "&pass=" + Escape(password));
            if (string.IsNullOrEmpty(session))
                return false;

            _Session = session.Trim();
            return true;
        }

        // Looks for the file called name (without extension) of the given type and system.
        public SearchResult Search(string name, string type, string system)
        {
            var json = Get("Search?session=" + Escape(_Session) + "&name=" + Escape(name) + "&type=" +
                           Escape(type) + "&system=" + Escape(system));
            var result = string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<SearchResult>(json);
            return result ?? new SearchResult { Found = false, CRC = string.Empty, DownloadURL = string.Empty };
        }

        private static string Escape(string value)
        {
            return global::System.Uri.EscapeDataString(value ?? string.Empty);
        }

        // The answer of a GET below the API, or null when the service cannot be reached.
        private static string Get(string relative)
        {
            try
            {
                using (var client = new global::System.Net.WebClient())
                {
                    client.Encoding = global::System.Text.Encoding.UTF8;
                    return client.DownloadString(Api + relative);
                }
            }
            catch (global::System.Net.WebException)
            {
                return null;
            }
        }
    }
}
