using System;
using System.Runtime.InteropServices;
namespace APlayer3Lib {
/// <summary>
/// Delegate _IPlayerEvents_OnStateChangedEventHandler
/// </summary>
    [ComVisible(false)]
    public delegate void _IPlayerEvents_OnStateChangedEventHandler
        ([In] int nOldState, [In] int nNewState);
}
