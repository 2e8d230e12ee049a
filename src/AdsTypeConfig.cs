/*
 * Holds the ad provider choice and the int test-mode flags for Android and iOS. The constructor
 * resets both platforms to Unity Ads and to test mode 0.
 */
using UnityEngine;

public class AdsTypeConfig 
{
    public TypeAds typeAdsAndroid = TypeAds.UnityADS;
    public TypeAds typeAdsiOS = TypeAds.UnityADS;

    public int isTestModeAndroid = 0;
    public int isTestModeiOS = 0;

    public AdsTypeConfig()
    {
        typeAdsAndroid = TypeAds.UnityADS;
        typeAdsiOS = TypeAds.UnityADS;
        isTestModeAndroid = 0;
        isTestModeiOS = 0;
    }
}
