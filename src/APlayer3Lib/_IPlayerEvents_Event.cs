using System;
using System.Runtime.InteropServices;

namespace APlayer3Lib {
    /// <summary>
    /// Interface _IPlayerEvents_Event, the events of _IPlayerEvents
    /// </summary>
    [ComVisible(false),
    ComEventInterface(typeof(_IPlayerEvents), typeof(_IPlayerEvents_EventProvider))]
    public interface _IPlayerEvents_Event {
        event _IPlayerEvents_OnMessageEventHandler OnMessage;
        event _IPlayerEvents_OnStateChangedEventHandler OnStateChanged;
        event _IPlayerEvents_OnOpenSucceededEventHandler OnOpenSucceeded;
        event _IPlayerEvents_OnSeekCompletedEventHandler OnSeekCompleted;
        event _IPlayerEvents_OnBufferEventHandler OnBuffer;
        event _IPlayerEvents_OnVideoSizeChangedEventHandler OnVideoSizeChanged;
        event _IPlayerEvents_OnDownloadCodecEventHandler OnDownloadCodec;
        event _IPlayerEvents_OnEventEventHandler OnEvent;
    }
}
