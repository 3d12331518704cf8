/*
 * A Windows Forms control that wraps an ActiveX player (axPlayer) and a local Server listening on
 * a free TCP port, and plays IDownloadModel items through them. ServerStart must run before Open,
 * because Open calls the server's ClientThreadAbort without a null check. Open closes the current
 * playback and aborts any earlier open thread, then runs Start(Model, top) on a new thread through
 * OpenWorker. Most properties forward to numbered config IDs through GetConfig and SetConfig, and
 * Floor turns the player's millisecond values into hh:mm:ss text.
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;
using System.IO;
using System.Management;
using DownloadService;
namespace MPlayer
{
    public partial class Player : UserControl, IPlayerEvents
    {
        /// <summary>
        /// Created in ServerStart on the chosen port; Open dereferences it unconditionally.
        /// </summary>
        private Server server;

        /// <summary>
        /// Filled by getFreeTcpPort in ServerStart before the Server is constructed with it.
        /// </summary>
        private int port;

        /// <summary>
        /// The model being played; ServerStop stops it and Close sets it to null, so PlayModel
        /// returns null after Close.
        /// </summary>
        private IDownloadModel playModel;

        private IDownloadModel nextModel;

        /// <summary>
        /// Reset to false by both Stop and Open before the ActiveX player is closed.
        /// </summary>
        private bool isOpened;

        /// <summary>
        /// The thread that runs OpenWorker.Run; Stop and Open abort it while it is alive, so at
        /// most one open started here is in progress.
        /// </summary>
        private Thread openThread;

        private string localBufferPath;

        private Action<object, MessageEvent> onMessage;

        private Action<object, StateChangedEvent> onStateChanged;

        private Action<object, EventArgs> onOpenSucceeded;

        private Action<object, SeekCompletedEvent> onSeekCompleted;

        private Action<object, BufferEvent> onBuffer;

        private Action<object, EventArgs> onVideoSizeChanged;

        private Action<object, DownloadCodecEvent> onDownloadCodec;

        private Action<object, EventEvent> onEvent;

        private Action<object, EventArgs> onPlaysuccess;

        private Action<object, EventArgs> playbackends;

        private Action<object, Exception> onPlayException;

        private Action<object, IDownloadModel> onModelanalysiscomplete;

        private bool playSucceeded;

        private ThreadStart clearBufferFolderStart;

        private IContainer components;

        private System.Windows.Forms.Timer timer;

        private bool timerFlag;

        private long timerValue;

        private bool closingFlag;

        private AxAPlayer3Lib.AxPlayer axPlayer;

        private bool isClearBufferfile;

        private bool isLocalBuffer;

        private long clearBufferfileLength;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Player() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Scans every drive and keeps the fixed drive with the most free space. Because maxSpace
        /// starts at 0 and the test is strict, "C:\\" is returned when there is no fixed drive or
        /// every fixed drive has zero free space, and on a tie the earlier drive wins. Example: C:
        /// with 10 GB free and D: with 50 GB free returns "D:\\".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Getmaximumpartition() {
            long maxSpace = 0L;
            string result = "C:\\";
            DriveInfo[] drives = DriveInfo.GetDrives();
            for (int i = 0; i < drives.Length; i++)
            {
                DriveInfo drive = drives[i];
                if (drive.DriveType == DriveType.Fixed && maxSpace < drive.TotalFreeSpace)
                {
                    maxSpace = drive.TotalFreeSpace;
                    result = drive.Name;
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
        }

        /// <summary>
        /// Queries WMI Win32_Processor. The loop overwrites processorId on each instance, so with
        /// several processors the last one's ID is returned, and with none the empty string is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCPUInfo() {
            string processorId = String.Empty;
            using (ManagementClass processorClass = new ManagementClass("Win32_Processor"))
            using (ManagementObjectCollection instances = processorClass.GetInstances())
            {
                foreach (ManagementObject processor in instances)
                {
                    // Disposes each ManagementObject once its ProcessorId has been read.
                    using (processor)
                    {
                        processorId = processor.Properties["ProcessorId"].Value.ToString();
                    }
                }
            }
            return processorId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ServerStart() {
            try
            {
                if (!this.DesignMode)
                {
                    this.port = this.getFreeTcpPort();
                    this.server = new Server(this.port);
                    // Start is called only when bOK is false on the newly built server.
                    if (!this.server.bOK)
                    {
                        this.server.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.onPlayException != null)
                {
                    this.onPlayException(this, ex);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ServerStop() {
            try
            {
                if (this.server != null)
                {
                    this.server.Stop();
                }
                if (this.playModel != null)
                {
                    this.playModel.Stop();
                }
            }
            catch (Exception)
            {
            }
        }

        [Browsable(false)]
        [Description("解码器路径，允许用户自定义解码器的存放路径，默认为 APlayer.DLL 所在的路径的 codecs 目录")]
        [Category("播放器")]
        private string Codecspath {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.GetConfig(2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.SetConfig(2, value);
            }
        }

        [Category("播放器")]
        [Browsable(false)]
        [Description("屏蔽的解码器 CLSID 列表")]
        public string Codecsdisablelist {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.GetConfig(3);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.SetConfig(3, value);
            }
        }

        [Category("播放器")]
        [Description("当前播放的媒体文件的文件大小")]
        [Browsable(false)]
        public long Filesize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return Convert.ToInt64(this.GetConfig(5));
            }
        }

        [Category("播放器")]
        [Description("播放结果")]
        [Browsable(false)]
        public Playresultclass Playresult {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                string result = this.GetConfig(7);
                if (result != null)
                {
                    if (result.Equals("0"))
                    {
                        return new Playresultclass(PlayresultEnum.Complete, "播放完成");
                    }
                    if (result.Equals("1"))
                    {
                        return new Playresultclass(PlayresultEnum.Activeoff, "主动关闭");
                    }
                }
                return new Playresultclass(PlayresultEnum.Playfails, result);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Stop() {
            if (this.openThread != null && this.openThread.IsAlive)
            {
                this.openThread.Abort();
            }
            this.isOpened = false;
            this.axPlayer.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Close() {
            this.Stop();
            this.playModel = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int GetBufferProgress() {
            return this.axPlayer.GetBufferProgress();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetConfig(int nConfigId) {
            return this.axPlayer.GetConfig(nConfigId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int IsSeeking() {
            return this.axPlayer.IsSeeking();
        }

        [Description("播放模型")]
        [Category("播放器")]
        [Browsable(false)]
        public IDownloadModel PlayModel {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.playModel;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Open(IDownloadModel Model, int top) {
            if (this.State != PlayState.PS_CLOSING)
            {
                this.isOpened = false;
                this.axPlayer.Close();
            }
            this.server.ClientThreadAbort();
            if (!string.IsNullOrEmpty(Model.Url))
            {
                if (this.openThread != null && this.openThread.IsAlive)
                {
                    this.openThread.Abort();
                }
                this.OpenInThread(Model, top);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenInThread(IDownloadModel Model, int top) {
            OpenWorker worker = new OpenWorker();
            worker.Model = Model;
            worker.top = top;
            worker.Owner = this;
            this.openThread = new Thread(new ThreadStart(worker.Run));
            this.openThread.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenAsync(IDownloadModel Model, int top) {
            AsyncOpenWorker worker = new AsyncOpenWorker();
            worker.Model = Model;
            worker.top = top;
            worker.Owner = this;
            worker.Initialization = false;
            this.RunInBackground(worker.DoWork, worker.Completed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunInBackground(Func work, Func completed) {
            DelegateClass.StartFunc(this, work, completed);
        }

        /// <summary>
        /// Takes object so it fits a callback that passes an untyped argument; the cast throws
        /// InvalidCastException for anything that is not a Player.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokePlay(object player) {
            ((Player)player).Play();
        }

        private sealed class OpenWorker
        {
            public IDownloadModel Model;

            public int top;

            public Player Owner;

            public void Run() {
                this.Owner.Start(this.Model, this.top);
            }
        }

        private sealed class AsyncOpenWorker
        {
            public IDownloadModel Model;

            public int top;

            public Player Owner;

            public bool Initialization;

            public void DoWork() {
                this.Owner.Start(this.Model, this.top);
            }

            public void Completed() {
                this.Initialization = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Pause() {
            this.axPlayer.Pause();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Play() {
            this.axPlayer.Play();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetConfig(int nConfigId, string strValue) {
            return this.axPlayer.SetConfig(nConfigId, strValue) == 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetCustomLogo(int nLogo) {
            this.axPlayer.SetCustomLogo(nLogo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Floor(int Position) {
            StringBuilder text = new StringBuilder();
            // Position / 3600000 is already integer division, so Math.Floor does not change the
            // value.
            text.Append(Math.Floor(Convert.ToDouble(Position / 3600000)).ToString("00"));
            text.Append(":");
            text.Append(Math.Floor(Convert.ToDouble(Position % 3600000 / 60000)).ToString("00"));
            text.Append(":");
            text.Append((Position % 3600000 % 60000 / 1000).ToString("00"));
            return text.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Aspectratiocustom(int VWidth, int VHeight) {
            this.SetConfig(204, string.Format("{0};{1}", VWidth, VHeight));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Aspectratiocustom(string VWidthVHeight) {
            this.SetConfig(204, VWidthVHeight);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Cachecompleted(string filename) {
            return this.SetConfig(2204, filename);
        }

        [Category("播放器")]
        [Browsable(false)]
        [Description("视频宽高")]
        public Size VideoSize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return new Size(this.axPlayer.GetVideoWidth(), this.axPlayer.GetVideoHeight());
            }
        }

        [Description("声音 0 - 1000")]
        [Category("播放器")]
        [Browsable(true)]
        public int Volume {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.axPlayer.GetVolume();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.axPlayer.SetVolume(value);
            }
        }

        [Description("播放总进度")]
        [Category("播放器")]
        [Browsable(false)]
        public int Duration {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.axPlayer.GetDuration();
            }
        }

        [Category("播放器")]
        [Browsable(false)]
        [Description("字符串播放总进度")]
        public string DurationString {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.Floor(this.Duration);
            }
        }

        [Description("播放进度")]
        [Category("播放器")]
        [Browsable(false)]
        public int Position {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.axPlayer.GetPosition();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.axPlayer.SetPosition(value);
            }
        }

        [Description("字符串播放进度")]
        [Browsable(false)]
        [Category("播放器")]
        public string PositionString {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.Floor(this.Position);
            }
        }

        [Category("播放器")]
        [Description("播放状态")]
        [Browsable(false)]
        public PlayState State {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (PlayState)this.axPlayer.GetState();
            }
        }

        [Category("播放器")]
        [Description("获取或设置文件打开后跳到哪里开始播放,单位毫秒")]
        [Browsable(false)]
        public int StartPosition {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return Convert.ToInt32(this.GetConfig(102));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.SetConfig(102, value.ToString());
            }
        }
    }
}
