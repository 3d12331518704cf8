using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DownloadService;
using MPlayer;

// A shown form holding a Player whose relay is started, as a program places it.
internal sealed class PlayerWindow : IDisposable
{
    public readonly Form Form = new Form { Width = 400, Height = 300 };

    public readonly Player Player = new Player { Dock = DockStyle.Fill };

    public PlayerWindow()
    {
        Form.Controls.Add(Player);
        Form.Show();
        Player.ServerStart();
    }

    // Opens the media through an HttpBaseModel and waits until it plays.
    public void OpenAndPlay(string url)
    {
        bool playing = false;
        Player.OnPlaysuccess += (s, e) => playing = true;
        Player.Open(new HttpBaseModel(url), 0);
        Pump.Until(() => playing);
    }

    public void Dispose()
    {
        Player.ServerStop();
        Form.Dispose();
    }
}

internal static class Pump
{
    // Runs the window messages until the condition holds; fails after the timeout.
    public static void Until(Func<bool> condition, int milliseconds = 15000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!condition())
        {
            if (DateTime.Now > end)
                throw new TimeoutException();
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}

// An origin of HTTP media on 127.0.0.1: answers HEAD, GET and Range requests for /media, 404 otherwise,
// and records what it was asked.
internal sealed class Origin : IDisposable
{
    private readonly HttpListener listener = new HttpListener();

    public readonly byte[] Media;

    public readonly List<string> Requests = new List<string>();

    public readonly string Root;

    public Origin(int size)
    {
        Media = new byte[size];
        new Random(size).NextBytes(Media);
        Root = "http://127.0.0.1:" + Pump.FreePort() + "/";
        listener.Prefixes.Add(Root);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public string Url => Root + "media";

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            lock (Requests)
                Requests.Add(request.HttpMethod + " " + request.Headers["Range"]);
            try
            {
                if (request.Url.AbsolutePath != "/media")
                {
                    response.StatusCode = 404;
                    continue;
                }
                long start = 0, end = Media.Length - 1;
                string range = request.Headers["Range"];
                if (range != null)
                {
                    string[] bounds = range.Substring("bytes=".Length).Split('-');
                    start = long.Parse(bounds[0]);
                    if (bounds[1] != "")
                        end = Math.Min(end, long.Parse(bounds[1]));
                    response.StatusCode = 206;
                }
                response.ContentLength64 = end - start + 1;
                if (request.HttpMethod != "HEAD")
                    response.OutputStream.Write(Media, (int)start, (int)(end - start + 1));
            }
            catch (Exception) { }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
