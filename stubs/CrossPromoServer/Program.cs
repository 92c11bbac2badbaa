// Stand-in for the maker's cross-promotion web server: serves the games list and its pictures
// from www/ on 127.0.0.1 only. The list names its pictures as {server}/pictures/NAME, and
// {server} becomes this server's own address.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace CrossPromoServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port)) {
                Console.Error.WriteLine("usage: CrossPromoServer PORT");
                return 1;
            }
            Start(port);
            Console.WriteLine("Serving on http://127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// Listens on the port and serves on a background thread until the listener is closed.
        /// </summary>
        public static HttpListener Start(int port)
        {
            string server = "http://127.0.0.1:" + port;
            string root = Path.Combine(AppContext.BaseDirectory, "www");

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(server + "/");
            listener.Start();
            new Thread(() => {
                try {
                    while (true) {
                        Serve(listener.GetContext(), server, root);
                    }
                } catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) {
                    // closed
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Serve(HttpListenerContext context, string server, string root)
        {
            string path = context.Request.Url.AbsolutePath;
            byte[] body = null;
            string type = null;
            if (context.Request.HttpMethod == "GET" && path == "/api/game/") {
                string list = File.ReadAllText(Path.Combine(root, "games.json"));
                body = Encoding.UTF8.GetBytes(list.Replace("{server}", server));
                type = "application/json";
            } else if (context.Request.HttpMethod == "GET" && path.StartsWith("/pictures/")) {
                string file = Path.Combine(root, "pictures", Path.GetFileName(path));
                if (File.Exists(file)) {
                    body = File.ReadAllBytes(file);
                    type = "image/png";
                }
            }

            HttpListenerResponse response = context.Response;
            if (body == null) {
                response.StatusCode = 404;
                body = Encoding.UTF8.GetBytes("Not found");
                type = "text/plain";
            }
            response.ContentType = type;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
