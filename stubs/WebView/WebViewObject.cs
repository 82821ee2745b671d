// Stand-in for the WebViewObject plug-in: it shows no page and keeps the margins, the address and
// whether it is shown.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public int[] margins;
	public string url;
	public bool visible;

	/// <summary>
	/// The callback is for messages from the page's script, which no page here sends.
	/// </summary>
	public void Init(Action<string> callback) { }

	public void SetMargins(int left, int top, int right, int bottom) { margins = new[] { left, top, right, bottom }; }

	/// <summary>
	/// Throws on an address that is not an absolute URI, as a real load fails.
	/// </summary>
	public void LoadURLWithData(string url)
	{
		if (!Uri.TryCreate(url, UriKind.Absolute, out Uri _)) throw new UriFormatException(url);
		this.url = url;
	}

	public void SetVisibility(bool visible) { this.visible = visible; }
}
