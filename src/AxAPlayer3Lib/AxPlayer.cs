/*
 * Hosts a COM media player control as a Windows Forms AxHost so .NET code can call it and receive
 * its events. AttachInterfaces fetches the control's COM object into ocx. CreateSink then
 * subscribes an AxPlayerEventMulticaster to the control's _IPlayerEvents connection point, and
 * DetachSink ends that subscription. Each public method checks that ocx is set, then forwards its
 * arguments to the control and returns the result unchanged. Event handlers are kept as delegate
 * chains in per-event fields, and the internal RaiseOn methods invoke a chain only when it is
 * non-null. Small static helpers do the casts, combines and calls on object-typed arguments.
 */
using System.Runtime.InteropServices;
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
namespace AxAPlayer3Lib
{
	[DefaultEvent("OnMessage")]
	[ComVisible(true)]
	[ClsidAttribute("{a9332148-c691-4b9d-91fc-b9c461dbe9dd}")]
	[DesignTimeVisible(true)]
	public partial class AxPlayer : AxHost
	{
		/// <summary>
		/// The accessors are marked Synchronized, so on this instance method each add or remove
		/// takes a lock on the control itself. Handlers added from different threads therefore
		/// cannot overwrite each other's update to the onMessage chain.
		/// </summary>
		public event _IPlayerEvents_OnMessageEventHandler OnMessage
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				// Delegate.Combine returns value itself when onMessage is null, so the first
				// handler becomes the whole chain. Adding the same handler twice makes it run
				// twice per event.
				onMessage = (_IPlayerEvents_OnMessageEventHandler)CombineDelegates(onMessage, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				// Delegate.Remove drops the last occurrence of value and leaves the chain
				// unchanged if value is absent. Removing the only handler sets the field back to
				// null, which the RaiseOn method checks for.
				onMessage = (_IPlayerEvents_OnMessageEventHandler)RemoveDelegate(onMessage, value);
			}
		}
		public event _IPlayerEvents_OnStateChangedEventHandler OnStateChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				onStateChanged = (_IPlayerEvents_OnStateChangedEventHandler)CombineDelegates(onStateChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				onStateChanged = (_IPlayerEvents_OnStateChangedEventHandler)RemoveDelegate(onStateChanged, value);
			}
		}
		/// <summary>
		/// Uses the plain EventHandler type, so raising it goes through the shared FireEventHandler
		/// helper.
		/// </summary>
		public event EventHandler OnOpenSucceeded
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				onOpenSucceeded = (EventHandler)CombineDelegates(onOpenSucceeded, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				onOpenSucceeded = (EventHandler)RemoveDelegate(onOpenSucceeded, value);
			}
		}
		public event _IPlayerEvents_OnSeekCompletedEventHandler OnSeekCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				onSeekCompleted = (_IPlayerEvents_OnSeekCompletedEventHandler)CombineDelegates(onSeekCompleted, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				onSeekCompleted = (_IPlayerEvents_OnSeekCompletedEventHandler)RemoveDelegate(onSeekCompleted, value);
			}
		}
		public event _IPlayerEvents_OnBufferEventHandler OnBuffer
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				onBuffer = (_IPlayerEvents_OnBufferEventHandler)CombineDelegates(onBuffer, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				onBuffer = (_IPlayerEvents_OnBufferEventHandler)RemoveDelegate(onBuffer, value);
			}
		}
		/// <summary>
		/// Like OnOpenSucceeded, this event carries plain EventArgs and is raised through
		/// FireEventHandler.
		/// </summary>
		public event EventHandler OnVideoSizeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				onVideoSizeChanged = (EventHandler)CombineDelegates(onVideoSizeChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				onVideoSizeChanged = (EventHandler)RemoveDelegate(onVideoSizeChanged, value);
			}
		}
		public event _IPlayerEvents_OnDownloadCodecEventHandler OnDownloadCodec
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				onDownloadCodec = (_IPlayerEvents_OnDownloadCodecEventHandler)CombineDelegates(onDownloadCodec, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				onDownloadCodec = (_IPlayerEvents_OnDownloadCodecEventHandler)RemoveDelegate(onDownloadCodec, value);
			}
		}
		public event _IPlayerEvents_OnEventEventHandler OnEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				onEvent = (_IPlayerEvents_OnEventEventHandler)CombineDelegates(onEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				onEvent = (_IPlayerEvents_OnEventEventHandler)RemoveDelegate(onEvent, value);
			}
		}
		/// <summary>
		/// ocx stays null until AttachInterfaces succeeds, for example before the control's handle
		/// exists or after a failed cast there. Calling Open in that state throws
		/// InvalidActiveXStateException naming this method instead of a NullReferenceException.
		/// strUrl is passed to the control without any checks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual void Open(string strUrl)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("Open", ActiveXInvokeKind.MethodInvoke);
			}
			// Open calls the interface directly, while Close, Play and Pause go through static
			// helpers that cast ocx back to IPlayer. Both routes reach the same COM method.
			ocx.Open(strUrl);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual void Close()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("Close", ActiveXInvokeKind.MethodInvoke);
			}
			InvokeClose(ocx);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual void Play()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("Play", ActiveXInvokeKind.MethodInvoke);
			}
			InvokePlay(ocx);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual void Pause()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("Pause", ActiveXInvokeKind.MethodInvoke);
			}
			InvokePause(ocx);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual string GetVersion()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetVersion", ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetVersion();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual void SetCustomLogo(int nLogo)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetCustomLogo", ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetCustomLogo(nLogo);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetState()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetState", ActiveXInvokeKind.MethodInvoke);
			}
			return QueryState(ocx);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetDuration()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetDuration", ActiveXInvokeKind.MethodInvoke);
			}
			return QueryDuration(ocx);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetPosition()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetPosition", ActiveXInvokeKind.MethodInvoke);
			}
			return QueryPosition(ocx);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int SetPosition(int nPosition)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetPosition", ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SetPosition(nPosition);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetVideoWidth()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetVideoWidth", ActiveXInvokeKind.MethodInvoke);
			}
			return QueryVideoWidth(ocx);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetVideoHeight()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetVideoHeight", ActiveXInvokeKind.MethodInvoke);
			}
			return QueryVideoHeight(ocx);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetVolume()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetVolume", ActiveXInvokeKind.MethodInvoke);
			}
			return QueryVolume(ocx);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int SetVolume(int nVolume)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetVolume", ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SetVolume(nVolume);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int IsSeeking()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("IsSeeking", ActiveXInvokeKind.MethodInvoke);
			}
			return QueryIsSeeking(ocx);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetBufferProgress()
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetBufferProgress", ActiveXInvokeKind.MethodInvoke);
			}
			return QueryBufferProgress(ocx);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual string GetConfig(int nConfigId)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("GetConfig", ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetConfig(nConfigId);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int SetConfig(int nConfigId, string strValue)
		{
			if (ocx == null)
			{
				throw new InvalidActiveXStateException("SetConfig", ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SetConfig(nConfigId, strValue);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxPlayerEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(APlayer3Lib._IPlayerEvents));
			}
			catch (Exception)
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void DetachSink()
		{
			try
			{
				DisconnectCookie(cookie);
			}
			catch (Exception)
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (APlayer3Lib.IPlayer)GetOcxObject(this);
			}
			catch (Exception)
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnMessage(object sender, _IPlayerEvents_OnMessageEvent e)
		{
			if (onMessage != null)
			{
				FireOnMessage(onMessage, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnStateChanged(object sender, _IPlayerEvents_OnStateChangedEvent e)
		{
			if (onStateChanged != null)
			{
				FireOnStateChanged(onStateChanged, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnOpenSucceeded(object sender, EventArgs e)
		{
			if (onOpenSucceeded != null)
			{
				FireEventHandler(onOpenSucceeded, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnSeekCompleted(object sender, _IPlayerEvents_OnSeekCompletedEvent e)
		{
			if (onSeekCompleted != null)
			{
				FireOnSeekCompleted(onSeekCompleted, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnBuffer(object sender, _IPlayerEvents_OnBufferEvent e)
		{
			if (onBuffer != null)
			{
				FireOnBuffer(onBuffer, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnVideoSizeChanged(object sender, EventArgs e)
		{
			if (onVideoSizeChanged != null)
			{
				FireEventHandler(onVideoSizeChanged, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnDownloadCodec(object sender, _IPlayerEvents_OnDownloadCodecEvent e)
		{
			if (onDownloadCodec != null)
			{
				FireOnDownloadCodec(onDownloadCodec, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnEvent(object sender, _IPlayerEvents_OnEventEvent e)
		{
			if (onEvent != null)
			{
				FireOnEvent(onEvent, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombineDelegates(object e, object n)
		{
			return Delegate.Combine((Delegate)e, (Delegate)n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveDelegate(object e, object n)
		{
			return Delegate.Remove((Delegate)e, (Delegate)n);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeClose(object e)
		{
			((APlayer3Lib.IPlayer)e).Close();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokePlay(object e)
		{
			((APlayer3Lib.IPlayer)e).Play();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokePause(object e)
		{
			((APlayer3Lib.IPlayer)e).Pause();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int QueryState(object e)
		{
			return ((APlayer3Lib.IPlayer)e).GetState();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int QueryDuration(object e)
		{
			return ((APlayer3Lib.IPlayer)e).GetDuration();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int QueryPosition(object e)
		{
			return ((APlayer3Lib.IPlayer)e).GetPosition();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int QueryVideoWidth(object e)
		{
			return ((APlayer3Lib.IPlayer)e).GetVideoWidth();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int QueryVideoHeight(object e)
		{
			return ((APlayer3Lib.IPlayer)e).GetVideoHeight();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int QueryVolume(object e)
		{
			return ((APlayer3Lib.IPlayer)e).GetVolume();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int QueryIsSeeking(object e)
		{
			return ((APlayer3Lib.IPlayer)e).IsSeeking();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int QueryBufferProgress(object e)
		{
			return ((APlayer3Lib.IPlayer)e).GetBufferProgress();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return ModuleSupport.ModuleHandleResolver.ResolveTypeHandle(token);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type TypeFromHandle(RuntimeTypeHandle e)
		{
			return Type.GetTypeFromHandle(e);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisconnectCookie(object e)
		{
			((ConnectionPointCookie)e).Disconnect();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOcxObject(object e)
		{
			return ((AxHost)e).GetOcx();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FireOnMessage(object e, object n, object o)
		{
			((_IPlayerEvents_OnMessageEventHandler)e).Invoke(n, (_IPlayerEvents_OnMessageEvent)o);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FireOnStateChanged(object e, object n, object o)
		{
			((_IPlayerEvents_OnStateChangedEventHandler)e).Invoke(n, (_IPlayerEvents_OnStateChangedEvent)o);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FireEventHandler(object e, object n, object o)
		{
			((EventHandler)e).Invoke(n, (EventArgs)o);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FireOnSeekCompleted(object e, object n, object o)
		{
			((_IPlayerEvents_OnSeekCompletedEventHandler)e).Invoke(n, (_IPlayerEvents_OnSeekCompletedEvent)o);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FireOnBuffer(object e, object n, object o)
		{
			((_IPlayerEvents_OnBufferEventHandler)e).Invoke(n, (_IPlayerEvents_OnBufferEvent)o);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FireOnDownloadCodec(object e, object n, object o)
		{
			((_IPlayerEvents_OnDownloadCodecEventHandler)e).Invoke(n, (_IPlayerEvents_OnDownloadCodecEvent)o);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FireOnEvent(object e, object n, object o)
		{
			((_IPlayerEvents_OnEventEventHandler)e).Invoke(n, (_IPlayerEvents_OnEventEvent)o);
		}
	}
}
