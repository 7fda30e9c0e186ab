// Stand-in for the package storage server that the bundle URLs name (a Firebase-style storage host, which
// can't be had): a small working HTTP server on 127.0.0.1 that serves the files of a folder under the same
// object paths. GET /v0/b/BUCKET/o/OBJECT?alt=media answers the bytes of ROOT/BUCKET/OBJECT (OBJECT is
// URL-decoded, so "Dinosaur%20Mannequins%2FAndroid%20AssetBundles-2019-04-08%2Fbaryonyxmu" is the file
// "Dinosaur Mannequins/Android AssetBundles-2019-04-08/baryonyxmu"); 404 when there is no such file.
// The setting BUNDLE_SERVER (its base URL) points UnityWebRequest's requests for the storage host at it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIn
{
    public sealed class StorageServer : IDisposable
    {
        HttpListener listener;
        Thread thread;
        string root;

        /// <summary>Serves the folder ROOT on 127.0.0.1:PORT (0 = a free port); returns the base URL.</summary>
        public string Start(string rootFolder, int port = 0)
        {
            if (listener != null) throw new InvalidOperationException("already started");
            root = Path.GetFullPath(rootFolder);
            if (!Directory.Exists(root)) throw new DirectoryNotFoundException(root);
            if (port == 0) port = FreePort();
            string baseUrl = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "StorageServer" };
            thread.Start();
            return baseUrl;
        }

        public void Stop()
        {
            var l = listener;
            listener = null;
            if (l == null) return;
            try { l.Stop(); l.Close(); } catch (ObjectDisposedException) { }
            thread?.Join(2000);
        }

        public void Dispose() => Stop();

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        void Serve()
        {
            var l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                try { Answer(ctx); }
                catch (Exception e) when (e is IOException || e is HttpListenerException) { }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var res = ctx.Response;
            if (req.HttpMethod != "GET") { res.StatusCode = 405; return; }
            string file = FileFor(req.RawUrl, out bool media);
            if (file == null || !File.Exists(file)) { res.StatusCode = 404; return; }
            if (!media) { res.StatusCode = 400; return; }   // only the object's bytes are served, not its metadata
            var bytes = File.ReadAllBytes(file);
            res.StatusCode = 200;
            res.ContentType = "application/octet-stream";
            res.ContentLength64 = bytes.Length;
            res.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>The file that /v0/b/BUCKET/o/OBJECT names under the root, or null (not that form, or outside the root).</summary>
        string FileFor(string rawUrl, out bool media)
        {
            media = false;
            int q = rawUrl.IndexOf('?');
            string path = q < 0 ? rawUrl : rawUrl.Substring(0, q);
            if (q >= 0)
                foreach (var p in rawUrl.Substring(q + 1).Split('&'))
                    if (p == "alt=media") media = true;
            var parts = path.Split('/');
            // "", "v0", "b", BUCKET, "o", OBJECT
            if (parts.Length != 6 || parts[0] != "" || parts[1] != "v0" || parts[2] != "b" || parts[4] != "o") return null;
            string bucket = Uri.UnescapeDataString(parts[3]), obj = Uri.UnescapeDataString(parts[5]);
            if (bucket.Length == 0 || obj.Length == 0 || bucket.Contains('/') || bucket.Contains('\\')) return null;
            string full = Path.GetFullPath(Path.Combine(root, bucket, obj));
            return full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? full : null;
        }
    }
}
