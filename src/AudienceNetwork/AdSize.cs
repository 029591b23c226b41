namespace AudienceNetwork
{
    /// <summary>
    /// Different sizes an ad can be displayed as.
    /// </summary>
    public enum AdSize
    {
        /// <summary>
        /// 320x50 ad, recommended for phones.
        /// </summary>
        BANNER_HEIGHT_50,
        /// <summary>
        /// 320x90 ad, recommended for tablets.
        /// </summary>
        BANNER_HEIGHT_90,
        /// <summary>
        /// 300x250 ad, recommended for tablets.
        /// </summary>
        RECTANGLE_HEIGHT_250,
    }
}
