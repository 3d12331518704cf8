namespace APlayerLib
{
    /// <summary>
    /// APlayer config ids
    /// </summary>
    public enum PlayOpt
    {
        PICTURE_USABLE = 601,
        PICTURE_ENABLE = 602,
        PICTURE_BOUND = 603,
        PICTURE_WIDTH = 604,
        PICTURE_HEIGHT = 605,
        PICTURE_X = 606,
        PICTURE_Y = 607,
        PICTURE_ALPHA = 608,
        PICTURE_COLORKEY = 609,
        PICTURE_HITTEST = 610,
        PICTURE_HITALPHA = 611,
        PICTURE_TEXT = 612,
        PICTURE_FONT = 613,
        PICTURE_BMPFILE = 616,
        PICTURE_PNGFILE = 617,
        PICTURE_SWFFILE = 618,
        PICTURE_SWFSIZE = 619,
        GAMP_BUFFERENTER = 1001,
        GAMP_BUFFERLEAVE = 1002,
        GAMP_NOBUFFERDRY = 1003,
        GAMP_CACHECONVERT = 2205
    }
}
