/*
 * Adapts the APlayer control's events to this Player control. Handlers named axPlayer_* take the
 * control's _IPlayerEvents_* argument types, wrap the values in this library's own event types and
 * raise the matching public events with this Player as sender. Each public event keeps its
 * handlers in a backing delegate field, updated with a lock-free compare-and-swap loop so that
 * subscribers added or removed at the same time on different threads are not lost. Raw window
 * messages are first turned into the standard WinForms keyboard and mouse overrides, then
 * forwarded unchanged to onMessage. A successful open sets isOpened and calls InvokePlay before
 * onOpenSucceeded subscribers run.
 */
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
			// Takes a snapshot of the field and builds a new combined delegate from it, since
			// delegates are immutable. CompareExchange stores that delegate only if the field
			// still holds the snapshot. Otherwise it returns the newer value, and the loop
			// combines again from that. A plain assignment here could overwrite a handler that
			// another thread added between the read and the write.
			add
			{
				Action<object, SeekCompletedEvent> action = onSeekCompleted;
				Action<object, SeekCompletedEvent> action2;
				do
				{
					action2 = action;
					Action<object, SeekCompletedEvent> value2 = (Action<object, SeekCompletedEvent>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref onSeekCompleted, value2, action2);
				}
				while ((object)action != action2);
			}
			// Same retry loop as add, but with Delegate.Remove. Removing a handler that is not
			// subscribed gives back the same list, so the swap succeeds with no change. Removing
			// the last handler stores null, which the raise methods check for.
			remove
			{
				Action<object, SeekCompletedEvent> action = onSeekCompleted;
				Action<object, SeekCompletedEvent> action2;
				do
				{
					action2 = action;
					Action<object, SeekCompletedEvent> value2 = (Action<object, SeekCompletedEvent>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref onSeekCompleted, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Description("缓冲的百分比进度，取值范围 0 - 100，0 代表缓冲开始，100 代表缓冲结束。")]
		[Browsable(true)]
		[Category("播放器")]
		public event Action<object, BufferEvent> OnBuffer
		{
			// Same compare-and-swap subscription as OnSeekCompleted, applied to onBuffer.
			add
			{
				Action<object, BufferEvent> action = onBuffer;
				Action<object, BufferEvent> action2;
				do
				{
					action2 = action;
					Action<object, BufferEvent> value2 = (Action<object, BufferEvent>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref onBuffer, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, BufferEvent> action = onBuffer;
				Action<object, BufferEvent> action2;
				do
				{
					action2 = action;
					Action<object, BufferEvent> value2 = (Action<object, BufferEvent>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref onBuffer, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Description("发生在所播放的视频的分辨率改变时")]
		[Category("播放器")]
		[Browsable(true)]
		public event Action<object, EventArgs> OnVideoSizeChanged
		{
			// Same compare-and-swap pattern on onVideoSizeChanged. No handler here raises it.
			add
			{
				Action<object, EventArgs> action = onVideoSizeChanged;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref onVideoSizeChanged, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, EventArgs> action = onVideoSizeChanged;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref onVideoSizeChanged, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Category("播放器")]
		[Description("APlayer 引擎缺少的解码器的全路径。")]
		[Browsable(true)]
		public event Action<object, DownloadCodecEvent> OnDownloadCodec
		{
			// Same compare-and-swap pattern on onDownloadCodec, which axPlayer_OnDownloadCodec
			// raises.
			add
			{
				Action<object, DownloadCodecEvent> action = onDownloadCodec;
				Action<object, DownloadCodecEvent> action2;
				do
				{
					action2 = action;
					Action<object, DownloadCodecEvent> value2 = (Action<object, DownloadCodecEvent>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref onDownloadCodec, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, DownloadCodecEvent> action = onDownloadCodec;
				Action<object, DownloadCodecEvent> action2;
				do
				{
					action2 = action;
					Action<object, DownloadCodecEvent> value2 = (Action<object, DownloadCodecEvent>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref onDownloadCodec, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Category("播放器")]
		[Description("在 APlayer 的特定扩展事件通知时发出")]
		[Browsable(true)]
		public event Action<object, EventEvent> OnEvent
		{
			// Same compare-and-swap pattern on onEvent, which axPlayer_OnEvent raises.
			add
			{
				Action<object, EventEvent> action = onEvent;
				Action<object, EventEvent> action2;
				do
				{
					action2 = action;
					Action<object, EventEvent> value2 = (Action<object, EventEvent>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref onEvent, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, EventEvent> action = onEvent;
				Action<object, EventEvent> action2;
				do
				{
					action2 = action;
					Action<object, EventEvent> value2 = (Action<object, EventEvent>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref onEvent, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Description("播放成功事件")]
		[Browsable(true)]
		[Category("播放器")]
		public event Action<object, EventArgs> OnPlaysuccess
		{
			// Same compare-and-swap pattern on onPlaysuccess. No handler here raises it.
			add
			{
				Action<object, EventArgs> action = onPlaysuccess;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref onPlaysuccess, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, EventArgs> action = onPlaysuccess;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref onPlaysuccess, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Browsable(true)]
		[Category("播放器")]
		[Description("播放完成事件")]
		public event Action<object, EventArgs> Playbackends
		{
			// Same compare-and-swap pattern on the playbackends field.
			add
			{
				Action<object, EventArgs> action = playbackends;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref playbackends, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, EventArgs> action = playbackends;
				Action<object, EventArgs> action2;
				do
				{
					action2 = action;
					Action<object, EventArgs> value2 = (Action<object, EventArgs>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref playbackends, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Category("播放器")]
		[Description("错误")]
		[Browsable(true)]
		public event Action<object, Exception> OnPlayException
		{
			// Same compare-and-swap pattern on onPlayException, whose handlers receive the
			// exception itself as the argument.
			add
			{
				Action<object, Exception> action = onPlayException;
				Action<object, Exception> action2;
				do
				{
					action2 = action;
					Action<object, Exception> value2 = (Action<object, Exception>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref onPlayException, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, Exception> action = onPlayException;
				Action<object, Exception> action2;
				do
				{
					action2 = action;
					Action<object, Exception> value2 = (Action<object, Exception>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref onPlayException, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[Browsable(true)]
		[Description("模型分析完成")]
		[Category("播放器")]
		public event Action<object, IDownloadModel> OnModelanalysiscomplete
		{
			// Same compare-and-swap pattern on onModelanalysiscomplete, whose payload is an
			// IDownloadModel.
			add
			{
				Action<object, IDownloadModel> action = onModelanalysiscomplete;
				Action<object, IDownloadModel> action2;
				do
				{
					action2 = action;
					Action<object, IDownloadModel> value2 = (Action<object, IDownloadModel>)Delegate.Combine(action2, value);
					action = Interlocked.CompareExchange(ref onModelanalysiscomplete, value2, action2);
				}
				while ((object)action != action2);
			}
			remove
			{
				Action<object, IDownloadModel> action = onModelanalysiscomplete;
				Action<object, IDownloadModel> action2;
				do
				{
					action2 = action;
					Action<object, IDownloadModel> value2 = (Action<object, IDownloadModel>)Delegate.Remove(action2, value);
					action = Interlocked.CompareExchange(ref onModelanalysiscomplete, value2, action2);
				}
				while ((object)action != action2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnBuffer(object sender, _IPlayerEvents_OnBufferEvent e)
		{
			// Raised only when at least one handler is subscribed. The control's nPercent value is
			// passed through unchanged.
			if (onBuffer != null)
			{
				onBuffer(this, new BufferEvent(e.nPercent));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnDownloadCodec(object sender, _IPlayerEvents_OnDownloadCodecEvent e)
		{
			if (onDownloadCodec != null)
			{
				// The codec path string from the control is wrapped as it is, with no checking or
				// changes.
				onDownloadCodec(this, new DownloadCodecEvent(e.strCodecPath));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnEvent(object sender, _IPlayerEvents_OnEventEvent e)
		{
			if (onEvent != null)
			{
				// The control's event code and parameter are forwarded together and are not
				// interpreted here.
				onEvent(this, new EventEvent(e.nEventCode, e.nEventParam));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int LOWORD(int value)
		{
			// Keeps only the low 16 bits, so the result is always between 0 and 65535. For
			// example, 0x00C80064 gives 0x64, which is 100.
			return value & 0xFFFF;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int HIWORD(int value)
		{
			// This is an arithmetic shift on a signed int, so a negative input keeps its sign. For
			// example, 0x00C80064 gives 200, but 0xFF880000 gives -120, not 65416.
			return value >> 16;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte LOWBYTE(ushort value)
		{
			// For example, 0x1234 gives 0x34.
			return (byte)(value & 0xFF);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte HIGHBYTE(ushort value)
		{
			// For example, 0x1234 gives 0x12.
			return (byte)(value >> 8);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnMessage(object sender, _IPlayerEvents_OnMessageEvent e)
		{
			// Only the codes listed below raise a keyboard or mouse override. Any other code skips
			// the switch, but every message still reaches onMessage afterwards with its original
			// values.
			switch (e.nMessage)
			{
			// Codes 256 and 260 both raise OnKeyDown. Enum.Parse accepts the numeric string form
			// of wParam, so any integer key value converts to Keys, even one without a defined
			// name.
			case 256:
			case 260:
				OnKeyDown(new KeyEventArgs((Keys)Enum.Parse(typeof(Keys), e.wParam.ToString())));
				break;
			// Codes 257 and 261 both raise OnKeyUp, using the same numeric parse of wParam.
			case 257:
			case 261:
				OnKeyUp(new KeyEventArgs((Keys)Enum.Parse(typeof(Keys), e.wParam.ToString())));
				break;
			case 258:
				// The cast to char keeps only the low 16 bits of wParam as the character.
				OnKeyPress(new KeyPressEventArgs((char)e.wParam));
				break;
			case 259:
				OnPreviewKeyDown(new PreviewKeyDownEventArgs((Keys)Enum.Parse(typeof(Keys), e.wParam.ToString())));
				break;
			case 512:
				// Coordinates come from lParam, x from the low word and y from the high word. For
				// example, lParam 0x00C80064 gives (100, 200). The raw wParam goes into the delta
				// argument.
				OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				break;
			case 513:
				// Button codes come in groups of three, one group each for the left, right and
				// middle button. The first code gives a single down, the second an up plus a
				// click, and the third a double-click.
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				break;
			case 514:
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				// Each up code also raises OnMouseClick right after OnMouseUp, so click handlers
				// fire once for every release.
				OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				break;
			case 515:
				// A double-click code raises OnMouseDown with a click count of 2 and then
				// OnMouseDoubleClick. No OnMouseUp is raised for it here.
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 2, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				break;
			case 516:
				OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				break;
			case 517:
				OnMouseUp(new MouseEventArgs(MouseButtons.Right, 1, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				OnMouseClick(new MouseEventArgs(MouseButtons.Right, 1, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				break;
			case 518:
				OnMouseDown(new MouseEventArgs(MouseButtons.Right, 2, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Right, 2, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				break;
			case 519:
				OnMouseDown(new MouseEventArgs(MouseButtons.Middle, 1, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				break;
			case 520:
				OnMouseUp(new MouseEventArgs(MouseButtons.Middle, 1, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				OnMouseClick(new MouseEventArgs(MouseButtons.Middle, 1, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				break;
			case 521:
				OnMouseDown(new MouseEventArgs(MouseButtons.Middle, 2, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Middle, 2, LOWORD(e.lParam), HIWORD(e.lParam), e.wParam));
				break;
			case 522:
				// The wheel delta is HIWORD(wParam), so its sign is kept. For example, wParam
				// 0xFF880000 gives -120. lParam is split into x and y the same way as for the
				// button codes.
				OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, LOWORD(e.lParam), HIWORD(e.lParam), HIWORD(e.wParam)));
				break;
			}
			if (onMessage != null)
			{
				// Runs after the switch, so override handlers have already seen the message before
				// onMessage subscribers get it.
				onMessage(this, new MessageEvent(e.nMessage, e.wParam, e.lParam));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnOpenSucceeded(object sender, EventArgs e)
		{
			// Set before InvokePlay, so code that InvokePlay runs already sees the player as
			// opened.
			isOpened = true;
			InvokePlay(this);
			if (onOpenSucceeded != null)
			{
				// Subscribers are notified only after InvokePlay returns.
				onOpenSucceeded(this, e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void axPlayer_OnSeekCompleted(object sender, _IPlayerEvents_OnSeekCompletedEvent e)
		{
			if (onSeekCompleted != null)
			{
				// nPosition is passed on as reported by the control when the asynchronous seek
				// finishes.
				onSeekCompleted(this, new SeekCompletedEvent(e.nPosition));
			}
		}
	}
}
