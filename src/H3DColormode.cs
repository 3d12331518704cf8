namespace MPlayer
{
    /// <summary>
    /// 3D sets the color mode
    /// </summary>
    public enum H3DColormode
    {
        /// <summary>
        /// The original color
        /// </summary>
        Original,
        /// <summary>
        /// The red green
        /// </summary>
        RedGreen,
        /// <summary>
        /// Green red
        /// </summary>
        GreenRed,
        /// <summary>
        /// Yellow blue
        /// </summary>
        YellowBlue,
        /// <summary>
        /// Blue yellow
        /// </summary>
        BlueYellow,
        /// <summary>
        /// Green purple
        /// </summary>
        GreenPurple,
        /// <summary>
        /// Purple green
        /// </summary>
        PurpleGreen,
        /// <summary>
        /// Red_ green
        /// </summary>
        Red_Green,
        /// <summary>
        /// The green_ red
        /// </summary>
        Green_Red,
        /// <summary>
        /// Green blue
        /// </summary>
        GreenBlue,
        /// <summary>
        /// Blue green
        /// </summary>
        BlueGreen,
        /// <summary>
        /// Red blue
        /// </summary>
        RedBlue,
        /// <summary>
        /// Blue red
        /// </summary>
        BlueRed,
    }
}
