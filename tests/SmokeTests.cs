using System.Windows.Forms;
using MPlayer;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void Floor()
    {
        Player player = new Player();
        Assert.Equal("01:01:01", player.Floor(3661000));
        Assert.Equal("00:00:00", player.DurationString);
    }
}
