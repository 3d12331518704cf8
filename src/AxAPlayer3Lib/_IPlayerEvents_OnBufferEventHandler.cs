using System;
using System.Runtime.InteropServices;

namespace AxAPlayer3Lib {
    /// <summary>
    /// Delegate _IPlayerEvents_OnBufferEventHandler
    /// </summary>
    [ComVisible(true)]
    public delegate void _IPlayerEvents_OnBufferEventHandler
        (object sender, _IPlayerEvents_OnBufferEvent e);
}
