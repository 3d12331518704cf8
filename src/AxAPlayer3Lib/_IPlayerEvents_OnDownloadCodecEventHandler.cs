using System;
using System.Runtime.InteropServices;

namespace AxAPlayer3Lib {   
    /// <summary>
    /// Delegate _IPlayerEvents_OnDownloadCodecEventHandler
    /// </summary>
    [ComVisible(true)]
    public delegate void _IPlayerEvents_OnDownloadCodecEventHandler
        (object sender, _IPlayerEvents_OnDownloadCodecEvent e);
}
