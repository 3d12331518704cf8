namespace MPlayer
{
    public enum H3DSettingsmode
    {
        /// <summary>
        /// The original
        /// </summary>
        Original,
        Virtual,
        /// <summary>
        /// The about
        /// </summary>
        About,
        /// <summary>
        /// Ups the and down
        /// </summary>
        UpAndDown,
    }
}
