// Stand-in for the publisher's settings and banner server, written for this project: a small
// HTTP server on 127.0.0.1 that serves the files under www/ by URL path, to any host name. With
// http_proxy pointing at it, the game's fetches of catcolle.dat and of its banner reach it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class SettingsServer
{
    /// <summary>Starts serving root on 127.0.0.1:port (0 picks a free port); stop the listener to end.</summary>
    public static TcpListener Start(int port, string root)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        root = Path.GetFullPath(root);
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(client, root));
            }
        });
        return listener;
    }

    static void Serve(TcpClient client, string root)
    {
        using (client)
        using (var stream = client.GetStream())
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string requestLine = reader.ReadLine() ?? "";
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            var parts = requestLine.Split(' ');
            string target = parts.Length > 1 ? parts[1] : "/";
            // A proxy request names the whole URL; an origin request only its path.
            string path = target.StartsWith("http://") ? new Uri(target).AbsolutePath : target.Split('?')[0];
            string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(path).TrimStart('/')));
            bool found = parts[0] == "GET" && file.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(file);
            byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
            string head = string.Format("HTTP/1.1 {0}\r\nContent-Type: {1}\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n",
                found ? "200 OK" : "404 Not Found", found && file.EndsWith(".jpg") ? "image/jpeg" : "text/plain; charset=utf-8", body.Length);
            Console.WriteLine("{0} {1}", found ? 200 : 404, target);
            var headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
        }
    }

    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        string root = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "www");
        var listener = Start(port, root);
        Console.WriteLine("Settings server on http://127.0.0.1:{0}/ serving {1}", ((IPEndPoint)listener.LocalEndpoint).Port, root);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
