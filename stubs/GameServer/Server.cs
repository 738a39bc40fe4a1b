// Stand-in for the game's servers on 127.0.0.1: the login server (HTTP: data files, register, login, server address) and the game server (TCP frames).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

namespace GameServer
{
    public class Server
    {
        private HttpListener _http;
        private TcpListener _tcp;
        private volatile bool _stopped;
        private readonly Game _game = new Game();
        private readonly List<TcpClient> _clients = new List<TcpClient>();

        public int HttpPort { get; private set; }
        public int TcpPort { get; private set; }
        public string Host { get { return "127.0.0.1:" + HttpPort; } }

        public void Start()
        {
            _tcp = new TcpListener(IPAddress.Loopback, 0);
            _tcp.Start();
            TcpPort = ((IPEndPoint)_tcp.LocalEndpoint).Port;
            while (_http == null)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                HttpListener http = new HttpListener();
                http.Prefixes.Add("http://127.0.0.1:" + port + "/");
                try
                {
                    http.Start();
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                _http = http;
                HttpPort = port;
            }
            Run(HttpLoop);
            Run(TcpLoop);
            Run(TickLoop);
        }

        public void Stop()
        {
            _stopped = true;
            _http.Close();
            _tcp.Stop();
            lock (_clients)
            {
                foreach (TcpClient client in _clients)
                    client.Close();
                _clients.Clear();
            }
        }

        /// <summary> The device's payment for this order went through: credits the goods. </summary>
        public void MarkPaid(string orderId)
        {
            _game.MarkPaid(orderId);
        }

        /// <summary> Arena games won outside the test's view: stars added to the account of this name. </summary>
        public void AddArenaStars(string name, int stars)
        {
            _game.AddArenaStars(name, stars);
        }

        public void SetLastSeasonStars(string name, int stars)
        {
            _game.SetLastSeasonStars(name, stars);
        }

        private static void Run(Action loop)
        {
            Thread thread = new Thread(() => loop());
            thread.IsBackground = true;
            thread.Start();
        }

        private void HttpLoop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _http.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            Func<string, string> query = key => context.Request.QueryString[key] ?? string.Empty;
            // a login's name and password come in a POST body, not in the address
            NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            Func<string, string> field = key => form[key] ?? string.Empty;
            byte[] body;
            int status = 200;
            if (!DataFiles.TryServe(path, out body))
            {
                string text;
                switch (path)
                {
                    case "/hideseek/GetServerIP.php":
                        text = "127.0.0.1:" + TcpPort;
                        break;
                    case "/hideseek/Regist.php":
                        text = _game.Register(field("uname"), field("password")).ToJsonString();
                        break;
                    case "/hideseek/Login.php":
                        text = _game.Login(field("uname"), field("password")).ToJsonString();
                        break;
                    case "/hideseek/ExchangeUID.php":
                        text = _game.Exchange(query("uid")).ToJsonString();
                        break;
                    default:
                        text = "not found";
                        status = 404;
                        break;
                }
                body = Encoding.UTF8.GetBytes(text);
            }
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        private void TickLoop()
        {
            while (!_stopped)
            {
                Thread.Sleep(100);
                _game.Tick();
            }
        }

        private void TcpLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _tcp.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                lock (_clients)
                    _clients.Add(client);
                Run(() => Serve(client));
            }
        }

        /// <summary> One game connection: frames of a 4-byte big-endian length, a 4-byte big-endian protocol id, a UTF-8 JSON body. </summary>
        private void Serve(TcpClient client)
        {
            Session session = new Session(client.GetStream());
            byte[] head = new byte[4];
            try
            {
                while (true)
                {
                    ReadFull(session.Stream, head);
                    byte[] data = new byte[ReadInt(head, 0)];
                    ReadFull(session.Stream, data);
                    JsonNode request = JsonNode.Parse(Encoding.UTF8.GetString(data, 4, data.Length - 4));
                    _game.Handle(session, ReadInt(data, 0), request);
                }
            }
            catch (Exception)
            {
            }
            _game.Leave(session);
            lock (_clients)
                _clients.Remove(client);
            client.Close();
        }

        private static void ReadFull(NetworkStream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                    throw new Exception("end of stream");
                read += n;
            }
        }

        internal static int ReadInt(byte[] buffer, int offset)
        {
            return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
        }
    }

    /// <summary> A game connection and the player it entered as. </summary>
    internal class Session
    {
        public readonly NetworkStream Stream;
        public Player Player;

        public Session(NetworkStream stream)
        {
            Stream = stream;
        }

        public void Send(int protocol, JsonObject body)
        {
            byte[] json = Encoding.UTF8.GetBytes(body.ToJsonString());
            byte[] frame = new byte[8 + json.Length];
            WriteInt(frame, 0, 4 + json.Length);
            WriteInt(frame, 4, protocol);
            Array.Copy(json, 0, frame, 8, json.Length);
            lock (this)
            {
                try
                {
                    Stream.Write(frame, 0, frame.Length);
                }
                catch (Exception)
                {
                }
            }
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }
    }
}
