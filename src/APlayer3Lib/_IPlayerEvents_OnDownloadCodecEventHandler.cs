using System;
using System.Runtime.InteropServices;

namespace APlayer3Lib {
/// <summary>
/// Delegate _IPlayerEvents_OnDownloadCodecEventHandler
/// </summary>
    [ComVisible(false)]
    public delegate void _IPlayerEvents_OnDownloadCodecEventHandler
        ([In, MarshalAs(UnmanagedType.BStr)] string strCodecPath);
}
