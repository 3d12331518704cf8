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
		public event _IPlayerEvents_OnMessageEventHandler OnMessage
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				SMJXtAVtVU = (_IPlayerEvents_OnMessageEventHandler)CombineDelegates(SMJXtAVtVU, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				SMJXtAVtVU = (_IPlayerEvents_OnMessageEventHandler)RemoveDelegate(SMJXtAVtVU, value);
			}
		}
		public event _IPlayerEvents_OnStateChangedEventHandler OnStateChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				BZ0XE5x5sv = (_IPlayerEvents_OnStateChangedEventHandler)CombineDelegates(BZ0XE5x5sv, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				BZ0XE5x5sv = (_IPlayerEvents_OnStateChangedEventHandler)RemoveDelegate(BZ0XE5x5sv, value);
			}
		}
		public event EventHandler OnOpenSucceeded
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				OYGXBsyWdl = (EventHandler)CombineDelegates(OYGXBsyWdl, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				OYGXBsyWdl = (EventHandler)RemoveDelegate(OYGXBsyWdl, value);
			}
		}
		public event _IPlayerEvents_OnSeekCompletedEventHandler OnSeekCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				XFSXZmoYNx = (_IPlayerEvents_OnSeekCompletedEventHandler)CombineDelegates(XFSXZmoYNx, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				XFSXZmoYNx = (_IPlayerEvents_OnSeekCompletedEventHandler)RemoveDelegate(XFSXZmoYNx, value);
			}
		}
		public event _IPlayerEvents_OnBufferEventHandler OnBuffer
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				IaWXY4EMRZ = (_IPlayerEvents_OnBufferEventHandler)CombineDelegates(IaWXY4EMRZ, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				IaWXY4EMRZ = (_IPlayerEvents_OnBufferEventHandler)RemoveDelegate(IaWXY4EMRZ, value);
			}
		}
		public event EventHandler OnVideoSizeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				EWxXqVrm7t = (EventHandler)CombineDelegates(EWxXqVrm7t, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				EWxXqVrm7t = (EventHandler)RemoveDelegate(EWxXqVrm7t, value);
			}
		}
		public event _IPlayerEvents_OnDownloadCodecEventHandler OnDownloadCodec
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				G7dX9kBWkT = (_IPlayerEvents_OnDownloadCodecEventHandler)CombineDelegates(G7dX9kBWkT, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				G7dX9kBWkT = (_IPlayerEvents_OnDownloadCodecEventHandler)RemoveDelegate(G7dX9kBWkT, value);
			}
		}
		public event _IPlayerEvents_OnEventEventHandler OnEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			add
			{
				g2WXyD6fA9 = (_IPlayerEvents_OnEventEventHandler)CombineDelegates(g2WXyD6fA9, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			[ComVisible(true)]
			remove
			{
				g2WXyD6fA9 = (_IPlayerEvents_OnEventEventHandler)RemoveDelegate(g2WXyD6fA9, value);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual void Open(string strUrl)
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("Open", ActiveXInvokeKind.MethodInvoke);
			}
			nmUXdIQqrL.Open(strUrl);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual void Close()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("Close", ActiveXInvokeKind.MethodInvoke);
			}
			InvokeClose(nmUXdIQqrL);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual void Play()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("Play", ActiveXInvokeKind.MethodInvoke);
			}
			InvokePlay(nmUXdIQqrL);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual void Pause()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("Pause", ActiveXInvokeKind.MethodInvoke);
			}
			InvokePause(nmUXdIQqrL);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual string GetVersion()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("GetVersion", ActiveXInvokeKind.MethodInvoke);
			}
			string value = nmUXdIQqrL.GetVersion();
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual void SetCustomLogo(int nLogo)
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("SetCustomLogo", ActiveXInvokeKind.MethodInvoke);
			}
			nmUXdIQqrL.SetCustomLogo(nLogo);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetState()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("GetState", ActiveXInvokeKind.MethodInvoke);
			}
			int result = QueryState(nmUXdIQqrL);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetDuration()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("GetDuration", ActiveXInvokeKind.MethodInvoke);
			}
			int result = QueryDuration(nmUXdIQqrL);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetPosition()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("GetPosition", ActiveXInvokeKind.MethodInvoke);
			}
			int result = QueryPosition(nmUXdIQqrL);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int SetPosition(int nPosition)
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("SetPosition", ActiveXInvokeKind.MethodInvoke);
			}
			int result = nmUXdIQqrL.SetPosition(nPosition);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetVideoWidth()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("GetVideoWidth", ActiveXInvokeKind.MethodInvoke);
			}
			int result = QueryVideoWidth(nmUXdIQqrL);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetVideoHeight()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("GetVideoHeight", ActiveXInvokeKind.MethodInvoke);
			}
			int result = QueryVideoHeight(nmUXdIQqrL);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetVolume()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("GetVolume", ActiveXInvokeKind.MethodInvoke);
			}
			int result = QueryVolume(nmUXdIQqrL);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int SetVolume(int nVolume)
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("SetVolume", ActiveXInvokeKind.MethodInvoke);
			}
			int result = nmUXdIQqrL.SetVolume(nVolume);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int IsSeeking()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("IsSeeking", ActiveXInvokeKind.MethodInvoke);
			}
			int result = QueryIsSeeking(nmUXdIQqrL);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int GetBufferProgress()
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("GetBufferProgress", ActiveXInvokeKind.MethodInvoke);
			}
			int result = QueryBufferProgress(nmUXdIQqrL);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual string GetConfig(int nConfigId)
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("GetConfig", ActiveXInvokeKind.MethodInvoke);
			}
			string result = nmUXdIQqrL.GetConfig(nConfigId);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ComVisible(true)]
		public virtual int SetConfig(int nConfigId, string strValue)
		{
			if (nmUXdIQqrL == null)
			{
				throw new InvalidActiveXStateException("SetConfig", ActiveXInvokeKind.MethodInvoke);
			}
			int result = nmUXdIQqrL.SetConfig(nConfigId, strValue);
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void CreateSink()
		{
			try
			{
				GYEX8r6SXA = new AxPlayerEventMulticaster(this);
				P1lXstv2Mv = new ConnectionPointCookie(nmUXdIQqrL, GYEX8r6SXA, typeof(APlayer3Lib._IPlayerEvents));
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
				DisconnectCookie(P1lXstv2Mv);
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
				nmUXdIQqrL = (APlayer3Lib.IPlayer)GetOcxObject(this);
			}
			catch (Exception)
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnMessage(object sender, _IPlayerEvents_OnMessageEvent e)
		{
			if (SMJXtAVtVU != null)
			{
				FireOnMessage(SMJXtAVtVU, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnStateChanged(object sender, _IPlayerEvents_OnStateChangedEvent e)
		{
			if (BZ0XE5x5sv != null)
			{
				FireOnStateChanged(BZ0XE5x5sv, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnOpenSucceeded(object sender, EventArgs e)
		{
			if (OYGXBsyWdl != null)
			{
				FireEventHandler(OYGXBsyWdl, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnSeekCompleted(object sender, _IPlayerEvents_OnSeekCompletedEvent e)
		{
			if (XFSXZmoYNx != null)
			{
				FireOnSeekCompleted(XFSXZmoYNx, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnBuffer(object sender, _IPlayerEvents_OnBufferEvent e)
		{
			if (IaWXY4EMRZ != null)
			{
				FireOnBuffer(IaWXY4EMRZ, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnVideoSizeChanged(object sender, EventArgs e)
		{
			if (EWxXqVrm7t != null)
			{
				FireEventHandler(EWxXqVrm7t, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnDownloadCodec(object sender, _IPlayerEvents_OnDownloadCodecEvent e)
		{
			if (G7dX9kBWkT != null)
			{
				FireOnDownloadCodec(G7dX9kBWkT, sender, e);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseOnOnEvent(object sender, _IPlayerEvents_OnEventEvent e)
		{
			if (g2WXyD6fA9 != null)
			{
				FireOnEvent(g2WXyD6fA9, sender, e);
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
