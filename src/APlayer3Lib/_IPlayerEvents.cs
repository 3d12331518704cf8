using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace APlayer3Lib {
    /// <summary>
    /// Interface _IPlayerEvents
    /// </summary>
    [ComImport, ComVisible(true),
    TypeLibType(TypeLibTypeFlags.FDispatchable),
    Guid("31D6469C-1DA7-47C0-91F9-38F0C39F9B89"),
    InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IPlayerEvents {
        /// <summary>
        /// Methods the on message.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void OnMessage([In] int nMessage, [In] int wParam, [In] int lParam);
        /// <summary>
        /// Methods the on state changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void OnStateChanged([In] int nOldState, [In] int nNewState);
        /// <summary>
        /// Methods the on open succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void OnOpenSucceeded();
        /// <summary>
        /// Methods the on seek completed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void OnSeekCompleted([In] int nPosition);
        /// <summary>
        /// Methods the on buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        void OnBuffer([In] int nPercent);
        /// <summary>
        /// Methods the on video size changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        void OnVideoSizeChanged();
        /// <summary>
        /// Methods the on download codec.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        void OnDownloadCodec([In, MarshalAs(UnmanagedType.BStr)] string strCodecPath);
        /// <summary>
        /// Methods the on event.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        void OnEvent([In] int nEventCode, [In] int nEventParam);
    }
}
