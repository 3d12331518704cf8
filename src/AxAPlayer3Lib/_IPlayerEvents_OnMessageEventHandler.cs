using System;
using System.Runtime.InteropServices;

namespace AxAPlayer3Lib {
    /// <summary>
    /// Delegate _IPlayerEvents_OnMessageEventHandler
    /// </summary>
    [ComVisible(true)]
    public delegate void _IPlayerEvents_OnMessageEventHandler
        (object sender, _IPlayerEvents_OnMessageEvent e);
}
