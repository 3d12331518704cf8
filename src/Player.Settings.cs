/*
 * Exposes the Player control's settings as typed properties over a string configuration, which is
 * reached through GetConfig and SetConfig with numeric keys. Integer settings are written with
 * ToString and parsed with Convert.ToInt32. Flags are encoded as "1" and "0", and list settings
 * are split on semicolons. Most getters and setters go straight to that configuration with no
 * caching; IsLocalBuffer, LocalBufferPath and ClearBufferfileLength are held in fields of this
 * class instead.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MPlayer
{
    public partial class Player : UserControl, IPlayerEvents
    {
		/// <summary>
		/// The speed round-trips as decimal text, so 150 is sent as "150" and read back as 150.
		/// Convert.ToInt32 returns 0 for a null string and throws FormatException for text that is
		/// not a whole number, and the other integer getters here share this behaviour.
		/// </summary>
		[Category("播放器")]
		[Description("播放速度,100-为正常速度,>100为快速播放,<100 为慢速播放")]
		[Browsable(false)]
		public int PlaySpeed
		{
			get
			{
				return Convert.ToInt32(this.GetConfig(104));
			}
			set
			{
				this.SetConfig(104, value.ToString());
			}
		}
		/// <summary>
		/// Flag settings like this one read true only when the stored text is exactly "1"; "0",
		/// "true", an empty string or null all read false. The setter writes only "1" or "0", so
		/// the values it writes always round-trip.
		/// </summary>
		[Browsable(false)]
		[Category("播放器")]
		[Description("获取或设置是否开启硬件加速，true-开启，false-不开启")]
		public bool SpeedupEnable
		{
			get
			{
				return "1" == this.GetConfig(209);
			}
			set
			{
				this.SetConfig(209, value ? "1" : "0");
			}
		}
		[Browsable(false)]
		[Description("查询色彩调节功能是否可用，false-不可用，true-可用")]
		[Category("播放器")]
		public bool Videoadjustusable
		{
			get
			{
				return "1" == this.GetConfig(213);
			}
			set
			{
				this.SetConfig(213, value ? "1" : "0");
			}
		}
		/// <summary>
		/// The 0-100 range is not checked here; any int, negative ones included, is passed on as
		/// its decimal text.
		/// </summary>
		[Description("亮度调节，范围 0-100，默认50")]
		[Browsable(false)]
		[Category("播放器")]
		public int Brightness
		{
			get
			{
				return Convert.ToInt32(this.GetConfig(214));
			}
			set
			{
				this.SetConfig(214, value.ToString());
			}
		}
		[Browsable(false)]
		[Category("播放器")]
		[Description("对比度调节，范围 0-100，默认50")]
		public int Contrast
		{
			get
			{
				return Convert.ToInt32(this.GetConfig(215));
			}
			set
			{
				this.SetConfig(215, value.ToString());
			}
		}
		[Category("播放器")]
		[Description("饱和度调节，范围 0-100，默认50")]
		[Browsable(false)]
		public int Saturation
		{
			get
			{
				return Convert.ToInt32(this.GetConfig(216));
			}
			set
			{
				this.SetConfig(216, value.ToString());
			}
		}
		[Category("播放器")]
		[Browsable(false)]
		[Description("灰暗度调节，范围 0-100，默认50")]
		public int Obscuration
		{
			get
			{
				return Convert.ToInt32(this.GetConfig(217));
			}
			set
			{
				this.SetConfig(217, value.ToString());
			}
		}
		[Browsable(false)]
		[Category("播放器")]
		[Description("查询视频图像处理功能是否可用")]
		public bool Imageprocessusable
		{
			get
			{
				return "1" == this.GetConfig(301);
			}
			set
			{
				this.SetConfig(301, value ? "1" : "0");
			}
		}
		[Category("播放器")]
		[Browsable(false)]
		[Description("水平翻转, true-翻转, false-不翻转")]
		public bool ImageflipH
		{
			get
			{
				return "1" == this.GetConfig(302);
			}
			set
			{
				this.SetConfig(302, value ? "1" : "0");
			}
		}
		[Browsable(false)]
		[Category("播放器")]
		[Description("垂直翻转, true-翻转, false-不翻转")]
		public bool ImageflipV
		{
			get
			{
				return "1" == this.GetConfig(303);
			}
			set
			{
				this.SetConfig(303, value ? "1" : "0");
			}
		}
		[Category("播放器")]
		[Description("图像旋转, 参数为旋转度数(0-360)")]
		[Browsable(false)]
		public int Imagerotate
		{
			get
			{
				// Unlike the other integer getters, a value that fails to parse is swallowed and
				// reported as 0, so callers cannot tell an unparsable rotation from no rotation.
				try
				{
					return Convert.ToInt32(this.GetConfig(304));
				}
				catch (Exception ex)
				{
				}
				return 0;
			}
			set
			{
				this.SetConfig(304, value.ToString());
			}
		}
		[Category("播放器")]
		[Description("画质增强, true-开启, false-不开启")]
		[Browsable(false)]
		public bool Imagenormalizeenable
		{
			get
			{
				return "1" == this.GetConfig(305);
			}
			set
			{
				this.SetConfig(305, value ? "1" : "0");
			}
		}
		[Category("播放器")]
		[Description("画质对比, true-开启, false-不开启")]
		[Browsable(false)]
		public bool Imagenormalizecompare
		{
			get
			{
				return "1" == this.GetConfig(306);
			}
			set
			{
				this.SetConfig(306, value ? "1" : "0");
			}
		}
		[Category("播放器")]
		[Description("音轨列表, 格式: 音轨1;音轨2")]
		[Browsable(false)]
		public string[] Audiotracklist
		{
			get
			{
				// Splitting an empty list yields a one-element array holding an empty string, not
				// an empty array, so callers should check for that before treating the first entry
				// as a real track.
				return this.GetConfig(402).Split(new char[]
				{
					';'
				});
			}
		}
		[Description("获取或设置当前音轨索引, Audiotracklist 索引值从 0 开始")]
		[Category("播放器")]
		[Browsable(false)]
		public int Audiotrackcurrent
		{
			get
			{
				// The index is not checked against the length of Audiotracklist in either
				// direction.
				return Convert.ToInt32(this.GetConfig(403));
			}
			set
			{
				this.SetConfig(403, value.ToString());
			}
		}
		[Description("查询系统声音设备列表")]
		[Browsable(false)]
		[Category("播放器")]
		public string[] Sounddevicelist
		{
			get
			{
				return this.GetConfig(10).Split(new char[]
				{
					';'
				});
			}
		}
		[Description("获取或设置当前音轨索引, Sounddevicelist 索引值从 0 开始")]
		[Browsable(false)]
		[Category("播放器")]
		public int Sounddevicecurrent
		{
			get
			{
				// The device index is read only while State is PS_PLAY. In any other state, or if
				// reading or parsing fails, 0 comes back, which is indistinguishable from the
				// first entry of Sounddevicelist.
				if (this.State == PlayState.PS_PLAY)
				{
					int result;
					try
					{
						result = Convert.ToInt32(this.GetConfig(11));
						return result;
					}
					catch (Exception ex)
					{
					}
				}
				return 0;
			}
			set
			{
				// Errors from SetConfig are swallowed, so a failed device change is not reported
				// to the caller.
				try
				{
					this.SetConfig(11, value.ToString());
				}
				catch (Exception ex)
				{
				}
			}
		}
		[Category("播放器")]
		[Browsable(false)]
		[Description("true静音&false正常")]
		public bool Soundsilent
		{
			get
			{
				return "1" == this.GetConfig(12);
			}
			set
			{
				this.SetConfig(12, value ? "1" : "0");
			}
		}
		[Browsable(false)]
		[Description("获取或设置声道映射, Default-立体声, Left-左声道, Right-右声道, Mix-左右混合")]
		[Category("播放器")]
		public ChannelEnum Audiochannel
		{
			get
			{
				string propertyValue = this.GetConfig(404);
				// Enum.IsDefined with a string matches member names exactly and case-sensitively.
				// "Left" parses, but "left" or a numeric string such as "1" falls back to Default.
				if (Enum.IsDefined(typeof(ChannelEnum), propertyValue))
				{
					return (ChannelEnum)Enum.Parse(typeof(ChannelEnum), propertyValue);
				}
				return ChannelEnum.Default;
			}
			set
			{
				// The member name, not its number, is written, which is the form the getter
				// recognises; a value set here therefore reads back unchanged.
				this.SetConfig(404, value.ToString());
			}
		}
		[Browsable(false)]
		[Description("声道延时设置, +值为延后, -值为提前, 单位毫秒")]
		[Category("播放器")]
		public int Audiotimeshift
		{
			get
			{
				// Negative shifts are carried as text with a leading minus: -200 is written as
				// "-200" and parses back to -200.
				return Convert.ToInt32(this.GetConfig(405));
			}
			set
			{
				this.SetConfig(405, value.ToString());
			}
		}
		[Description("统一音量功能, true-开启, false-不开启")]
		[Browsable(false)]
		[Category("播放器")]
		public bool Audionormalize
		{
			get
			{
				return "1" == this.GetConfig(406);
			}
			set
			{
				this.SetConfig(406, value ? "1" : "0");
			}
		}
		[Browsable(false)]
		[Description("播放时智能去除当前视频黑边 (只是渲染时去除，不改变视频内容)")]
		[Category("播放器")]
		public bool Clipblackbandenable
		{
			get
			{
				return "1" == this.GetConfig(207);
			}
			set
			{
				this.SetConfig(207, value ? "1" : "0");
			}
		}
		[Description("查询字幕加载功能是否可用")]
		[Category("播放器")]
		[Browsable(false)]
		public bool Subtilteusable
		{
			get
			{
				return "1" == this.GetConfig(501);
			}
			set
			{
				this.SetConfig(501, value ? "1" : "0");
			}
		}
		[Description("外挂字幕的文件名，例如：c:\\subtitle.srt")]
		[Category("播放器")]
		[Browsable(false)]
		public string Subtiltefilename
		{
			get
			{
				return this.GetConfig(503);
			}
			set
			{
				// The file name is passed through as given, with no check that the file exists or
				// has a subtitle extension.
				this.SetConfig(503, value);
			}
		}
		[Category("播放器")]
		[Browsable(false)]
		[Description("显示或隐藏字幕，false-隐藏，true-显示")]
		public bool Subtitleshow
		{
			get
			{
				return "1" == this.GetConfig(504);
			}
			set
			{
				this.SetConfig(504, value ? "1" : "0");
			}
		}
		[Description("当前加载的字幕的可用语言列表，用;分割，例如：chinese;english")]
		[Category("播放器")]
		[Browsable(false)]
		public string[] Subtitlelanguagelist
		{
			get
			{
				// As with Audiotracklist, an empty language list comes back as a single empty
				// entry, and Subtitlelangeuagecurrent indexes into this array.
				return this.GetConfig(505).Split(new char[]
				{
					';'
				});
			}
		}
		[Browsable(false)]
		[Category("播放器")]
		[Description("当前选择的字幕语言索引")]
		public int Subtitlelangeuagecurrent
		{
			get
			{
				return Convert.ToInt32(this.GetConfig(506));
			}
			set
			{
				this.SetConfig(506, value.ToString());
			}
		}
		[Browsable(false)]
		[Category("播放器")]
		[Description("播放 HTTP 网络视频时，失败重连次数，默认为 5 次")]
		public int Httpfailreconnectcount
		{
			get
			{
				// The retry count and the interval below follow the same decimal-text convention;
				// neither is range-checked here.
				return Convert.ToInt32(this.GetConfig(1102));
			}
			set
			{
				this.SetConfig(1102, value.ToString());
			}
		}
		[Description("HTTP 重连间隔，默认为 500 毫秒")]
		[Browsable(false)]
		[Category("播放器")]
		public int Httpfailreconnectinterval
		{
			get
			{
				return Convert.ToInt32(this.GetConfig(1103));
			}
			set
			{
				this.SetConfig(1103, value.ToString());
			}
		}
		[Browsable(false)]
		[Description("设置工作模式，false-常规，true-直播，默认为 false")]
		[Category("播放器")]
		public bool Httplive
		{
			get
			{
				return "1" == this.GetConfig(1104);
			}
			set
			{
				this.SetConfig(1104, value ? "1" : "0");
			}
		}
		[Description("设置 HTTP 请求头中带的 Cookie 字符串，默认为无")]
		[Browsable(false)]
		[Category("播放器")]
		public string Httpcookie
		{
			get
			{
				return this.GetConfig(1105);
			}
			set
			{
				this.SetConfig(1105, value.ToString());
			}
		}
		/// <summary>
		/// This flag lives only in a field and is not passed to SetConfig by this property.
		/// Together with ClearBufferfileLength, it is one of only two properties marked browsable,
		/// so the designer shows just these two.
		/// </summary>
		[Description("是否开启本地缓冲")]
		[Browsable(true)]
		[Category("播放器")]
		public bool IsLocalBuffer
		{
			get
			{
				return this.isLocalBuffer;
			}
			set
			{
				this.isLocalBuffer = value;
			}
		}
		[Browsable(false)]
		[Description("本地缓冲路径")]
		[Category("播放器")]
		public string LocalBufferPath
		{
			get
			{
				// The default path is built lazily on the first read and then cached. Assigning
				// null later makes the next read rebuild it from the application base directory.
				if (this.localBufferPath == null)
				{
					string text = AppDomain.CurrentDomain.BaseDirectory;
					// This step ensures exactly one backslash before the folder name. A base
					// directory of "C:\App" and one of "C:\App\" both give "C:\App\Buffer".
					if (text.Substring(text.Length - 1) != "\\")
					{
						text = text + "\\";
					}
					this.localBufferPath = text + "Buffer";
				}
				return this.localBufferPath;
			}
			set
			{
				this.localBufferPath = value;
			}
		}
		[Browsable(false)]
		[Description("在线播放时本地缓存文件名,如设置为空字符串，则不缓存到本地;该参数默认值为空字符串;缓存文件也可以用 APlayer 打开继续播放.")]
		[Category("播放器")]
		public string Cachefilename
		{
			get
			{
				return this.GetConfig(2201);
			}
			// The setter is private, so only code inside Player can choose the cache file name.
			private set
			{
				this.SetConfig(2201, value);
			}
		}
		[Category("播放器")]
		[Browsable(false)]
		[Description("读取整个缓存中已下载块信息列表，格式“110100111010...”，其中每个字符代表一个缓存块（大小640KB），这些块从文件头开始顺序排列，如果该块下载完成了则为1，否则为0")]
		public string Cachedownloadlist
		{
			get
			{
				// Each character is one block in file order. For example, "1101" means blocks 0, 1
				// and 3 have finished downloading and block 2 has not. The text is returned raw;
				// nothing here parses or counts it.
				return this.GetConfig(2203);
			}
		}
		[Description("缓冲文件大小")]
		[Category("播放器")]
		[Browsable(true)]
		public long ClearBufferfileLength
		{
			get
			{
				// Like IsLocalBuffer, this length is kept only in a field and is not written to
				// the configuration by this property.
				return this.clearBufferfileLength;
			}
			set
			{
				this.clearBufferfileLength = value;
			}
		}
	}
}
