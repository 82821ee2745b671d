// Stand-in for the maker's banner ad service: it shows no banner and keeps the names asked for.
using System.Collections.Generic;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public static AdManager Instance { get; private set; }
	public List<string> banners;

	void Awake() { Instance = this; }

	public void BannerShow(string name)
	{
		banners.Add(name);
		DebugEx.AdLog("banner: " + name);
	}
}
