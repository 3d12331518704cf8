using System;
using System.Runtime.InteropServices;

namespace AxAPlayer3Lib {
    /// <summary>
    /// Delegate _IPlayerEvents_OnSeekCompletedEventHandler
    /// </summary>
    [ComVisible(true)]
    public delegate void _IPlayerEvents_OnSeekCompletedEventHandler(object sender,
        _IPlayerEvents_OnSeekCompletedEvent e);
}
