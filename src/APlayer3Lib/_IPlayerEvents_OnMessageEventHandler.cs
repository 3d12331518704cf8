using System;
using System.Runtime.InteropServices;
namespace APlayer3Lib {
/// <summary>
/// Delegate _IPlayerEvents_OnMessageEventHandler
/// </summary>
    [ComVisible(false)]
    public delegate void _IPlayerEvents_OnMessageEventHandler
        ([In] int nMessage, [In] int wParam, [In] int lParam);
}
