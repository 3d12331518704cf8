using AxAPlayer3Lib;
using DownloadService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace MPlayer
{
	public partial class Player : UserControl, IPlayerEvents
	{
		[Category("播放器")]
		[Description("事件发生在用户进行一个 SetPosition 的异步调用完成后")]
		[Browsable(true)]
		public event Action<object, SeekCompletedEvent> OnSeekCompleted
		{
			add
			{
				Action<object, SeekCompletedEvent> action = KbwZQnHfR;
				Action<object, SeekCompletedEvent> action2;
				do
				{
					action2 = action;
					Action<object, SeekCompletedEvent> value2 = (Action<object, SeekCompletedEvent>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref KbwZQnHfR, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, SeekCompletedEvent> action = KbwZQnHfR;
				Action<object, SeekCompletedEvent> action2;
				do
				{
					action2 = action;
					Action<object, SeekCompletedEvent> value2 = (Action<object, SeekCompletedEvent>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref KbwZQnHfR, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Description("缓冲的百分比进度，取值范围 0 - 100，0 代表缓冲开始，100 代表缓冲结束。")]
		[Browsable(true)]
		[Category("播放器")]
		public event Action<object, BufferEvent> OnBuffer
		{
			add
			{
				Action<object, BufferEvent> action = ln9YMZO2Y;
				Action<object, BufferEvent> action2;
				do
				{
					action2 = action;
					Action<object, BufferEvent> value2 = (Action<object, BufferEvent>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref ln9YMZO2Y, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, BufferEvent> action = ln9YMZO2Y;
				Action<object, BufferEvent> action2;
				do
				{
					action2 = action;
					Action<object, BufferEvent> value2 = (Action<object, BufferEvent>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref ln9YMZO2Y, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Description("发生在所播放的视频的分辨率改变时")]
		[Category("播放器")]
		[Browsable(true)]
		public event Action<object, EventArgs> OnVideoSizeChanged
		{
			add
			{
				Action<object, EventArgs> action = h4xqQTK9X;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref h4xqQTK9X, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, EventArgs> action = h4xqQTK9X;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref h4xqQTK9X, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Category("播放器")]
		[Description("APlayer 引擎缺少的解码器的全路径。")]
		[Browsable(true)]
		public event Action<object, DownloadCodecEvent> OnDownloadCodec
		{
			add
			{
				Action<object, DownloadCodecEvent> action = YSl9XsRk1;
				Action<object, DownloadCodecEvent> action2;
				do
				{
					action2 = action;
					Action<object, DownloadCodecEvent> value2 = (Action<object, DownloadCodecEvent>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref YSl9XsRk1, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, DownloadCodecEvent> action = YSl9XsRk1;
				Action<object, DownloadCodecEvent> action2;
				do
				{
					action2 = action;
					Action<object, DownloadCodecEvent> value2 = (Action<object, DownloadCodecEvent>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref YSl9XsRk1, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Category("播放器")]
		[Description("在 APlayer 的特定扩展事件通知时发出")]
		[Browsable(true)]
		public event Action<object, EventEvent> OnEvent
		{
			add
			{
				Action<object, EventEvent> action = SJtyDloxP;
				Action<object, EventEvent> action2;
				do
				{
					action2 = action;
					Action<object, EventEvent> value2 = (Action<object, EventEvent>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref SJtyDloxP, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, EventEvent> action = SJtyDloxP;
				Action<object, EventEvent> action2;
				do
				{
					action2 = action;
					Action<object, EventEvent> value2 = (Action<object, EventEvent>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref SJtyDloxP, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Description("播放成功事件")]
		[Browsable(true)]
		[Category("播放器")]
		public event Action<object, EventArgs> OnPlaysuccess
		{
			add
			{
				Action<object, EventArgs> action = OFpIi6nKG;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref OFpIi6nKG, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, EventArgs> action = OFpIi6nKG;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref OFpIi6nKG, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Browsable(true)]
		[Category("播放器")]
		[Description("播放完成事件")]
		public event Action<object, EventArgs> Playbackends
		{
			add
			{
				Action<object, EventArgs> action = jOfWEadQb;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref jOfWEadQb, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, EventArgs> action = jOfWEadQb;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref jOfWEadQb, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Category("播放器")]
		[Description("错误")]
		[Browsable(true)]
		public event Action<object, Exception> OnPlayException
		{
			add
			{
				Action<object, Exception> action = W4qe0h8os;
				Action<object, Exception> action2;
				do
				{
					action2 = action;
					Action<object, Exception> value2 = (Action<object, Exception>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref W4qe0h8os, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, Exception> action = W4qe0h8os;
				Action<object, Exception> action2;
				do
				{
					action2 = action;
					Action<object, Exception> value2 = (Action<object, Exception>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref W4qe0h8os, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Browsable(true)]
		[Description("模型分析完成")]
		[Category("播放器")]
		public event Action<object, IDownloadModel> OnModelanalysiscomplete
		{
			add
			{
				Action<object, IDownloadModel> action = J9kjCfOnH;
				Action<object, IDownloadModel> action2;
				do
				{
					action2 = action;
					Action<object, IDownloadModel> value2 = (Action<object, IDownloadModel>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref J9kjCfOnH, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, IDownloadModel> action = J9kjCfOnH;
				Action<object, IDownloadModel> action2;
				do
				{
					action2 = action;
					Action<object, IDownloadModel> value2 = (Action<object, IDownloadModel>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref J9kjCfOnH, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnBuffer(object e, _IPlayerEvents_OnBufferEvent n)
		{
			if (ln9YMZO2Y != null)
			{
				ln9YMZO2Y(this, new BufferEvent(n.nPercent));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnDownloadCodec(object e, _IPlayerEvents_OnDownloadCodecEvent n)
		{
			if (YSl9XsRk1 != null)
			{
				YSl9XsRk1(this, new DownloadCodecEvent(n.strCodecPath));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnEvent(object e, _IPlayerEvents_OnEventEvent n)
		{
			if (SJtyDloxP != null)
			{
				SJtyDloxP(this, new EventEvent(n.nEventCode, n.nEventParam));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int LOWORD(int value)
		{
			return value & 0xFFFF;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int HIWORD(int value)
		{
			return value >> 16;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte LOWBYTE(ushort value)
		{
			return (byte)(value & 0xFF);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte HIGHBYTE(ushort value)
		{
			return (byte)(value >> 8);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnMessage(object e, _IPlayerEvents_OnMessageEvent n)
		{
			int num = n.nMessage;
			switch (num)
			{
			case 256:
			case 260:
				OnKeyDown(new KeyEventArgs((Keys)Enum.Parse(typeof(Keys), n.wParam.ToString())));
				break;
			case 257:
			case 261:
				OnKeyUp(new KeyEventArgs((Keys)Enum.Parse(typeof(Keys), n.wParam.ToString())));
				break;
			case 258:
				OnKeyPress(new KeyPressEventArgs((char)n.wParam));
				break;
			case 259:
				OnPreviewKeyDown(new PreviewKeyDownEventArgs((Keys)Enum.Parse(typeof(Keys), n.wParam.ToString())));
				break;
			case 512:
				OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				break;
			case 513:
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				break;
			case 514:
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				break;
			case 515:
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 2, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				break;
			case 516:
				OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				break;
			case 517:
				OnMouseUp(new MouseEventArgs(MouseButtons.Right, 1, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				OnMouseClick(new MouseEventArgs(MouseButtons.Right, 1, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				break;
			case 518:
				OnMouseDown(new MouseEventArgs(MouseButtons.Right, 2, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Right, 2, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				break;
			case 519:
				OnMouseDown(new MouseEventArgs(MouseButtons.Middle, 1, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				break;
			case 520:
				OnMouseUp(new MouseEventArgs(MouseButtons.Middle, 1, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				OnMouseClick(new MouseEventArgs(MouseButtons.Middle, 1, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				break;
			case 521:
				OnMouseDown(new MouseEventArgs(MouseButtons.Middle, 2, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Middle, 2, LOWORD(n.lParam), HIWORD(n.lParam), n.wParam));
				break;
			case 522:
				OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, LOWORD(n.lParam), HIWORD(n.lParam), HIWORD(n.wParam)));
				break;
			}
			if (cAStaTFOm != null)
			{
				cAStaTFOm(this, new MessageEvent(n.nMessage, n.wParam, n.lParam));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnOpenSucceeded(object e, EventArgs n)
		{
			isOpened = true;
			iZX5EldXm(this);
			if (OUqBfZTim != null)
			{
				OUqBfZTim(this, n);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnSeekCompleted(object e, _IPlayerEvents_OnSeekCompletedEvent n)
		{
			if (KbwZQnHfR != null)
			{
				KbwZQnHfR(this, new SeekCompletedEvent(n.nPosition));
			}
		}
	}
}
