/*
 * Tests how NGUIWebview builds its page address, sizes the view from its child sprite's collider,
 * and shows, hides and reloads. The Webview helper gives each test a fresh scene with a UI camera
 * and a hidden background object, and runs one frame before returning.
 */
using GameExtention;
using UnityEngine;
using Xunit;

public partial class PartTests
{
	/// <summary>
	/// The UI camera shows world points at the same screen points; the sprite's collider spans
	/// (100, 300) to (980, 1500) on a 1080x1920 screen.
	/// </summary>
	NGUIWebview Webview(NGUIWebview.ServerMode mode, string accessurl, out GameObject bgcoll)
	{
		GameObject ui_camera = StageScene.Make("UI Camera", null, 540, 960, -10);
		ui_camera.AddComponent<Camera>();
		ui_camera.AddComponent<UICamera>();
		NGUIWebview webview = Add<NGUIWebview>("Webview");
		UISprite sprite = StageScene.Make("Frame", webview.transform, 540, 900, 0).AddComponent<UISprite>();
		sprite.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(880f, 1200f);
		bgcoll = StageScene.Make("Background", null, 0, 0, 0);
		bgcoll.SetActive(false);
		StageScene.Set(webview, "servermode", mode);
		StageScene.Set(webview, "accessurl", accessurl);
		StageScene.Set(webview, "bgcoll", bgcoll);
		StageScene.Set(webview, "autoshow", NGUIWebview.AutoShow.ON);
		webview.gameObject.AddComponent<UniWebView>();
		// Of these three pairs only stage=3 reaches the tested addresses; the pairs with an empty
		// key or an empty value are left out of the query.
		foreach (string[] pair in new[] { new[] { "stage", "3" }, new[] { "", "x" }, new[] { "y", "" } })
		{
			webview.getdatas.Add(new NGUIWebview.GetDataObj(new ActTransmission.GetData { Key = pair[0], Value = pair[1] }));
		}
		// During this frame the component attaches its WebViewObject and starts loading; the tests
		// read that object only afterwards.
		Player.Frame();
		return webview;
	}

	[Fact]
	public void WebviewLoadsTheAddressInTheSpriteAreaAndShowsAndHides()
	{
		NGUIWebview webview = Webview(NGUIWebview.ServerMode.ON, "api/page.php", out GameObject bgcoll);
		WebViewObject view = webview.GetComponent<WebViewObject>();
		// With server mode ON, the host is put before the relative address.
		Assert.Equal("https://game-host.example/api/page.php?os=android&aid=YOUR_ANDROID_AID&stage=3", view.url);
		// Margins are left, top, right and bottom: 100 left, 1920 − 1500 = 420 top, 1080 − 980 =
		// 100 right and 300 bottom.
		Assert.Equal(new[] { 100, 420, 100, 300 }, view.margins);
		webview.Show();
		Assert.True(view.visible && bgcoll.activeSelf);
		webview.Hide();
		Assert.False(view.visible || bgcoll.activeSelf);
	}

	[Fact]
	public void WebviewWithServerModeOffTakesTheAddressWhole()
	{
		NGUIWebview webview = Webview(NGUIWebview.ServerMode.OFF, "http://localhost/page", out _);
		Assert.Equal("http://localhost/page?os=android&aid=YOUR_ANDROID_AID&stage=3", webview.GetComponent<WebViewObject>().url);
	}

	[Fact]
	public void WebviewIgnoresShowBeforeALoadBegan()
	{
		// An unusable address means no load begins, so Show leaves the background and the view
		// hidden.
		NGUIWebview webview = Webview(NGUIWebview.ServerMode.OFF, "not an address", out GameObject bgcoll);
		webview.Show();
		Assert.False(bgcoll.activeSelf);
		Assert.False(webview.GetComponent<WebViewObject>().visible);
	}

	[Fact]
	public void WebviewReloadsThroughUniWebView()
	{
		NGUIWebview webview = Webview(NGUIWebview.ServerMode.OFF, "", out _);
		UniWebView uni = webview.GetComponent<UniWebView>();
		StageScene.Set(webview, "reloadurl", "http://localhost/reload");
		// With no argument, the reload address comes from the reloadurl field; a passed address
		// replaces it.
		webview.UniWebViewReload();
		Assert.Equal("http://localhost/reload", uni.url);
		webview.UniWebViewReload("http://localhost/other");
		Assert.Equal("http://localhost/other", uni.url);
	}
}
