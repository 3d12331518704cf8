using System.Drawing;
using MPlayer;
using Xunit;

// The engine's settings as the player's properties, through GetConfig/SetConfig.
public class SettingsTests
{
    private readonly Player player = new Player();

    [Fact]
    public void PictureboundAndPictureSWFsizeParsing()
    {
        Assert.Equal(default(Rectangle), player.Picturebound);
        player.SetConfig(603, "10;20;110;220");
        Assert.Equal(new Rectangle(10, 20, 100, 200), player.Picturebound);

        Assert.Equal(default(Size), player.PictureSWFsize);
        player.PictureSWFsize = new Size(150, 120);
        Assert.Equal("150;120", player.GetConfig(619));
        Assert.Equal(new Size(150, 120), player.PictureSWFsize);
    }

    [Fact]
    public void PicturefontGoesThroughPlayFont()
    {
        player.Picturefont = new PlayFont("Arial", 14, Color.Blue, 2);
        Assert.Equal("Arial;14;" + Color.Blue.ToArgb() + ";2", player.GetConfig(613));
        PlayFont font = player.Picturefont;
        Assert.Equal("Arial", font.Fontname);
        Assert.Equal(14, font.Fontsize);
        Assert.Equal(Color.Blue.ToArgb(), font.Fontcolor.ToArgb());
        Assert.Equal(2, font.Edge);
    }

    [Fact]
    public void BooleansAreOneAndZero()
    {
        player.SpeedupEnable = true;
        Assert.Equal("1", player.GetConfig(209));
        Assert.True(player.SpeedupEnable);
        player.SpeedupEnable = false;
        Assert.Equal("0", player.GetConfig(209));
        Assert.False(player.SpeedupEnable);

        player.Pictureenable = true;
        Assert.Equal("1", player.GetConfig(602));
        Assert.True(player.Pictureenable);
    }

    [Fact]
    public void AudiotracklistSplitsAtSemicolons()
    {
        player.SetConfig(402, "中文;English");
        Assert.Equal(new[] { "中文", "English" }, player.Audiotracklist);
    }

    [Fact]
    public void AspectratiocustomWritesWidthSemicolonHeight()
    {
        player.Aspectratiocustom(16, 9);
        Assert.Equal("16;9", player.GetConfig(204));
    }
}
