// Stand-in for the game's two web servers (game-host.example and assets.example): serves server/<host>/<path>
// beside the program from this machine, and points the process's HTTP at itself so the scripts' fixed URLs land here.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;

public static class GameServer
{
    static HttpListener listener;

    public static void Start()
    {
        if (listener != null) { return; }
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener = new HttpListener();
        listener.Prefixes.Add("http://*:" + port + "/");
        listener.Start();
        new Thread(serve) { IsBackground = true }.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port + "/");
    }

    static void serve()
    {
        while (true) {
            HttpListenerContext context = listener.GetContext();
            Uri url = context.Request.Url;
            string file = Path.Combine(AppContext.BaseDirectory, "server", url.Host, url.AbsolutePath.TrimStart('/'));
            if (File.Exists(file)) {
                byte[] body = File.ReadAllBytes(file);
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            } else {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }
    }
}
