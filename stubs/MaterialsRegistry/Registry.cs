// Stand-in for the online materials registry that ReadDatabase asks, a server that can't be had here.
// GET /.json answers with database.json from the data folder, and with 401 when the request carries
// no X-Api-key header; any other path answers with the data folder's file of that name, or 404.
// Usage: mono MaterialsRegistry.exe <port> <data folder>. It listens on 127.0.0.1 only.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace MaterialsRegistry
{
    public class Registry
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFolder;

        public Registry(int port, string dataFolder)
        {
            this.dataFolder = Path.GetFullPath(dataFolder);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                Answer(context.Request, context.Response);
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath;
            string file = Path.Combine(dataFolder, path == "/.json" ? "database.json" : Path.GetFileName(path));

            if (path == "/.json" && request.Headers["X-Api-key"] == null)
                response.StatusCode = 401;
            else if (!File.Exists(file))
                response.StatusCode = 404;
            else
            {
                byte[] body = File.ReadAllBytes(file);
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            response.Close();
        }

        public static void Main(string[] args)
        {
            new Registry(int.Parse(args[0]), args[1]).Start();
            Console.WriteLine("Materials registry stand-in on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
