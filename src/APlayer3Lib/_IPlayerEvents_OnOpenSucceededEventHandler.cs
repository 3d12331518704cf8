using System;
using System.Runtime.InteropServices;
namespace APlayer3Lib {    
/// <summary>
/// Delegate _IPlayerEvents_OnOpenSucceededEventHandler
/// </summary>
    [ComVisible(false)]
    public delegate void _IPlayerEvents_OnOpenSucceededEventHandler();
}
