using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using DownloadService;
using MPlayer;
using Xunit;

// Network media through the player's local HTTP relay, from an origin on 127.0.0.1.
public class RelayTests
{
    [Fact]
    public void AnHttpUrlPlaysThroughTheRelay()
    {
        using (Origin origin = new Origin(48000))
        using (PlayerWindow window = new PlayerWindow())
        {
            Player player = window.Player;
            List<long> speeds = new List<long>();
            HttpBaseModel model = new HttpBaseModel(origin.Url);
            model.OnSpeed = n => { lock (speeds) speeds.Add(n); };
            bool playing = false;
            player.OnPlaysuccess += (s, e) => playing = true;

            player.Open(model, 1500);
            Pump.Until(() => playing);
            Assert.Equal(48000, player.Filesize);
            Assert.Equal(1500, player.StartPosition);
            Assert.Equal(new[] { "HEAD ", "GET bytes=0-47999" }, origin.Requests.ToArray());
            Pump.Until(() => { lock (speeds) return speeds.Contains(0); });
        }
    }

    [Fact]
    public void RelayServesOnlyTheCurrentMd5AndTheRangesAskedFromAUrlOrAFile()
    {
        using (Origin origin = new Origin(10000))
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, origin.Media);
            foreach (HttpBaseModel model in new[] { new HttpBaseModel(origin.Url), new HttpBaseModel(file) })
            {
                Assert.True(model.Initialization());
                Serve(model, (port, md5) =>
                {
                    Assert.Empty(Fetch(port, "GET /00000000000000000000000000000000 HTTP/1.1\r\n\r\n", out string header));
                    Assert.Equal("", header);

                    byte[] body = Fetch(port, "GET /" + md5 + " HTTP/1.1\r\nRange: bytes=4000-\r\n\r\n", out header);
                    Assert.StartsWith("HTTP/1.1 206 Partial Content\r\n", header);
                    Assert.Contains("\r\nContent-Length: 6000\r\nContent-Range: bytes 4000-9999/10000\r\n", header);
                    Assert.Equal(origin.Media.Skip(4000).ToArray(), body);

                    body = Fetch(port, "GET /" + md5 + " HTTP/1.1\r\nRange: bytes=4000-4999\r\n\r\n", out header);
                    Assert.Contains("\r\nContent-Length: 1000\r\nContent-Range: bytes 4000-4999/10000\r\n", header);
                    Assert.Equal(origin.Media.Skip(4000).Take(1000).ToArray(), body);
                });
            }
        }
    }

    [Fact]
    public void RelayResumesASourceThatDropsWhereItBroke()
    {
        using (Origin origin = new Origin(10000))
        {
            DroppingModel model = new DroppingModel(origin, true);
            Assert.True(model.Initialization());
            Serve(model, (port, md5) =>
            {
                byte[] body = Fetch(port, "GET /" + md5 + " HTTP/1.1\r\nRange: bytes=2000-\r\n\r\n", out string header);
                Assert.Contains("\r\nContent-Length: 8000\r\n", header);
                Assert.Equal(origin.Media.Skip(2000).ToArray(), body);
            });
        }
    }

    [Fact]
    public void RelayEndsQuietlyWhenItsClientLeavesBeforeTheHeaderOrNoMediaIsSet()
    {
        using (Origin origin = new Origin(10000))
        {
            DroppingModel model = new DroppingModel(origin, false);
            List<long> speeds = new List<long>();
            model.OnSpeed = n => { lock (speeds) speeds.Add(n); };
            Assert.True(model.Initialization());
            Serve(model, (port, md5) =>
            {
                TcpClient client = new TcpClient("127.0.0.1", port);
                byte[] request = Encoding.ASCII.GetBytes("GET /" + md5 + " HTTP/1.1\r\n\r\n");
                client.GetStream().Write(request, 0, request.Length);
                Assert.True(model.Opening.WaitOne(5000));
                client.Client.LingerState = new LingerOption(true, 0);
                client.Close();
                model.Gate.Set();
                Pump.Until(() => { lock (speeds) return speeds.Contains(0); });
            });
        }
    }

    // Runs the requests against a relay that a client reached before the model was set, then stops it.
    private static void Serve(HttpBaseModel model, System.Action<int, string> requests)
    {
        string md5 = Server.StreamMd5(model.Url + model.Length);
        int port = Pump.FreePort();
        Server server = new Server(port);
        server.Start();
        using (new TcpClient("127.0.0.1", port))
        {
            Thread.Sleep(300);
            server.SetIDownloadModel(model, md5);
            try
            {
                requests(port, md5);
            }
            finally
            {
                server.Stop();
            }
        }
    }

    // Sends a request to the relay and reads its header and the body that follows until the relay closes.
    private static byte[] Fetch(int port, string request, out string header)
    {
        using (TcpClient client = new TcpClient("127.0.0.1", port))
        {
            Stream stream = client.GetStream();
            byte[] bytes = Encoding.ASCII.GetBytes(request);
            stream.Write(bytes, 0, bytes.Length);
            StringBuilder text = new StringBuilder();
            int b;
            try
            {
                while (!text.ToString().EndsWith("\r\n\r\n") && (b = stream.ReadByte()) >= 0)
                    text.Append((char)b);
            }
            catch (IOException)
            {
                // the relay closed the connection
            }
            header = text.ToString();
            MemoryStream body = new MemoryStream();
            if (header != "")
                stream.CopyTo(body);
            return body.ToArray();
        }
    }

    // A source whose first stream opens once Gate is set and fails after its first 3000 bytes, as a dropped
    // origin connection does; later streams come from the origin.
    private sealed class DroppingModel : HttpBaseModel
    {
        public readonly ManualResetEvent Opening = new ManualResetEvent(false);
        public readonly ManualResetEvent Gate;
        private readonly byte[] media;
        private bool dropped;

        public DroppingModel(Origin origin, bool open) : base(origin.Url)
        {
            media = origin.Media;
            Gate = new ManualResetEvent(open);
        }

        public override object GetResponseStream(long start, long end)
        {
            if (dropped)
                return base.GetResponseStream(start, end);
            dropped = true;
            Opening.Set();
            Gate.WaitOne();
            return new DroppingStream(media, (int)start, 3000);
        }
    }

    private sealed class DroppingStream : MemoryStream
    {
        public DroppingStream(byte[] media, int start, int count) : base(media, start, count) { }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (Position == Length)
                throw new IOException("The connection was closed.");
            return base.Read(buffer, offset, count);
        }
    }
}
