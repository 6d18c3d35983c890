// Bare stand-ins for the Google Mobile Ads types that the game's ad interfaces name; no ad
// network runs here and nothing calls them.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
