// Stand-in for the maker's ad library: the settings download, web view margins, the extra address
// pairs, the server address and its log and string helpers.
using System;
using System.Collections;
using UnityEngine;

public static class LoadXmlUtility
{
	/// <summary>
	/// The ad settings download: nothing to fetch here, so it ends after one frame.
	/// </summary>
	public static IEnumerator ILoad(bool wait)
	{
		yield return null;
	}
}

namespace AdSettings.WebView
{
	public class AdWebViewSettings
	{
		public struct Margin
		{
			public int Left, Top, Right, Bottom;

			public Margin(int left, int top, int right, int bottom)
			{
				Left = left;
				Top = top;
				Right = right;
				Bottom = bottom;
			}
		}
	}
}

public static class ActTransmission
{
	[Serializable]
	public class GetData
	{
		public string Key;
		public string Value;

		public override string ToString() { return "&" + Key + "=" + Value; }
	}
}

public static class ServerExamination
{
	public static string BaseURL = Constans.baseurl;
}

public static class PublicMethod
{
	public static string StringBuild(params string[] parts) { return string.Concat(parts); }
}

public static class DebugEx
{
	public static void AdLog(string message) { Debug.Log(message); }
	public static void AdLogWarning(string message) { Debug.LogWarning(message); }
}
