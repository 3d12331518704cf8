/*
 * Receives the player's _IPlayerEvents callbacks as a COM-visible object and hands each one to a
 * matching public delegate field. Whoever creates the sink (the constructor is internal, so only
 * code in this assembly can) assigns the delegates it wants. Each interface method checks its own
 * field and, when it is set, calls it with the same arguments; otherwise the event is dropped.
 * Warning 1591, for missing XML documentation, is turned off for the file and restored at its end.
 */
#pragma warning disable 1591

namespace APlayer3Lib
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Hidden in the type library and exposing no class interface, so COM clients reach the object
    /// only through _IPlayerEvents.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class _IPlayerEvents_SinkHelper : _IPlayerEvents {
        
        [ComVisible(true)]
        public _IPlayerEvents_OnMessageEventHandler m_OnMessageDelegate;
        
        [ComVisible(true)]
        public _IPlayerEvents_OnStateChangedEventHandler m_OnStateChangedDelegate;
        
        [ComVisible(true)]
        public _IPlayerEvents_OnOpenSucceededEventHandler m_OnOpenSucceededDelegate;
        
        [ComVisible(true)]
        public _IPlayerEvents_OnSeekCompletedEventHandler m_OnSeekCompletedDelegate;
        
        [ComVisible(true)]
        public _IPlayerEvents_OnBufferEventHandler m_OnBufferDelegate;
        
        [ComVisible(true)]
        public _IPlayerEvents_OnVideoSizeChangedEventHandler m_OnVideoSizeChangedDelegate;
        
        [ComVisible(true)]
        public _IPlayerEvents_OnDownloadCodecEventHandler m_OnDownloadCodecDelegate;
        
        [ComVisible(true)]
        public _IPlayerEvents_OnEventEventHandler m_OnEventDelegate;
        
        /// <summary>
        /// This class only sets this integer to zero and never reads it.
        /// </summary>
        [ComVisible(true)]
        public int m_dwCookie;
        
        /// <summary>
        /// Starts with every handler unset, so each callback does nothing until a delegate is
        /// assigned.
        /// </summary>
        internal _IPlayerEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnMessageDelegate = null;
            this.m_OnStateChangedDelegate = null;
            this.m_OnOpenSucceededDelegate = null;
            this.m_OnSeekCompletedDelegate = null;
            this.m_OnBufferDelegate = null;
            this.m_OnVideoSizeChangedDelegate = null;
            this.m_OnDownloadCodecDelegate = null;
            this.m_OnEventDelegate = null;
        }
        
        [ComVisible(true)]
        public void OnMessage(int nMessage, int wParam, int lParam) {
            // The null check keeps an unset handler from being invoked, which would otherwise
            // throw NullReferenceException back to the caller of the callback.
            if ((this.m_OnMessageDelegate != null)) {
                this.m_OnMessageDelegate(nMessage, wParam, lParam);
            }
        }
        
        [ComVisible(true)]
        public void OnStateChanged(int nOldState, int nNewState) {
            if ((this.m_OnStateChangedDelegate != null)) {
                this.m_OnStateChangedDelegate(nOldState, nNewState);
            }
        }
        
        [ComVisible(true)]
        public void OnOpenSucceeded() {
            if ((this.m_OnOpenSucceededDelegate != null)) {
                this.m_OnOpenSucceededDelegate();
            }
        }
        
        [ComVisible(true)]
        public void OnSeekCompleted(int nPosition) {
            if ((this.m_OnSeekCompletedDelegate != null)) {
                this.m_OnSeekCompletedDelegate(nPosition);
            }
        }
        
        [ComVisible(true)]
        public void OnBuffer(int nPercent) {
            if ((this.m_OnBufferDelegate != null)) {
                this.m_OnBufferDelegate(nPercent);
            }
        }
        
        [ComVisible(true)]
        public void OnVideoSizeChanged() {
            if ((this.m_OnVideoSizeChangedDelegate != null)) {
                this.m_OnVideoSizeChangedDelegate();
            }
        }
        
        [ComVisible(true)]
        public void OnDownloadCodec(string strCodecPath) {
            if ((this.m_OnDownloadCodecDelegate != null)) {
                this.m_OnDownloadCodecDelegate(strCodecPath);
            }
        }
        
        [ComVisible(true)]
        public void OnEvent(int nEventCode, int nEventParam) {
            if ((this.m_OnEventDelegate != null)) {
                this.m_OnEventDelegate(nEventCode, nEventParam);
            }
        }
    }
}
#pragma warning restore 1591
