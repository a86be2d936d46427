// Stand-in for the remote settings server (settings-host.example): serves the files of a folder
// over HTTP GET on loopback. URL path = file path relative to the folder; 200 with the file, else 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class SettingsHost
{
    static HttpListener listener;
    static Thread thread;

    /// <summary>Starts serving folder; returns the base URL, e.g. "http://127.0.0.1:54321".</summary>
    public static string Start(string folder)
    {
        string root = Path.GetFullPath(folder);
        int port = FreePort();
        HttpListener l = new HttpListener();
        l.Prefixes.Add("http://127.0.0.1:" + port + "/");
        l.Start();
        listener = l;
        thread = new Thread(() => Serve(l, root));
        thread.IsBackground = true;
        thread.Start();
        return "http://127.0.0.1:" + port;
    }

    public static void Stop()
    {
        if (listener == null) return;
        listener.Stop();
        listener.Close();
        thread.Join(2000);
        listener = null;
        thread = null;
    }

    static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static void Serve(HttpListener l, string root)
    {
        while (l.IsListening)
        {
            HttpListenerContext context;
            try { context = l.GetContext(); }
            catch (Exception) { return; }
            try { Handle(context, root); }
            catch (Exception) { }
        }
    }

    static void Handle(HttpListenerContext context, string root)
    {
        HttpListenerResponse response = context.Response;
        try
        {
            string path = Path.Combine(root, context.Request.Url.AbsolutePath.TrimStart('/'));
            if (File.Exists(path))
            {
                byte[] body = File.ReadAllBytes(path);
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            else
            {
                response.StatusCode = 404;
            }
        }
        finally
        {
            response.Close();
        }
    }
}
