// Stand-in for the game's web services: a small HTTP server on 127.0.0.1 that the game reaches as its
// http_proxy. It answers each script by its file name (OnlineStatus.php, ...), keeps what is posted in
// memory and computes each reply from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>One request: the script asked for and its query and form fields.</summary>
    public class Request
    {
        public string Method;
        public string Script;
        public readonly Dictionary<string, string> Fields = new Dictionary<string, string>();

        public string this[string field] { get { return Fields.TryGetValue(field, out string v) ? v : ""; } }
    }

    public partial class WebServices : IDisposable
    {
        readonly Dictionary<string, Func<Request, string>> scripts = new Dictionary<string, Func<Request, string>>(StringComparer.OrdinalIgnoreCase);
        TcpListener listener;

        /// <summary>Every request answered, in order; read it under a lock on it, as it is added to.</summary>
        public readonly List<Request> Received = new List<Request>();

        public WebServices()
        {
            scripts["OnlineStatus.php"] = r => "Online";
            VersusScripts();
            DailyEventAndLeaderboardScripts();
            PromotionScripts();
        }

        /// <summary>Sets how a script answers.</summary>
        public void Handle(string script, Func<Request, string> reply)
        {
            lock (scripts) scripts[script] = reply;
        }

        public int Port { get; private set; }

        public string Url { get { return "http://127.0.0.1:" + Port; } }

        /// <summary>Starts listening (on the port it had, if it ran before) and points http_proxy at it.</summary>
        public WebServices Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Environment.SetEnvironmentVariable("http_proxy", Url);
            TcpListener l = listener;
            Task.Run(() => Accept(l));
            return this;
        }

        public void Stop()
        {
            listener?.Stop();
            listener = null;
        }

        public void Dispose() { Stop(); }

        async Task Accept(TcpListener l)
        {
            while (true)
            {
                TcpClient client;
                try { client = await l.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(client));
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    Request request = Read(stream);
                    if (request == null) return;
                    int status = 200;
                    string body;
                    lock (scripts)
                    {
                        if (scripts.TryGetValue(request.Script, out Func<Request, string> script))
                        {
                            lock (Received) Received.Add(request);
                            body = script(request);
                            Console.WriteLine("web services: " + request.Method + " " + request.Script + " -> " + Shorten(request.Script.EndsWith(".php") ? body : body.Length + " bytes"));
                        }
                        else { status = 404; body = "Not Found"; }
                    }
                    // A file that is no script (a picture) is sent byte for byte: its reply holds a byte a character.
                    byte[] bytes = (request.Script.EndsWith(".php") ? Encoding.UTF8 : Encoding.Latin1).GetBytes(body ?? "");
                    string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: "
                        + bytes.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] h = Encoding.ASCII.GetBytes(head);
                    stream.Write(h, 0, h.Length);
                    stream.Write(bytes, 0, bytes.Length);
                }
                catch (IOException) { }
            }
        }

        static string Shorten(string body)
        {
            body = (body ?? "").Replace("\n", " ");
            return body.Length > 80 ? body.Substring(0, 80) + "..." : body;
        }

        static Request Read(NetworkStream stream)
        {
            List<byte> head = new List<byte>();
            while (head.Count < 4 || !(head[head.Count - 4] == '\r' && head[head.Count - 3] == '\n' && head[head.Count - 2] == '\r' && head[head.Count - 1] == '\n'))
            {
                int b = stream.ReadByte();
                if (b < 0) return null;
                head.Add((byte)b);
            }
            string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n");
            string[] first = lines[0].Split(' ');
            int length = 0;
            foreach (string line in lines)
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
            byte[] body = new byte[length];
            for (int read = 0; read < length;)
            {
                int n = stream.Read(body, read, length - read);
                if (n <= 0) break;
                read += n;
            }
            Request request = new Request { Method = first[0] };
            string target = first[1];
            if (target.StartsWith("http://")) target = target.Substring(target.IndexOf('/', 7));
            int q = target.IndexOf('?');
            string path = q < 0 ? target : target.Substring(0, q);
            request.Script = path.Substring(path.LastIndexOf('/') + 1);
            if (q >= 0) AddFields(request, target.Substring(q + 1));
            AddFields(request, Encoding.UTF8.GetString(body));
            return request;
        }

        static void AddFields(Request request, string encoded)
        {
            foreach (string pair in encoded.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                request.Fields[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
        }
    }
}
