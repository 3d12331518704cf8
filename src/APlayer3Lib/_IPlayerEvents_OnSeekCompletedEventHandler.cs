using System;
using System.Runtime.InteropServices;
namespace APlayer3Lib {
/// <summary>
/// Delegate _IPlayerEvents_OnSeekCompletedEventHandler
/// </summary>
    [ComVisible(false)]
    public delegate void _IPlayerEvents_OnSeekCompletedEventHandler
        ([In] int nPosition);
}
