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
                for (int i = 0; i < 5;i++ )
                {
                    try
                    {
                        currentModel = Model;
                        Initialization = Model.Initialization();
                    }
                    catch (Exception)
                    {
                        
                    }

                    if(Initialization) break;
                }

            if (currentModel != Model) return;
            if (!Initialization)
            {
                if (Model.Dmode == Downloadmode.XunLiYunMode)
                {
                    if (OnError != null)
                    OnError(this, new Exception("Subscriber required!"));
                    return;
                }
                XunLaiYunModel yunModel = new XunLaiYunModel(Model.MUri.ToString(), Downloadmode.XunLiYunMode, true);
                yunModel.OnSpeed = Model.OnSpeed;
                yunModel.SelectClearList = Model.SelectClearList;
                yunModel.Issubtitle = Model.Issubtitle;
                StartXunLaiYun(yunModel, top);
                return;
            }
            playingModel = Model;
            if(Model.MUri.IsFile)
            {
                axAPlayer1.Open(Model.MUri.LocalPath);
            }
            else
            {
                string md5 = Server.StreamMd5(Model.MUri.AbsoluteUri + Model.Length);
                server.SetIDownloadModel(Model, md5);
                if (top != 0)
                {
                    StartPosition = top;
                }
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("正在获取视频");
                stringBuilder.Append(serverPort);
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
                            if (cacheInfo.Length >= Int32.MaxValue)
                            {
                                XunLeiEvents(2202, "文件太大！");
                            }
                            else
                            {
                                XunLeiEvents(2202, "缓存文件");
                            }
                        }
                        catch (Exception)
                        {
                            XunLeiEvents(2202, "文件太大！");
                        }
                    }
                    else
                    {
                        XunLeiEvents(2202, "缓存文件");
                    }
                    this.Cachefilename = cachefilename;
                }
                else
                {
                    this.Cachefilename = null;
                }
                axAPlayer1.Open(stringBuilder.ToString());
            }
            if (OnStartPlay != null) OnStartPlay(this, Model);

            }).Start();

        }
    }
}
