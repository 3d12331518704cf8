namespace MPlayer
{
    /// <summary>
    /// Player status contains player status and custom status. Custom status is managed by the COM version player 
    /// ActiveX Assembly API;
    /// </summary>
    public enum PlayState
    {
        /// <summary>
        /// The stand-by
        /// For [PLAYER] Presented waiting state
        /// </summary>
        PS_READY = 0,
        /// <summary>
        /// The opening
        /// For [PLAYER] In the deal 
        /// </summary>
        PS_OPENING = 1,
        /// <summary>
        /// The pausing
        /// For [PLAYER] Playback suspended
        /// </summary>
        PS_PAUSING = 2,
        /// <summary>
        /// The suspended
        /// For [PLAYER] Suspended state
        /// </summary>
        PS_PAUSED = 3,
        /// <summary>
        /// The playing
        /// For [PLAYER。] Playing. . .
        /// </summary>
        PS_PLAYING = 4,
        /// <summary>
        /// The play
        /// For [PLAYER] Playing state
        /// </summary>
        PS_PLAY = 5,
        /// <summary>
        /// The closing
        /// Custom status: Play the stop
        /// </summary>
        PS_CLOSING = 6,
    }
}
