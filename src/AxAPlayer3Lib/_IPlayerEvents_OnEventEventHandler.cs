using System;
using System.Runtime.InteropServices;

namespace AxAPlayer3Lib {
    /// <summary>
    /// Delegate _IPlayerEvents_OnEventEventHandler
    /// </summary>
    [ComVisible(true)]
    public delegate void _IPlayerEvents_OnEventEventHandler
        (object sender, _IPlayerEvents_OnEventEvent e);
}
