// Back-office replacement server: stands in for the IDS SOAP web service (*.fleet-host.example, path
// /ids-beans/IDSWS), the update download site (downloads.example) and the geocoder (maps.google.com,
// /maps/api/geocode/json) that the app calls. Clients reach it through http_proxy=http://127.0.0.1:<port>,
// so each request arrives with its original host and path, and the host decides who answers. An https
// request comes as a CONNECT through the proxy: the tunnel is answered with TLS under geocoder.pfx (a
// certificate made for this stand-in, which the stand-in device trusts) and its requests are served alike.
//   mono Server.exe <port> <seed file> [downloads folder]
// The downloads folder defaults to "downloads" beside the seed file.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Server
{
    public class Program
    {
        public readonly Store Store;
        public readonly string Downloads;
        private readonly HttpListener Listener = new HttpListener();
        private readonly Soap Soap;
        /// <summary>Takes the clients' connections on the port given and hands them on to the listener.</summary>
        private readonly TcpListener Front;
        private readonly int ListenerPort;
        private readonly X509Certificate2 Certificate =
            new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "geocoder.pfx"), "");

        public Program(int port, string seedFile, string downloads = null)
        {
            Store = new Store(Data.Load(seedFile));
            Soap = new Soap(Store);
            Downloads = downloads ?? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(seedFile)), "downloads");
            Front = new TcpListener(IPAddress.Any, port);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            ListenerPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Listener.Prefixes.Add("http://*:" + ListenerPort + "/");
        }

        public static void Main(string[] args)
        {
            int port = 0;
            if (args.Length < 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono Server.exe <port> <seed file> [downloads folder]");
                Environment.Exit(2);
            }
            var server = new Program(port, args[1], args.Length > 2 ? args[2] : null);
            server.Start();
            Console.WriteLine("Server listening on port " + port + " (" + server.Store.Data.Accounts.Count + " accounts, " + server.Store.Data.Trips.Count + " trips)");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            Listener.Start();
            Front.Start();
            // The relay runs on threads of its own, so a client in the same process that keeps the
            // thread pool busy does not slow it.
            new System.Threading.Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = Front.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        // Stopped.
                        return;
                    }
                    new System.Threading.Thread(() => Relay(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            Task.Run(async () =>
            {
                while (Listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await Listener.GetContextAsync();
                    }
                    catch (Exception) when (!Listener.IsListening)
                    {
                        return;
                    }
                    _ = Task.Run(() => Handle(context));
                }
            });
        }

        public void Stop()
        {
            Front.Stop();
            Listener.Close();
        }

        /// <summary>
        /// Passes one client connection to the listener. A CONNECT opens a tunnel whose TLS ends here, and the
        /// requests inside it go on as plain ones; any other request goes on as it came.
        /// </summary>
        private void Relay(TcpClient client)
        {
            var inner = new TcpClient();
            try
            {
                Stream outer = client.GetStream();
                var head = new MemoryStream();
                while (!EndsWith(head, "\r\n\r\n"))
                {
                    int b = outer.ReadByte();
                    if (b < 0) throw new IOException("closed before a request");
                    head.WriteByte((byte)b);
                }
                if (Encoding.ASCII.GetString(head.ToArray()).StartsWith("CONNECT ", StringComparison.OrdinalIgnoreCase))
                {
                    var established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                    outer.Write(established, 0, established.Length);
                    var tls = new SslStream(outer);
                    tls.AuthenticateAsServer(Certificate);
                    outer = tls;
                    head.SetLength(0);
                }
                inner.Connect(IPAddress.Loopback, ListenerPort);
                Stream listener = inner.GetStream();
                listener.Write(head.ToArray(), 0, (int)head.Length);
                // Each way is copied until its side closes; then both connections are closed.
                var back = new System.Threading.Thread(() => Copy(listener, outer, client, inner)) { IsBackground = true };
                back.Start();
                Copy(outer, listener, client, inner);
            }
            catch (Exception)
            {
                // A connection that closes or fails is dropped; an exception must not end the thread's process.
                client.Close();
                inner.Close();
            }
        }

        private static void Copy(Stream from, Stream to, TcpClient client, TcpClient inner)
        {
            try
            {
                from.CopyTo(to);
            }
            catch (Exception)
            {
                // Closed from either side.
            }
            finally
            {
                client.Close();
                inner.Close();
            }
        }

        private static bool EndsWith(MemoryStream head, string end)
        {
            if (head.Length < end.Length) return false;
            var tail = Encoding.ASCII.GetString(head.GetBuffer(), (int)head.Length - end.Length, end.Length);
            return tail == end;
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            var host = request.Url.Host.ToLowerInvariant();
            var path = request.Url.AbsolutePath;

            try
            {
                if (host.EndsWith(".fleet-host.example") && path == "/ids-beans/IDSWS")
                {
                    string body;
                    using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    var (status, xml) = Soap.Answer(body);
                    Reply(response, status, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(xml));
                }
                else if (host == "downloads.example")
                {
                    var file = DownloadFile(path);
                    if (file == null) Reply(response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
                    else Reply(response, 200, "application/octet-stream", File.ReadAllBytes(file));
                }
                else if (host == "maps.google.com" && path == "/maps/api/geocode/json")
                {
                    var address = Store.Geocode(request.QueryString["address"]);
                    var json = address == null
                        ? new { results = new object[0], status = "ZERO_RESULTS" }
                        : (object)new
                        {
                            results = new[] { new { formatted_address = address.Line, geometry = new { location = new { lat = address.Latitude, lng = address.Longitude } } } },
                            status = "OK"
                        };
                    Reply(response, 200, "application/json", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(json)));
                }
                else
                {
                    Reply(response, 404, "text/plain", Encoding.UTF8.GetBytes("No such host or path: " + request.Url));
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try { Reply(response, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message)); } catch { }
            }
        }

        /// <summary>
        /// The file under the downloads folder at the request's path; when there is none, the file of the same name at
        /// the folder's top, which then serves every reseller's update location.
        /// </summary>
        private string DownloadFile(string path)
        {
            var relative = Uri.UnescapeDataString(path).TrimStart('/');
            var full = Path.Combine(Downloads, relative);
            if (File.Exists(full)) return full;
            full = Path.Combine(Downloads, Path.GetFileName(relative));
            return File.Exists(full) ? full : null;
        }

        private static void Reply(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
