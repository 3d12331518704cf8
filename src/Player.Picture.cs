/*
 * Exposes overlay-picture and network-buffer options of the player engine as control properties,
 * and finds a free local port. Almost every property passes a PlayOpt option number to GetConfig
 * or SetConfig and converts the engine's string to or from an int, bool, Size, Point or Rectangle.
 * Three events use lock-free add and remove accessors over their backing delegate fields. The port
 * search tries numbers from 5000 upward and checks each against the ports currently held by TCP
 * listeners, UDP listeners and TCP connections.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Windows.Forms;
using 网络 = System.Net.NetworkInformation;
using System.Net;
using System.Collections;
using System.Threading;
using APlayerLib;

namespace MPlayer
{
    public partial class Player : UserControl, IPlayerEvents
    {


        /// <summary>
        /// Unlike the properties below, this one never calls the engine and only stores to or reads
        /// from the isClearBufferfile field.
        /// </summary>
        [Category("播放器")]
        [Browsable(true)]
        [Description("是否开启自动清除缓冲文件")]
        public bool IsClearBufferfile
        {
            get
            {
                return this.isClearBufferfile;
            }
            set
            {
                this.isClearBufferfile = value;
            }
        }

        /// <summary>
        /// The "cachefile;mediafile" string is passed to SetConfig unchanged, and the getter
        /// returns the engine's raw string, so neither half is parsed or checked here.
        /// </summary>
        [Browsable(false)]
        [Category("播放器")]
        [Description("把缓存文件转换成媒体文件，参数格式：\"缓存文件名;媒体文件名\"，即使未下载完成的缓存文件也能转换成媒体文件，不过未完成的数据块被填充为0")]
        public string Cacheconvert
        {
            get
            {
                return this.GetConfig((int)PlayOpt.GAMP_CACHECONVERT);
            }
            set
            {
                this.SetConfig((int)PlayOpt.GAMP_CACHECONVERT, value);
            }
        }

        /// <summary>
        /// Convert.ToInt32 gives 0 if GetConfig returns null and throws FormatException for
        /// non-numeric text. The setter sends the count as decimal text.
        /// </summary>
        [Browsable(false)]
        [Category("播放器")]
        [Description("设置当网络没有读取到数据时，等待多少个视频帧进入缓冲（可以通过视频帧率换算成时间），默认为 500")]
        public int Networkbufferenter
        {
            get
            {
                return Convert.ToInt32(this.GetConfig((int)PlayOpt.GAMP_BUFFERENTER));
            }
            set
            {
                this.SetConfig((int)PlayOpt.GAMP_BUFFERENTER, value.ToString());
            }
        }

        /// <summary>
        /// The string is converted the same way as Networkbufferenter, so null reads as 0 and
        /// non-numeric text throws.
        /// </summary>
        [Browsable(false)]
        [Category("播放器")]
        [Description("设置在缓冲状态下，缓冲多少个帧退出缓冲，默认为 1000")]
        public int Networkbufferleave
        {
            get
            {
                return Convert.ToInt32(this.GetConfig((int)PlayOpt.GAMP_BUFFERLEAVE));
            }
            set
            {
                this.SetConfig((int)PlayOpt.GAMP_BUFFERLEAVE, value.ToString());
            }
        }

        /// <summary>
        /// Reading and writing go through the same int-to-string conversion as the other buffer
        /// counts.
        /// </summary>
        [Browsable(false)]
        [Category("播放器")]
        [Description("设置未缓冲状态下，最多预先读取多少个帧，即数据读取时间点超前当前播放时间点的距离。")]
        public int Networknobufferdry
        {
            get
            {
                return Convert.ToInt32(this.GetConfig((int)PlayOpt.GAMP_NOBUFFERDRY));
            }
            set
            {
                this.SetConfig((int)PlayOpt.GAMP_NOBUFFERDRY, value.ToString());
            }
        }

        /// <summary>
        /// The option is read as an int, and a value can also be written through the same option
        /// number.
        /// </summary>
        [Description("查询视频叠图加功能是否可用")]
        [Category("播放器")]
        [Browsable(false)]
        public int Pictureusable
        {
            get
            {
                return Convert.ToInt32(this.GetConfig((int)PlayOpt.PICTURE_USABLE));
            }
            set
            {
                this.SetConfig((int)PlayOpt.PICTURE_USABLE, value.ToString());
            }
        }

        /// <summary>
        /// Only the exact string "1" reads as true. Null, "0", "true" or any other text reads as
        /// false, and the setter writes "1" or "0".
        /// </summary>
        [Category("播放器")]
        [Description("激活视频叠图加功能, true-激活, false-不激活")]
        [Browsable(false)]
        public bool Pictureenable
        {
            get
            {
                return this.GetConfig((int)PlayOpt.PICTURE_ENABLE) == "1";
            }
            set
            {
                this.SetConfig((int)PlayOpt.PICTURE_ENABLE, value ? "1" : "0");
            }
        }

        [Browsable(false)]
        [Description("获取图像可叠加区域，坐标基于视频窗口,")]
        [Category("播放器")]
        public Rectangle Picturebound
        {
            get
            {
                // The engine reports the area as "left;top;right;bottom", and right and bottom are
                // turned into width and height. For example, "10;20;330;260" gives Rectangle(10,
                // 20, 320, 240).
                string text = this.GetConfig((int)PlayOpt.PICTURE_BOUND);
                if (!string.IsNullOrEmpty(text))
                {
                    // A string with fewer than four fields makes the indexing below throw
                    // IndexOutOfRangeException. Null or empty text skips parsing and returns an
                    // all-zero rectangle.
                    string[] array = text.Split(new char[]
                    {
                        ';'
                    });
                    int left = Convert.ToInt32(array[0]);
                    int top = Convert.ToInt32(array[1]);
                    int width = Convert.ToInt32(array[2]) - left;
                    int height = Convert.ToInt32(array[3]) - top;
                    return new Rectangle(left, top, width, height);
                }
                return default(Rectangle);
            }
        }

        [Category("播放器")]
        [Browsable(false)]
        [Description("获取图像宽度,高度 单位像素。")]
        public Size Picturesize
        {
            get
            {
                Size result;
                // Any exception while reading or converting either dimension is swallowed and
                // gives Size(0, 0). A zero size can therefore mean "not reported" as well as
                // "unparseable".
                try
                {
                    result = new Size(Convert.ToInt32(this.GetConfig((int)PlayOpt.PICTURE_WIDTH)), Convert.ToInt32(this.GetConfig((int)PlayOpt.PICTURE_HEIGHT)));
                }
                catch (Exception)
                {
                    return default(Size);
                }
                return result;
            }
        }

        [Description("获取或设置叠加图像水平位置,垂直位置,单位像素")]
        [Browsable(false)]
        [Category("播放器")]
        public Point PicturePoint
        {
            get
            {
                Point result;
                // As with Picturesize, a read or conversion failure on either coordinate yields
                // Point(0, 0) instead of throwing.
                try
                {
                    result = new Point(Convert.ToInt32(this.GetConfig((int)PlayOpt.PICTURE_X)), Convert.ToInt32(this.GetConfig((int)PlayOpt.PICTURE_Y)));
                }
                catch (Exception)
                {
                    return default(Point);
                }
                return result;
            }
            set
            {
                // X and Y go to the engine in two separate SetConfig calls, X first.
                this.SetConfig((int)PlayOpt.PICTURE_X, value.X.ToString());
                this.SetConfig((int)PlayOpt.PICTURE_Y, value.Y.ToString());
            }
        }

        /// <summary>
        /// The value is sent as decimal text with no clamping here, so staying within the 0-255
        /// range is left to the caller.
        /// </summary>
        [Category("播放器")]
        [Description("获取或设置叠加图像的 alpha 值，范围 0-255，0为完全透明，255为完全不透明")]
        [Browsable(false)]
        public int Picturealpha
        {
            get
            {
                return Convert.ToInt32(this.GetConfig((int)PlayOpt.PICTURE_ALPHA));
            }
            set
            {
                this.SetConfig((int)PlayOpt.PICTURE_ALPHA, value.ToString());
            }
        }

        /// <summary>
        /// The key is stored as a plain int, and -1 is passed through like any other number.
        /// </summary>
        [Browsable(false)]
        [Category("播放器")]
        [Description("图像颜色键，图像中颜色等于颜色键的区域自动完全透明，如果该值为-1，则使用图像自身的 Alpha 通道")]
        public int Picturecolorkey
        {
            get
            {
                return Convert.ToInt32(this.GetConfig((int)PlayOpt.PICTURE_COLORKEY));
            }
            set
            {
                this.SetConfig((int)PlayOpt.PICTURE_COLORKEY, value.ToString());
            }
        }

        /// <summary>
        /// Both directions carry the raw string. Neither the "x;y" input nor the 0/1/2 result is
        /// parsed or checked in this property.
        /// </summary>
        [Category("播放器")]
        [Browsable(false)]
        [Description("测试一个位置是否命中了所叠加的图像，格式：x;y，返回值，0-未命中，1-命中图像的矩形区域，2-命中图像的可见区域")]
        public string Picturehittest
        {
            get
            {
                return this.GetConfig((int)PlayOpt.PICTURE_HITTEST);
            }
            set
            {
                this.SetConfig((int)PlayOpt.PICTURE_HITTEST, value);
            }
        }

        /// <summary>
        /// The threshold is converted like the other int options, with null reading as 0.
        /// </summary>
        [Description("获取或设置命中测试的 alpha 下限，如果图像中某像素的 alpha 值小于该下限则不会被视为可命中的可见区域")]
        [Category("播放器")]
        [Browsable(false)]
        public int Picturehitalpha
        {
            get
            {
                return Convert.ToInt32(this.GetConfig((int)PlayOpt.PICTURE_HITALPHA));
            }
            set
            {
                this.SetConfig((int)PlayOpt.PICTURE_HITALPHA, value.ToString());
            }
        }

        [Description("设置一段文本作为叠加图像，值为文本内容")]
        [Browsable(false)]
        [Category("播放器")]
        public string Picturetext
        {
            get
            {
                return this.GetConfig((int)PlayOpt.PICTURE_TEXT);
            }
            set
            {
                // Null or empty text is ignored without calling SetConfig, so this setter cannot
                // clear text that was set before.
                if (!string.IsNullOrEmpty(value))
                {
                    this.SetConfig((int)PlayOpt.PICTURE_TEXT, value);
                }
            }
        }

        [Browsable(false)]
        [Category("播放器")]
        [Description("获取或设置叠加文本的字体，格式：fontname;fontsize;fontcolor;edge")]
        public PlayFont Picturefont
        {
            get
            {
                // Each read builds a new PlayFont from the engine string, so changing the returned
                // object has no effect until it is assigned back through the setter.
                return new PlayFont(this.GetConfig((int)PlayOpt.PICTURE_FONT));
            }
            set
            {
                // The engine receives whatever value.ToString() produces for the font.
                this.SetConfig((int)PlayOpt.PICTURE_FONT, value.ToString());
            }
        }

        /// <summary>
        /// The path is handed to the engine unchanged in both directions, without any existence or
        /// extension check here.
        /// </summary>
        [Browsable(false)]
        [Description("叠加一个 BMP 位图文件，值为文件的路径，例如：C:\test.bmp")]
        [Category("播放器")]
        public string PictureBMPfilename
        {
            get
            {
                return this.GetConfig((int)PlayOpt.PICTURE_BMPFILE);
            }
            set
            {
                this.SetConfig((int)PlayOpt.PICTURE_BMPFILE, value);
            }
        }

        /// <summary>
        /// The path is passed through unchanged, the same as for the BMP property.
        /// </summary>
        [Browsable(false)]
        [Category("播放器")]
        [Description("叠加一个 PNG 图像文件，值为文件的路径，例如：C:\test.PNG")]
        public string PicturePNGfilename
        {
            get
            {
                return this.GetConfig((int)PlayOpt.PICTURE_PNGFILE);
            }
            set
            {
                this.SetConfig((int)PlayOpt.PICTURE_PNGFILE, value);
            }
        }

        /// <summary>
        /// The path is passed through unchanged, the same as for the BMP and PNG properties.
        /// </summary>
        [Browsable(false)]
        [Category("播放器")]
        [Description("叠加一个 SWF 动画文件，值为文件的路径，例如：C:\test.SWF")]
        public string PictureSWFfilename
        {
            get
            {
                return this.GetConfig((int)PlayOpt.PICTURE_SWFFILE);
            }
            set
            {
                this.SetConfig((int)PlayOpt.PICTURE_SWFFILE, value);
            }
        }

        [Category("播放器")]
        [Browsable(false)]
        [Description("获取或设置叠加 SWF 图像大小，格式：width;height，默认值：150;150")]
        public Size PictureSWFsize
        {
            get
            {
                // The loop runs at most once, because it either breaks on null or empty text or
                // returns. For example, "150;150" gives Size(150, 150).
                while (true)
                {
                    string text = this.GetConfig((int)PlayOpt.PICTURE_SWFSIZE);
                    if (string.IsNullOrEmpty(text))
                    {
                        break;
                    }
                    string[] array = text.Split(new char[]
                    {
                        ';'
                    });
                    // Only the first two fields are read, and a string without a ';' throws
                    // IndexOutOfRangeException at array[1].
                    return new Size(Convert.ToInt32(array[0]), Convert.ToInt32(array[1]));
                }
                return default(Size);
            }
            set
            {
                // The size is written as "width;height", the format the getter splits.
                this.SetConfig((int)PlayOpt.PICTURE_SWFSIZE, value.Width + ";" + value.Height);
            }
        }

        [Category("播放器")]
        [Browsable(true)]
        [Description("事件发生在用户在 APlayer 视频区域引发鼠标操作或者当 APlayer 视频区域拥有焦点时引发键盘操作时")]
        public event Action<object, MessageEvent> OnMessage
        {
            // This loop lets subscribers be added from several threads without a lock. It combines
            // the handler with a snapshot of the field and stores the result only if the field
            // still holds that snapshot, otherwise it retries with the newer value, so a
            // concurrent add is never lost.
            add
            {
                Action<object, MessageEvent> action;
                Action<object, MessageEvent> current = this.onMessage;
                do
                {
                    action = current;
                    Action<object, MessageEvent> value2 = (Action<object, MessageEvent>)Delegate.Combine(action, value);
                    current = Interlocked.CompareExchange<Action<object, MessageEvent>>(ref this.onMessage, value2, action);
                }
                while (current != action);
            }
            // Removal uses the same compare-and-retry loop with Delegate.Remove. Removing a
            // handler that was never added leaves the list as it was.
            remove
            {
                Action<object, MessageEvent> action;
                Action<object, MessageEvent> current = this.onMessage;
                do
                {
                    action = current;
                    Action<object, MessageEvent> value2 = (Action<object, MessageEvent>)Delegate.Remove(action, value);
                    current = Interlocked.CompareExchange<Action<object, MessageEvent>>(ref this.onMessage, value2, action);
                }
                while (current != action);
            }
        }

        [Browsable(true)]
        [Category("播放器")]
        [Description("事件发生在 APlayer 引擎状态改变后")]
        public event Action<object, StateChangedEvent> OnStateChanged
        {
            // This event uses the same lock-free combine-and-retry pattern as OnMessage, on the
            // onStateChanged field.
            add
            {
                Action<object, StateChangedEvent> action;
                Action<object, StateChangedEvent> current = this.onStateChanged;
                do
                {
                    action = current;
                    Action<object, StateChangedEvent> value2 = (Action<object, StateChangedEvent>)Delegate.Combine(action, value);
                    current = Interlocked.CompareExchange<Action<object, StateChangedEvent>>(ref this.onStateChanged, value2, action);
                }
                while (current != action);
            }
            remove
            {
                Action<object, StateChangedEvent> action;
                Action<object, StateChangedEvent> current = this.onStateChanged;
                do
                {
                    action = current;
                    Action<object, StateChangedEvent> value2 = (Action<object, StateChangedEvent>)Delegate.Remove(action, value);
                    current = Interlocked.CompareExchange<Action<object, StateChangedEvent>>(ref this.onStateChanged, value2, action);
                }
                while (current != action);
            }
        }

        [Browsable(true)]
        [Description("发生在 APlayer 引擎成功打开一个媒体文件时")]
        [Category("播放器")]
        public event Action<object, EventArgs> OnOpenSucceeded
        {
            // This event also uses the lock-free add and remove loops, on the onOpenSucceeded
            // field.
            add
            {
                Action<object, EventArgs> action;
                Action<object, EventArgs> current = this.onOpenSucceeded;
                do
                {
                    action = current;
                    Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Combine(action, value);
                    current = Interlocked.CompareExchange<Action<object, EventArgs>>(ref this.onOpenSucceeded, value2, action);
                }
                while (current != action);
            }
            remove
            {
                Action<object, EventArgs> action;
                Action<object, EventArgs> current = this.onOpenSucceeded;
                do
                {
                    action = current;
                    Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Remove(action, value);
                    current = Interlocked.CompareExchange<Action<object, EventArgs>>(ref this.onOpenSucceeded, value2, action);
                }
                while (current != action);
            }
        }

        /// <summary>
        /// Candidates run from 5000 to 65534, since 65535 itself is never tried, and the lowest
        /// port not in use is returned. If every port is taken, the result is -1. Each candidate
        /// re-queries the system's connection tables through porttestHelper, so the cost grows with
        /// how many low ports are busy.
        /// </summary>
        private int getFreeTcpPort()
        {
            for (int i = 5000; i < 65535; i++)
            {
                if (porttestHelper(i))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// This collects the local port of every active TCP listener, UDP listener and TCP
        /// connection as boxed ints. A port held by several of these appears more than once, which
        /// does not affect the membership test that uses this list.
        /// </summary>
        private IList getPortBooks()
        {
            网络.IPGlobalProperties iPGlobalProperties = 网络.IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] tcpListeners = iPGlobalProperties.GetActiveTcpListeners();
            IPEndPoint[] udpListeners = iPGlobalProperties.GetActiveUdpListeners();
            网络.TcpConnectionInformation[] tcpConnections = iPGlobalProperties.GetActiveTcpConnections();
            IList list = new ArrayList();
            foreach (IPEndPoint endPoint in tcpListeners)
            {
                list.Add(endPoint.Port);
            }
            foreach (IPEndPoint endPoint in udpListeners)
            {
                list.Add(endPoint.Port);
            }
            foreach (网络.TcpConnectionInformation tcpConnectionInformation in tcpConnections)
            {
                list.Add(tcpConnectionInformation.LocalEndPoint.Port);
            }
            return list;
        }

        /// <summary>
        /// The result is true only when the port is absent from a fresh snapshot of in-use ports.
        /// The check does not reserve the port.
        /// </summary>
        private bool porttestHelper(int port)
        {
            bool flag = true;
            IList portBooks = getPortBooks();
            // Each element is unboxed to int here, which works because getPortBooks adds only int
            // port numbers.
            foreach (int port2 in portBooks)
            {
                if (port2 == port)
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }
    }
}
