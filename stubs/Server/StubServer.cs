// Stand-in for the game's servers: one small HTTP listener on 127.0.0.1 (a free port), started in-process.
// It serves the update files (version.txt, news, asset bundles) from the folder "update" under its root;
// the server list and the game server answer from the other parts of this class.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs
{
    public partial class StubServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        /// <summary>The folder that the files are served from; "files" beside the program unless named.</summary>
        public readonly string Root;
        /// <summary>The base address, ending in "/".</summary>
        public readonly string Url;

        public StubServer(string root = null)
        {
            Root = root ?? Path.Combine(AppContext.BaseDirectory, "files");
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The address of the update folder, for ResManager.WWWURL.</summary>
        public string UpdateUrl => Url + "update/";

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                int status = 200;
                string body;
                try { body = Answer(ctx.Request, ref status); }
                catch (Exception ex) { status = 500; body = ex.Message; }
                byte[] data = Encoding.UTF8.GetBytes(body ?? string.Empty);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "text/plain; charset=utf-8";
                ctx.Response.ContentLength64 = data.Length;
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
            }
        }

        string Answer(HttpListenerRequest request, ref int status)
        {
            string path = request.Url.AbsolutePath.TrimStart('/');
            if (path.StartsWith("update/"))
            {
                string file = Path.GetFullPath(Path.Combine(Root, path));
                if (file.StartsWith(Path.GetFullPath(Root)) && File.Exists(file)) return File.ReadAllText(file);
                status = 404;
                return "not found";
            }
            string reply = null;
            AnswerGame(path, request, ref reply);
            if (reply == null) status = 404;
            return reply ?? "not found";
        }

        /// <summary>The game part: sets reply for the paths that it serves.</summary>
        partial void AnswerGame(string path, HttpListenerRequest request, ref string reply);

        public void Dispose() => listener.Close();
    }
}
