using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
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
    public void RelayServesOnlyTheCurrentMd5AndRangesFromTheirStart()
    {
        using (Origin origin = new Origin(10000))
        {
            HttpBaseModel model = new HttpBaseModel(origin.Url);
            Assert.True(model.Initialization());
            string md5 = Server.StreamMd5(model.Url + model.Length);
            int port = Pump.FreePort();
            Server server = new Server(port);
            server.Start();
            server.SetIDownloadModel(model, md5);
            try
            {
                Assert.Empty(Fetch(port, "GET /00000000000000000000000000000000 HTTP/1.1\r\n\r\n", out string header));
                Assert.Equal("", header);

                byte[] body = Fetch(port, "GET /" + md5 + " HTTP/1.1\r\nRange: bytes=4000-\r\n\r\n", out header);
                Assert.StartsWith("HTTP/1.1 206 Partial Content\r\n", header);
                Assert.Contains("\r\nContent-Length: 6000\r\n", header);
                Assert.Equal(origin.Media.Skip(4000).ToArray(), body);
            }
            finally
            {
                server.Stop();
            }
        }
    }

    // Sends a request to the relay and reads its header and the body that the header announces.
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
            if (header == "")
                return new byte[0];
            int length = int.Parse(header.Split(new[] { "Content-Length: " }, 2, System.StringSplitOptions.None)[1].Split('\r')[0]);
            byte[] body = new byte[length];
            for (int read = 0; read < length; )
                read += stream.Read(body, read, length - read);
            return body;
        }
    }
}
