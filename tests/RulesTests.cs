using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using MPlayer;
using Xunit;

// The player's own rules that need no media.
public class RulesTests
{
    [Fact]
    public void FloorWritesHoursMinutesAndWholeSeconds()
    {
        Assert.Equal("01:02:03", new Player().Floor(3723999));
    }

    [Fact]
    public void PlayFontParsesAndWritesNameSizeColorEdge()
    {
        PlayFont font = new PlayFont("宋体;12;-65536;1");
        Assert.Equal("宋体", font.Fontname);
        Assert.Equal(12, font.Fontsize);
        Assert.Equal(Color.Red.ToArgb(), font.Fontcolor.ToArgb());
        Assert.Equal(1, font.Edge);
        Assert.Equal("宋体;12;-65536;1", font.ToString());

        PlayFont empty = new PlayFont("");
        Assert.Null(empty.Fontname);
        Assert.Equal(0, empty.Fontsize);
    }

    [Fact]
    public void StreamMd5IsTheUpperCaseHexMd5()
    {
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Server.StreamMd5("abc"));
    }

    [Fact]
    public void WordAndByteHalves()
    {
        Assert.Equal(0x5678, Player.LOWORD(0x12345678));
        Assert.Equal(0x1234, Player.HIWORD(0x12345678));
        Assert.Equal(0xCD, Player.LOWBYTE(0xABCD));
        Assert.Equal(0xAB, Player.HIGHBYTE(0xABCD));
    }

    [Fact]
    public void StartFuncRunsTheWorkThenTheCallbackOnTheControlsThread()
    {
        using (PlayerWindow window = new PlayerWindow())
        {
            List<string> order = new List<string>();
            int callbackThread = 0;
            DelegateClass.StartFunc(window.Player, () => order.Add("work"), () =>
            {
                order.Add("callback");
                callbackThread = Thread.CurrentThread.ManagedThreadId;
            });
            Pump.Until(() => order.Count == 2);
            Assert.Equal(new[] { "work", "callback" }, order);
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, callbackThread);
        }
    }

    [Fact]
    public void GetmaximumpartitionIsTheFixedDriveWithMostFreeSpace()
    {
        string partition = Player.Getmaximumpartition();
        DriveInfo[] drives = DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Fixed).ToArray();
        if (drives.Length == 0)
            Assert.Equal("C:\\", partition);
        else
            Assert.Equal(drives.Max(d => d.TotalFreeSpace), drives.First(d => d.Name == partition).TotalFreeSpace);
    }

    [Fact]
    public void GetCPUInfoGivesAHexProcessorId()
    {
        Assert.Matches("^[0-9A-F]+$", Player.GetCPUInfo());
    }
}
