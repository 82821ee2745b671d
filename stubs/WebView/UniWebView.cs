// Stand-in for the UniWebView plug-in: it keeps the address it was asked to load.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public string url;

	public void Load(string url) { this.url = url; }
}
