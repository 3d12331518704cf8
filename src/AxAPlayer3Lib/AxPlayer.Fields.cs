using System;

namespace AxAPlayer3Lib
{
	public partial class AxPlayer
	{
		private APlayer3Lib.IPlayer ocx;

		private AxPlayerEventMulticaster eventMulticaster;

		private ConnectionPointCookie cookie;

		private _IPlayerEvents_OnMessageEventHandler onMessage;

		private _IPlayerEvents_OnStateChangedEventHandler onStateChanged;

		private EventHandler onOpenSucceeded;

		private _IPlayerEvents_OnSeekCompletedEventHandler onSeekCompleted;

		private _IPlayerEvents_OnBufferEventHandler onBuffer;

		private EventHandler onVideoSizeChanged;

		private _IPlayerEvents_OnDownloadCodecEventHandler onDownloadCodec;

		private _IPlayerEvents_OnEventEventHandler onEvent;

		public AxPlayer()
			: base("a9332148-c691-4b9d-91fc-b9c461dbe9dd")
		{
		}
	}
}
