using System;
using System.Runtime.InteropServices;
namespace APlayer3Lib {
/// <summary>
/// Delegate _IPlayerEvents_OnEventEventHandler
/// </summary>
    [ComVisible(false)]
    public delegate void _IPlayerEvents_OnEventEventHandler
        ([In] int nEventCode, [In] int nEventParam);
}
