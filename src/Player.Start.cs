/*
 * Opens a download model for playback on a background thread, retrying its initialization up to
 * five times and dropping the result if a newer Start call has replaced nextModel meanwhile. On
 * failure it either raises onPlayException or retries through a XunLaiYunModel built from the same
 * URI. On success a file URI opens directly, while other URIs are registered with the local server
 * under a hash key and opened through a loopback URL, with optional local-buffer cache settings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using AxAPlayer3Lib;
using DownloadService;
using System.Web;
using System.Management;
using System.Threading;

namespace MPlayer
{
    public partial class Player : UserControl, IPlayerEvents
    {
        public void Start(IDownloadModel Model,int top)
        {
            new Thread(delegate(){
                bool Initialization =false; 
                // Each pass stores Model in nextModel before initializing, so the staleness check
                // below compares against the latest request.
                for (int i = 0; i < 5;i++ )
                {
                    try
                    {
                        nextModel = Model;
                        // An exception leaves Initialization false, so a throwing attempt simply
                        // counts as one failed try.
                        Initialization = Model.Initialization();
                    }
                    catch (Exception)
                    {
                        
                    }

                    if(Initialization) break;
                }

            // A later Start call overwrites nextModel, so this older thread stops here without
            // touching playModel or the player.
            if (nextModel != Model) return;
            if (!Initialization)
            {
                if (Model.Dmode == Downloadmode.XunLiYunMode)
                {
                    if (onPlayException != null)
                    onPlayException(this, new Exception("Subscriber required!"));
                    return;
                }
                // The replacement keeps the speed callback, clear list and subtitle flag of the
                // failed model.
                XunLaiYunModel yunModel = new XunLaiYunModel(Model.MUri.ToString(), Downloadmode.XunLiYunMode, true);
                yunModel.OnSpeed = Model.OnSpeed;
                yunModel.SelectClearList = Model.SelectClearList;
                yunModel.Issubtitle = Model.Issubtitle;
                Open(yunModel, top);
                return;
            }
            playModel = Model;
            if(Model.MUri.IsFile)
            {
                axPlayer.Open(Model.MUri.LocalPath);
            }
            else
            {
                // The key combines the absolute URI and the length, so the same URI with a
                // different length gets a different server entry and cache file name.
                string md5 = Server.StreamMd5(Model.MUri.AbsoluteUri + Model.Length);
                server.SetIDownloadModel(Model, md5);
                if (top != 0)
                {
                    StartPosition = top;
                }
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("http://127.0.0.1:");
                stringBuilder.Append(port);
                stringBuilder.Append("/");
                stringBuilder.Append(md5);
                if (IsLocalBuffer)
                {
                    if (!Directory.Exists(LocalBufferPath)) Directory.CreateDirectory(LocalBufferPath);
                    //LocalBufferPath不以"\"结尾时补上
                    if (LocalBufferPath.Substring(LocalBufferPath.Length - 1) != "\\")
                    {
                        LocalBufferPath = LocalBufferPath + "\\";
                    }
                    string cachefilename = LocalBufferPath + md5;//缓存视频文件名
                    if (File.Exists(cachefilename))
                    {
                        try
                        {
                            FileInfo cacheInfo = new FileInfo(cachefilename);
                            // A cached file of Int32.MaxValue bytes or more, or one whose size
                            // cannot be read, gets the other SetConfig message.
                            if (cacheInfo.Length >= Int32.MaxValue)
                            {
                                SetConfig(2202, "文件太大！");
                            }
                            else
                            {
                                SetConfig(2202, "缓存文件");
                            }
                        }
                        catch (Exception)
                        {
                            SetConfig(2202, "文件太大！");
                        }
                    }
                    else
                    {
                        SetConfig(2202, "缓存文件");
                    }
                    // Cachefilename is set whether or not the file already exists.
                    this.Cachefilename = cachefilename;
                }
                else
                {
                    this.Cachefilename = null;
                }
                axPlayer.Open(stringBuilder.ToString());
            }
            // Raised only when something was opened; both failure branches return before this
            // line.
            if (onModelanalysiscomplete != null) onModelanalysiscomplete(this, Model);

            }).Start();

        }
    }
}
