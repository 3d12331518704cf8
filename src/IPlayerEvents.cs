namespace MPlayer
{
    /// <summary>
    /// A General Player events interface for indpendent delegates to engage.
    /// </summary>
    public interface IPlayerEvents
    {
        /// <summary>
        /// Occurs when Message is sent by the Player.
        /// </summary>
        event Action<object, MessageEvent> OnMessage;

        /// <summary>
        /// Occurs when State of the Player has changed.
        /// </summary>
        event Action<object, StateChangedEvent> OnStateChanged;

        /// <summary>
        /// Occurs when Open Source Succeed.
        /// </summary>
        event Action<object, System.EventArgs> OnOpenSucceeded;

        /// <summary>
        /// Occurs when the Seek Operation has completed.
        /// </summary>
        event Action<object, SeekCompletedEvent> OnSeekCompleted;

        /// <summary>
        /// Occurs when the Buffer Progress status has been changed.
        /// </summary>
        event Action<object, BufferEvent> OnBuffer;

        /// <summary>
        /// Occurs when the Size of the Video has been changed.
        /// </summary>
        event Action<object, System.EventArgs> OnVideoSizeChanged;

        /// <summary>
        /// Occurs when the Player is requesting to download a Codec.
        /// </summary>
        event Action<object, DownloadCodecEvent> OnDownloadCodec;

        /// <summary>
        /// Occurs when an internal Event from the Player has been fired.
        /// </summary>
        event Action<object, EventEvent> OnEvent;

        /// <summary>
        /// Occurs when Play Operation has been succeed.
        /// </summary>
        event Action<object, System.EventArgs> OnPlaysuccess;

    }
}
