using System;
using System.IO;
using System.Linq;
using System.Threading;
using DownloadService;
using MPlayer;
using Xunit;

// The local buffer cache, its clean-up, and the cloud-play fallback of a model that cannot be initialised.
public class BufferTests
{
    private static string NewFolder()
    {
        return Path.Combine(Path.GetTempPath(), "mplayer-buffer-" + Guid.NewGuid().ToString("N"));
    }

    [Fact]
    public void StreamedMediaIsCachedUnderLocalBufferPath()
    {
        using (Origin origin = new Origin(48000))
        using (PlayerWindow window = new PlayerWindow())
        {
            Player player = window.Player;
            string folder = NewFolder();
            player.IsLocalBuffer = true;
            player.LocalBufferPath = folder;
            window.OpenAndPlay(origin.Url);

            string md5 = Server.StreamMd5(origin.Url + 48000);
            Assert.Equal(folder + "\\" + md5, player.Cachefilename);
            Assert.Equal("缓存文件", player.GetConfig(2202));
            Assert.Equal(origin.Media, File.ReadAllBytes(Path.Combine(folder, md5)));
        }
    }

    [Fact]
    public void ClosingClearsTheBufferFolderOnlyPastClearBufferfileLength()
    {
        using (Origin origin = new Origin(48000))
        using (PlayerWindow window = new PlayerWindow())
        {
            Player player = window.Player;
            string folder = NewFolder();
            player.IsLocalBuffer = true;
            player.IsClearBufferfile = true;
            player.LocalBufferPath = folder;

            player.ClearBufferfileLength = 100000;
            window.OpenAndPlay(origin.Url);
            player.Close();
            Thread.Sleep(500);
            Assert.Single(Directory.GetFiles(folder));

            player.ClearBufferfileLength = 40000;
            window.OpenAndPlay(origin.Url);
            player.Close();
            Pump.Until(() => Directory.GetFiles(folder).Length == 0);
        }
    }

    [Fact]
    public void AModelThatCannotBeInitialisedEndsInSubscriberRequired()
    {
        using (Origin origin = new Origin(1000))
        using (PlayerWindow window = new PlayerWindow())
        {
            Exception error = null;
            window.Player.OnPlayException += (s, e) => error = e;

            window.Player.Open(new HttpBaseModel(origin.Root + "missing"), 0);
            Pump.Until(() => error != null);
            Assert.Equal("Subscriber required!", error.Message);
            Assert.Equal(5, origin.Requests.Count(r => r == "HEAD "));

            error = null;
            window.Player.Open(new XunLaiYunModel(origin.Url, Downloadmode.XunLiYunMode, true), 0);
            Pump.Until(() => error != null);
            Assert.Equal("Subscriber required!", error.Message);
            Assert.Equal(5, origin.Requests.Count);
        }
    }
}
