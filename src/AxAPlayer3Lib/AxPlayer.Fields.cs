using System;

namespace AxAPlayer3Lib
{
	public partial class AxPlayer
	{
		private APlayer3Lib.IPlayer nmUXdIQqrL;

		private AxPlayerEventMulticaster GYEX8r6SXA;

		private ConnectionPointCookie P1lXstv2Mv;

		private _IPlayerEvents_OnMessageEventHandler SMJXtAVtVU;

		private _IPlayerEvents_OnStateChangedEventHandler BZ0XE5x5sv;

		private EventHandler OYGXBsyWdl;

		private _IPlayerEvents_OnSeekCompletedEventHandler XFSXZmoYNx;

		private _IPlayerEvents_OnBufferEventHandler IaWXY4EMRZ;

		private EventHandler EWxXqVrm7t;

		private _IPlayerEvents_OnDownloadCodecEventHandler G7dX9kBWkT;

		private _IPlayerEvents_OnEventEventHandler g2WXyD6fA9;

		public AxPlayer()
			: base("a9332148-c691-4b9d-91fc-b9c461dbe9dd")
		{
		}
	}
}
