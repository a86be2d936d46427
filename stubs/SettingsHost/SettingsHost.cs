// Stand-in for the remote settings server (settings-host.example): serves the files of a folder
// over HTTP GET on loopback. URL path = file path relative to the folder; 200 with the file, else 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class SettingsHost
{
    static readonly object gate = new object();
    static HttpListener listener;
    static Thread thread;

    /// <summary>Starts serving folder; returns the base URL, e.g. "http://127.0.0.1:54321".</summary>
    public static string Start(string folder)
    {
        lock (gate)
        {
            Stop();
            string root = Path.GetFullPath(folder);
            for (int attempt = 0; ; attempt++)
            {
                int port = FreePort();
                HttpListener l = new HttpListener();
                l.Prefixes.Add("http://127.0.0.1:" + port + "/");
                try
                {
                    l.Start();
                }
                catch (HttpListenerException)
                {
                    l.Close();
                    if (attempt >= 4) throw;
                    continue;
                }
                listener = l;
                thread = new Thread(() => Serve(l, root));
                thread.IsBackground = true;
                thread.Name = "SettingsHost";
                thread.Start();
                return "http://127.0.0.1:" + port;
            }
        }
    }

    public static void Stop()
    {
        lock (gate)
        {
            if (listener == null) return;
            try { listener.Stop(); listener.Close(); } catch (Exception) { }
            if (thread != null) thread.Join(2000);
            listener = null;
            thread = null;
        }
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
            int status;
            byte[] body;
            if (context.Request.HttpMethod != "GET")
            {
                status = 405;
                body = Encoding.UTF8.GetBytes("Method not allowed\n");
            }
            else
            {
                string relative = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
                string path = Path.GetFullPath(Path.Combine(root, relative));
                bool inside = path.StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal);
                if (inside && File.Exists(path))
                {
                    status = 200;
                    body = File.ReadAllBytes(path);
                }
                else
                {
                    status = 404;
                    body = Encoding.UTF8.GetBytes("Not found: /" + relative + "\n");
                }
            }
            response.StatusCode = status;
            response.ContentType = "text/plain; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
        finally
        {
            response.Close();
        }
    }
}
