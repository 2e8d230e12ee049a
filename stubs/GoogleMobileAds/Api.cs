// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): the types AdModManager names,
// no behaviour (its bodies are empty). Not the plug-in.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
    }

    public class InterstitialAd
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
    }
}
