namespace IxdaRio.Views.UserControls
{
    /// <summary>
    /// Describes how the navigation list is displayed.
    /// </summary>
    public enum NavigationDisplayMode
    {
        /// <summary>   Full entries with titles. </summary>
        Expanded,

        /// <summary>   Condensed entries. </summary>
        Compact,
    }
}
