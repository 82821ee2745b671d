using UnityEngine;
#if UNITY_5 && UNITY_ANDROID
using UnityEngine.Advertisements;
#endif

[System.Flags]
public enum AdInterstitialType
{
    Nend            = 1,
    Imobile         = 2,
    ImobileText     = 4,
    GoodAd          = 8,
    Zucks           = 16,
	UnityAds        = 32,
    Five            = 64,
    Admob           = 128,
	ImobileBig		= 256,
	NendFull		= 512,
}
