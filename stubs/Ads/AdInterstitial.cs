// Stand-in for the maker's interstitial ad service: it shows no ad, and logs and counts instead.
using UnityEngine;

public class AdInterstitial : MonoBehaviour
{
	public static AdInterstitial Instance { get; private set; }
	public static bool IsAd { get; private set; }
	public int shown;
	public bool disposed;

	void Awake() { Instance = this; }

	public void Init()
	{
		IsAd = true;
		DebugEx.AdLog("interstitial: init");
	}

	public void InterstitialShow()
	{
		shown++;
		DebugEx.AdLog("interstitial: shown");
	}

	public void MovieDispose()
	{
		disposed = true;
		DebugEx.AdLog("interstitial: movie disposed");
	}
}
