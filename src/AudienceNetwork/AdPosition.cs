namespace AudienceNetwork
{
    /// <summary>
    /// Determines the position of ad on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Expects you to provide a custom position of the ad.
        /// </summary>
        CUSTOM,
        /// <summary>
        /// Places an ad at the top of the screen spanning the width of the screen.
        /// </summary>
        TOP,
        /// <summary>
        /// Places an ad at the bottom of the screen spanning the width of the screen.
        /// </summary>
        BOTTOM,
    }
}
