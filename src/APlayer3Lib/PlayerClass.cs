using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace APlayer3Lib {
    /// <summary>
    /// Interface IPlayer
    /// </summary>
    [ComImport, ComVisible(true),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
    Guid("F19169FA-7EB8-45EB-8800-0D1F7C88F553")]
    public interface IPlayer {
        /// <summary>
        /// Methods the open.
        /// </summary>
        /// <param name="strUrl">The string URL.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string strUrl);
        /// <summary>
        /// Methods the close.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Close();
        /// <summary>
        /// Methods the play.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Play();
        /// <summary>
        /// Methods the pause.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Pause();
        /// <summary>
        /// Methods the get version.
        /// </summary>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVersion();
        /// <summary>
        /// Methods the set custom logo.
        /// </summary>
        /// <param name="nLogo">The n logo.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        void SetCustomLogo([In] int nLogo);
        /// <summary>
        /// Methods the get state.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        int GetState();
        /// <summary>
        /// Methods the get duration.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        int GetDuration();
        /// <summary>
        /// Methods the get position.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        int GetPosition();
        /// <summary>
        /// Methods the set position.
        /// </summary>
        /// <param name="nPosition">The n position.</param>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        int SetPosition([In] int nPosition);
        /// <summary>
        /// Methods the get video width.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        int GetVideoWidth();
        /// <summary>
        /// Methods the get video height.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        int GetVideoHeight();
        /// <summary>
        /// Methods the get volume.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        int GetVolume();
        /// <summary>
        /// Methods the set volume.
        /// </summary>
        /// <param name="nVolume">The n volume.</param>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(14)]
        int SetVolume([In] int nVolume);
        /// <summary>
        /// Methods the is seeking.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(15)]
        int IsSeeking();
        /// <summary>
        /// Methods the get buffer progress.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16)]
        int GetBufferProgress();
        /// <summary>
        /// Methods the get config.
        /// </summary>
        /// <param name="nConfigId">The n config identifier.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConfig([In] int nConfigId);
        /// <summary>
        /// Methods the set config.
        /// </summary>
        /// <param name="nConfigId">The n config identifier.</param>
        /// <param name="strValue">The string value.</param>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(18)]
        int SetConfig([In] int nConfigId,
            [In, MarshalAs(UnmanagedType.BStr)] string strValue);
    }
    /// <summary>
    /// Class PlayerClass.
    /// </summary>
    [ComImport, ComVisible(true),
    ClassInterface(ClassInterfaceType.None), 
    TypeLibType(TypeLibTypeFlags.FCanCreate),
    Guid("A9332148-C691-4B9D-91FC-B9C461DBE9DD"),
    ComSourceInterfaces("APlayer3Lib._IPlayerEvents\0")]
    public class PlayerClass : IPlayer, Player, _IPlayerEvents_Event {
        /// <summary>
        /// Methods the open.
        /// </summary>
        /// <param name="strUrl">The string URL.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        public extern virtual void Open([In, MarshalAs(UnmanagedType.BStr)] string strUrl);
        /// <summary>
        /// Methods the close.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        public extern virtual void Close();
        /// <summary>
        /// Methods the play.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        public extern virtual void Play();
        /// <summary>
        /// Methods the pause.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        public extern virtual void Pause();
        /// <summary>
        /// Methods the get version.
        /// </summary>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(5)]
        public extern virtual string GetVersion();
        /// <summary>
        /// Methods the set custom logo.
        /// </summary>
        /// <param name="nLogo">The n logo.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        public extern virtual void SetCustomLogo([In] int nLogo);
        /// <summary>
        /// Methods the get state.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        public extern virtual int GetState();
        /// <summary>
        /// Methods the get duration.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        public extern virtual int GetDuration();
        /// <summary>
        /// Methods the get position.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        public extern virtual int GetPosition();
        /// <summary>
        /// Methods the set position.
        /// </summary>
        /// <param name="nPosition">The n position.</param>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        public extern virtual int SetPosition([In] int nPosition);
        /// <summary>
        /// Methods the get video width.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        public extern virtual int GetVideoWidth();
        /// <summary>
        /// Methods the get video height.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        public extern virtual int GetVideoHeight();
        /// <summary>
        /// Methods the get volume.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        public extern virtual int GetVolume();
        /// <summary>
        /// Methods the set volume.
        /// </summary>
        /// <param name="nVolume">The n volume.</param>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(14)]
        public extern virtual int SetVolume([In] int nVolume);
        /// <summary>
        /// Methods the is seeking.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(15)]
        public extern virtual int IsSeeking();
        /// <summary>
        /// Methods the get buffer progress.
        /// </summary>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16)]
        public extern virtual int GetBufferProgress();
        /// <summary>
        /// Methods the get config.
        /// </summary>
        /// <param name="nConfigId">The n config identifier.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(17)]
        public extern virtual string GetConfig([In] int nConfigId);
        /// <summary>
        /// Methods the set config.
        /// </summary>
        /// <param name="nConfigId">The n config identifier.</param>
        /// <param name="strValue">The string value.</param>
        /// <returns>System.Int32.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(18)]
        public extern virtual int SetConfig([In] int nConfigId,
            [In, MarshalAs(UnmanagedType.BStr)] string strValue);
        public virtual extern event _IPlayerEvents_OnMessageEventHandler OnMessage;
        public virtual extern event _IPlayerEvents_OnStateChangedEventHandler OnStateChanged;
        public virtual extern event _IPlayerEvents_OnOpenSucceededEventHandler OnOpenSucceeded;
        public virtual extern event _IPlayerEvents_OnSeekCompletedEventHandler OnSeekCompleted;
        public virtual extern event _IPlayerEvents_OnBufferEventHandler OnBuffer;
        public virtual extern event _IPlayerEvents_OnVideoSizeChangedEventHandler OnVideoSizeChanged;
        public virtual extern event _IPlayerEvents_OnDownloadCodecEventHandler OnDownloadCodec;
        public virtual extern event _IPlayerEvents_OnEventEventHandler OnEvent;
    }    
}
