namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Defines the event arguments for when an ad fails to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a description of the error.
        /// </summary>
        public string Message { get; set; }
    }
}
