using System;
using System.Runtime.InteropServices;

namespace AxAPlayer3Lib {
    /// <summary>
    /// Delegate _IPlayerEvents_OnStateChangedEventHandler
    /// </summary>
    [ComVisible(true)]
    public delegate void _IPlayerEvents_OnStateChangedEventHandler
        (object sender, _IPlayerEvents_OnStateChangedEvent e);
}
