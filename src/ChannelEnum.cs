namespace MPlayer
{
    /// <summary>
    ///  Audio channel types
    /// </summary>
    public enum ChannelEnum
    {
        /// <summary>
        ///  Default
        /// </summary>
        Default,
        /// <summary>
        /// Left channel
        /// </summary>
        Left,
        /// <summary>
        /// Right channel
        /// </summary>
        Right,
        /// <summary>
        /// Solo, or both channels - share all of it between the two channels
        /// </summary>
        Mix,
    }
}
