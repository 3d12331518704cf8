using System;
using System.IO;
using System.Windows.Forms;
using DownloadService;
using MPlayer;

// Plays the file path or http:// URL given on the command line in a Player and prints the player's events.
internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        string url = args[0].Contains("://") ? args[0] : Path.GetFullPath(args[0]);
        Form form = new Form { Text = "MPlayer example", Width = 640, Height = 400 };
        Player player = new Player { Dock = DockStyle.Fill };
        form.Controls.Add(player);
        player.OnStateChanged += (s, e) => Console.WriteLine("state: " + e.NNewState);
        player.OnOpenSucceeded += (s, e) => Console.WriteLine("opened: " + player.Filesize + " bytes, " + player.DurationString);
        player.OnPlaysuccess += (s, e) => Console.WriteLine("playing");
        player.Playbackends += (s, e) => Console.WriteLine("ended: " + player.Playresult.Information);
        player.OnPlayException += (s, e) => Console.WriteLine("error: " + e.Message);
        form.Load += (s, e) =>
        {
            player.ServerStart();
            player.Open(new HttpBaseModel(url), 0);
        };
        form.FormClosed += (s, e) => player.ServerStop();
        Application.Run(form);
    }
}
