/*
 * Turns callbacks from the COM player's _IPlayerEvents source into calls on an AxPlayer control.
 * AxPlayerEventMulticaster is built with that parent control. Each callback packs its arguments
 * into one of the small argument classes here, or into a plain EventArgs when it has none. It then
 * hands that object to the matching RaiseOn method of the parent, with the parent itself as
 * sender. The argument classes only copy their constructor parameters into public fields, with no
 * checks, so values reach handlers exactly as the player supplied them.
 */
using System;

using AxAPlayer3Lib;
using APlayer3Lib;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AxAPlayer3Lib
{
    /// <summary>
    /// Holds the raw message number and its two integer parameters unchanged; what they mean is set
    /// by the player, not by this code.
    /// </summary>
    [ComVisible(true)]
    public class _IPlayerEvents_OnMessageEvent
    {
        [ComVisible(true)]
        public int nMessage;

        [ComVisible(true)]
        public int wParam;

        [ComVisible(true)]
        public int lParam;

        public _IPlayerEvents_OnMessageEvent(int nMessage, int wParam, int lParam)
        {
            this.nMessage = nMessage;
            this.wParam = wParam;
            this.lParam = lParam;
        }
    }

    /// <summary>
    /// Both states are passed on as plain integers, so handlers compare the old and new values
    /// themselves.
    /// </summary>
    [ComVisible(true)]
    public class _IPlayerEvents_OnStateChangedEvent
    {
        [ComVisible(true)]
        public int nOldState;

        [ComVisible(true)]
        public int nNewState;

        public _IPlayerEvents_OnStateChangedEvent(int nOldState, int nNewState)
        {
            this.nOldState = nOldState;
            this.nNewState = nNewState;
        }
    }

    [ComVisible(true)]
    public class _IPlayerEvents_OnSeekCompletedEvent
    {
        [ComVisible(true)]
        public int nPosition;

        public _IPlayerEvents_OnSeekCompletedEvent(int nPosition)
        {
            this.nPosition = nPosition;
        }
    }

    [ComVisible(true)]
    public class _IPlayerEvents_OnBufferEvent
    {
        [ComVisible(true)]
        public int nPercent;

        public _IPlayerEvents_OnBufferEvent(int nPercent)
        {
            this.nPercent = nPercent;
        }
    }

    [ComVisible(true)]
    public class _IPlayerEvents_OnDownloadCodecEvent
    {
        [ComVisible(true)]
        public string strCodecPath;

        public _IPlayerEvents_OnDownloadCodecEvent(string strCodecPath)
        {
            this.strCodecPath = strCodecPath;
        }
    }

    [ComVisible(true)]
    public class _IPlayerEvents_OnEventEvent
    {
        [ComVisible(true)]
        public int nEventCode;

        [ComVisible(true)]
        public int nEventParam;

        public _IPlayerEvents_OnEventEvent(int nEventCode, int nEventParam)
        {
            this.nEventCode = nEventCode;
            this.nEventParam = nEventParam;
        }
    }

    /// <summary>
    /// ClassInterfaceType.None generates no class interface for COM, so the player reaches this
    /// object only through the _IPlayerEvents members it implements.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AxPlayerEventMulticaster : _IPlayerEvents
    {
        /// <summary>
        /// The control that every callback is forwarded to; it is set once in the constructor and
        /// never checked, so a null parent makes each callback throw NullReferenceException.
        /// </summary>
        private AxPlayer parent;

        public AxPlayerEventMulticaster(AxPlayer parent)
        {
            this.parent = parent;
        }

        [ComVisible(true)]
        public virtual void OnMessage(int nMessage, int wParam, int lParam)
        {
            _IPlayerEvents_OnMessageEvent e = new _IPlayerEvents_OnMessageEvent(nMessage, wParam, lParam);
            this.parent.RaiseOnOnMessage(this.parent, e);
        }

        [ComVisible(true)]
        public virtual void OnStateChanged(int nOldState, int nNewState)
        {
            _IPlayerEvents_OnStateChangedEvent e = new _IPlayerEvents_OnStateChangedEvent(nOldState, nNewState);
            this.parent.RaiseOnOnStateChanged(this.parent, e);
        }

        /// <summary>
        /// Callbacks without data, such as this one and OnVideoSizeChanged, still create a new
        /// EventArgs so that the parent's raise method always gets a sender and an arguments
        /// object.
        /// </summary>
        [ComVisible(true)]
        public virtual void OnOpenSucceeded()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnOpenSucceeded(this.parent, e);
        }

        [ComVisible(true)]
        public virtual void OnSeekCompleted(int nPosition)
        {
            _IPlayerEvents_OnSeekCompletedEvent e = new _IPlayerEvents_OnSeekCompletedEvent(nPosition);
            this.parent.RaiseOnOnSeekCompleted(this.parent, e);
        }

        [ComVisible(true)]
        public virtual void OnBuffer(int nPercent)
        {
            _IPlayerEvents_OnBufferEvent e = new _IPlayerEvents_OnBufferEvent(nPercent);
            this.parent.RaiseOnOnBuffer(this.parent, e);
        }

        [ComVisible(true)]
        public virtual void OnVideoSizeChanged()
        {
            EventArgs e = new EventArgs();
            this.parent.RaiseOnOnVideoSizeChanged(this.parent, e);
        }

        /// <summary>
        /// The codec path is forwarded as given, whether null, empty or not.
        /// </summary>
        [ComVisible(true)]
        public virtual void OnDownloadCodec(string strCodecPath)
        {
            _IPlayerEvents_OnDownloadCodecEvent e = new _IPlayerEvents_OnDownloadCodecEvent(strCodecPath);
            this.parent.RaiseOnOnDownloadCodec(this.parent, e);
        }

        [ComVisible(true)]
        public virtual void OnEvent(int nEventCode, int nEventParam)
        {
            _IPlayerEvents_OnEventEvent e = new _IPlayerEvents_OnEventEvent(nEventCode, nEventParam);
            this.parent.RaiseOnOnEvent(this.parent, e);
        }
    }
}
