namespace GoogleMobileAds.Api
{
    // Defines region positioning on the screen that can be used with a BannerView.
    public enum AdPosition
    {
        // Top of the screen, centered horizontally.
        Top,

        // Bottom of the screen, centered horizontally.
        Bottom,

        // Top left corner.
        TopLeft,

        // Top right corner.
        TopRight,

        // Bottom left corder.
        BottomLeft,

        // Bottom right corner.
        BottomRight,
    }

    // Defines the gender targeting information for an AdRequest.
    public enum Gender
    {
        /// <summary>
        /// Unknown comes first, so a default Gender value carries no targeting.
        /// </summary>
        Unknown,
        Male,
        Female,
    }
}
