using System;
using System.Runtime.InteropServices;

namespace APlayer3Lib {
    /// <summary>
    /// Interface Player, the coclass interface of the APlayer engine
    /// </summary>
    [ComImport,
    Guid("F19169FA-7EB8-45EB-8800-0D1F7C88F553"),
    CoClass(typeof(PlayerClass))]
    public interface Player : IPlayer, _IPlayerEvents_Event {
    }
}
