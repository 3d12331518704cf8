namespace MPlayer
{
    /// <summary>
    ///  Playback termination Types
    /// </summary>
    public enum PlayresultEnum
    {
        /// <summary>
        /// Playback ends normally
        /// </summary>
        Complete,
        /// <summary>
        /// Playback interrupt
        /// </summary>
        Activeoff,
        /// <summary>
        /// Playback failed
        /// </summary>
        Playfails = 3
    }
}
