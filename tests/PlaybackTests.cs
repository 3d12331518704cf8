using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DownloadService;
using MPlayer;
using Xunit;

// The player's jobs on the engine: opening and playing local media, its controls, settings and input.
public class PlaybackTests
{
    // Media of the given size; the engine gives it a duration of one millisecond per 16 bytes.
    private static string MediaFile(int size)
    {
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, new byte[size]);
        return file;
    }

    [Fact]
    public void OpensAndPlaysALocalFileToItsEnd()
    {
        using (PlayerWindow window = new PlayerWindow())
        {
            Player player = window.Player;
            List<PlayState> states = new List<PlayState>();
            bool opened = false;
            Playresultclass result = null;
            player.OnStateChanged += (s, e) => states.Add(e.NNewState);
            player.OnOpenSucceeded += (s, e) => opened = true;
            player.Playbackends += (s, e) => result = player.Playresult;

            window.OpenAndPlay(MediaFile(32000));
            Assert.True(opened);
            Assert.Equal(32000, player.Filesize);
            Assert.Equal(2000, player.Duration);
            Assert.Equal("00:00:02", player.DurationString);

            Pump.Until(() => result != null);
            Assert.Equal(PlayresultEnum.Complete, result.Coding);
            Assert.Equal("播放完成", result.Information);
            Assert.Equal(new[] { PlayState.PS_OPENING, PlayState.PS_PLAY, PlayState.PS_CLOSING, PlayState.PS_READY }, states.ToArray());
        }
    }

    [Fact]
    public void PauseSeekVolumeAndCloseWhilePlaying()
    {
        using (PlayerWindow window = new PlayerWindow())
        {
            Player player = window.Player;
            window.OpenAndPlay(MediaFile(160000));

            player.Pause();
            Assert.Equal(PlayState.PS_PAUSED, player.State);
            int paused = player.Position;
            Thread.Sleep(200);
            Assert.Equal(paused, player.Position);
            player.Play();
            Assert.Equal(PlayState.PS_PLAY, player.State);

            int seeked = -1;
            player.OnSeekCompleted += (s, e) => seeked = e.NPosition;
            player.Position = 5000;
            Pump.Until(() => seeked == 5000);
            Assert.InRange(player.Position, 5000, 6000);

            player.Volume = 300;
            Assert.Equal(300, player.Volume);

            Playresultclass result = null;
            player.Playbackends += (s, e) => result = player.Playresult;
            player.Close();
            Pump.Until(() => result != null);
            Assert.Equal(PlayresultEnum.Activeoff, result.Coding);
            Assert.Equal("主动关闭", result.Information);
            Assert.Equal(PlayState.PS_READY, player.State);
        }
    }

    [Fact]
    public void OnBufferReportsTheReadingProgress()
    {
        using (PlayerWindow window = new PlayerWindow())
        {
            List<int> percents = new List<int>();
            window.Player.OnBuffer += (s, e) => percents.Add(e.NPercent);
            window.OpenAndPlay(MediaFile(1000000));
            Assert.True(percents.Count > 1);
            Assert.Equal(percents.OrderBy(p => p), percents);
            Assert.Equal(100, percents.Last());
            Assert.Equal(100, window.Player.GetBufferProgress());
        }
    }

    [Fact]
    public void AModelWithoutUrlOpensNothing()
    {
        using (PlayerWindow window = new PlayerWindow())
        {
            int events = 0;
            window.Player.OnStateChanged += (s, e) => events++;
            window.Player.OnPlayException += (s, e) => events++;
            window.Player.Open(new HttpBaseModel(""), 0);
            Thread.Sleep(300);
            Application.DoEvents();
            Assert.Equal(0, events);
            Assert.Equal(PlayState.PS_READY, window.Player.State);
        }
    }

    [Fact]
    public void MouseAndKeyboardOnTheVideoArea()
    {
        using (PlayerWindow window = new PlayerWindow())
        {
            Player player = window.Player;
            List<string> seen = new List<string>();
            player.MouseDown += (s, e) => seen.Add("MouseDown " + e.Button);
            player.MouseUp += (s, e) => seen.Add("MouseUp " + e.Button);
            player.MouseClick += (s, e) => seen.Add("MouseClick " + e.Button + " " + e.X + "," + e.Y);
            player.MouseDoubleClick += (s, e) => seen.Add("MouseDoubleClick " + e.Button);
            player.MouseWheel += (s, e) => seen.Add("MouseWheel " + e.Button + " " + e.Delta);
            player.KeyDown += (s, e) => seen.Add("KeyDown " + e.KeyCode);
            player.KeyUp += (s, e) => seen.Add("KeyUp " + e.KeyCode);
            player.KeyPress += (s, e) => seen.Add("KeyPress " + e.KeyChar);
            int messages = 0;
            player.OnMessage += (s, e) => messages++;
            Pump.Until(() => player.IsHandleCreated);
            Thread.Sleep(300);
            Application.DoEvents();

            Point target = player.PointToScreen(new Point(40, 30));
            Xdotool("mousemove " + target.X + " " + target.Y + " click 1");
            Pump.Until(() => seen.Contains("MouseClick Left 40,30"));
            Xdotool("click --repeat 2 --delay 50 3");
            Pump.Until(() => seen.Contains("MouseDoubleClick Right"));
            Xdotool("click 4");
            Pump.Until(() => seen.Contains("MouseWheel None 120"));
            Xdotool("key a");
            Pump.Until(() => seen.Contains("KeyUp A"));
            Assert.Contains("MouseDown Left", seen);
            Assert.Contains("MouseUp Left", seen);
            Assert.Contains("KeyDown A", seen);
            Assert.Contains("KeyPress a", seen);
            Assert.All(seen.Where(e => e.StartsWith("MouseWheel")), e => Assert.Equal("MouseWheel None 120", e));
            Assert.True(messages >= seen.Count);
        }
    }

    private static void Xdotool(string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
            process.WaitForExit();
    }
}
