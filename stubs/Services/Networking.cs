// Stand-in for UnityEngine.Networking.UnityWebRequest: a real HTTP GET (done when the request is sent, so that
// runs repeat). The package URLs name a storage server that can't be had; the setting BUNDLE_SERVER (a base
// URL) points the requests for that storage host at its replacement (StandIn.StorageServer).
using System;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest
    {
        public const string StorageHost = "firebasestorage.googleapis.com";
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public bool isDone { get; private set; }
        public float downloadProgress { get; private set; } = -1f;
        public string error { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };

        /// <summary>The address asked for, with the storage host replaced by BUNDLE_SERVER when that is set.</summary>
        public static string Resolve(string uri)
        {
            var server = Environment.GetEnvironmentVariable("BUNDLE_SERVER");
            if (string.IsNullOrEmpty(server) || !Uri.TryCreate(uri, UriKind.Absolute, out var u) || u.Host != StorageHost) return uri;
            return server.TrimEnd('/') + u.PathAndQuery;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            downloadProgress = 0f;
            try
            {
                using var response = http.GetAsync(Resolve(url)).GetAwaiter().GetResult();
                var bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (response.IsSuccessStatusCode) downloadHandler.data = bytes;
                else error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) when (e is HttpRequestException || e is System.Threading.Tasks.TaskCanceledException
                || e is UriFormatException || e is InvalidOperationException)
            {
                error = "Cannot resolve destination host";
            }
            downloadProgress = 1f;
            isDone = op.isDone = true;
            return op;
        }
    }
}
