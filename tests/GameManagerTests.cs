using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests
{
	static GameManager Play(int stage, string screen_name)
	{
		GameManager game = StageScene.Build(stage);
		Player.Run(4f);
		game.LocationMove(screen_name);
		return game;
	}

	static string Text(GameManager game) => game.ui.text.obj.activeSelf ? game.ui.text.label.text : null;

	[Fact]
	public void StageStartRunsItsSequence()
	{
		GameManager game = StageScene.Build(2);
		Player.Frame();
		Assert.Equal(new[] { 1, 2, -1, -1 }, game.item.box_state);
		Assert.Equal("", game.item.item_state);
		Assert.Equal(new[] { "Girl_01", "Girl_02" }, game.talk_event);
		Assert.True(game.commons.sc01_insect[0].enabled && game.commons.sc01_insect[6].enabled);
		Assert.False(game.commons.sc01_insect[1].enabled);
		Assert.Equal("Place 2", game.ui.tool.location_label.text);
		Assert.True(game.ui.tool.btn_move[2].activeSelf);
		Assert.False(game.ui.tool.btn_move[0].activeSelf);
		Player.Run(2f);
		Assert.True(AdInterstitial.IsAd);
		Assert.Equal("Hint of stage 2", game.ui.hint.hint_label.text);
		Assert.Equal("Answer of stage 2", game.ui.hint.answer_label.text);
		Assert.Equal("bgm_stage", AudioController.Instance.music);
		Assert.True(game.screen.blocker.activeSelf);
		Assert.Empty(AdManager.Instance.banners);
		Player.Run(2f);
		Assert.False(game.screen.blocker.activeSelf);
		Assert.Equal(0f, game.screen.blocker.GetComponent<UI2DSprite>().color.a);
		Assert.Equal(1f, game.ui.tool.top.obj.GetComponent<UI2DSprite>().color.a);
		Assert.Equal(new[] { "上段バナー", "下段バナー" }, AdManager.Instance.banners);
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(7, 2)]
	[InlineData(8, 5)]
	[InlineData(9, 0)]
	public void StartScreenFollowsTheStage(int stage, int screen_num)
	{
		GameManager game = StageScene.Build(stage);
		Player.Frame();
		Assert.Equal(screen_num, game.screen.now_screen);
		Assert.Equal(new Vector3(0f, 0f, 0f), game.screen.screen_set[screen_num].transform.localPosition);
	}

	[Fact]
	public void NoStageStartsNothing()
	{
		GameManager game = StageScene.Build(-1);
		Player.Run(4f);
		Assert.All(game.item.box_state, state => Assert.Equal(-1, state));
		Assert.Equal("", AudioController.Instance.music);
		Assert.Empty(AdManager.Instance.banners);
		Assert.Empty(game.ui.tool.location_label.text);
	}

	[Fact]
	public void TappingSceneObjectsShowsTextsAndCloseUps()
	{
		GameManager game = Play(7, "Screen_04");
		Assert.True(StageScene.Tap("Sc04_Rock"));
		Assert.Equal("TextUp", game.up_screen.now_up);
		Assert.Equal("Common 22", Text(game));
		StageScene.Tap("Sc04_Cave");
		Assert.Equal(4, game.screen.now_screen);
		game.UpscreenClose();
		StageScene.Tap("Sc04_Cave");
		Assert.Equal(5, game.screen.now_screen);
		game.LocationMove("Screen_02");
		StageScene.Tap("Sc02_StoneMonument");
		Assert.Equal("Common 2", Text(game));
	}

	[Theory]
	[InlineData(5, "Sc03_Treehole", "Common 12", "")]
	[InlineData(6, "Sc03_Treehole", null, "Sc03_Treehole")]
	[InlineData(6, "Sc01_BoxIn", "Common 16", "")]
	[InlineData(7, "Sc01_BoxIn", null, "Sc01_BoxIn")]
	[InlineData(6, "Sc01_Up_Mark", "Common 18", "")]
	[InlineData(7, "Sc01_Up_Mark", "Common 20", "")]
	public void StageGatesDecideWhatATapOpens(int stage, string name, string text, string up)
	{
		GameManager game = Play(stage, "Screen_0" + name[3]);
		StageScene.Tap(name);
		Assert.Equal(text, Text(game));
		Assert.Equal(up, game.up_screen.now_up);
	}

	[Fact]
	public void MovingSwapsScreensAndFollowsWithLabelAndButtons()
	{
		GameManager game = Play(1, "left");
		Assert.Equal(5, game.screen.now_screen);
		Assert.Equal(new Vector3(0f, 0f, 0f), game.screen.screen_set[5].transform.localPosition);
		Assert.Equal(new Vector3(10000f, 0f, 0f), game.screen.screen_set[0].transform.localPosition);
		Assert.Equal("Place 5", game.ui.tool.location_label.text);
		Assert.True(game.ui.tool.btn_move[5].activeSelf);
		Assert.False(game.ui.tool.btn_move[0].activeSelf);
	}

	[Fact]
	public void LeftAndRightWrapAndCenterGoesToScreen4()
	{
		GameManager game = Play(8, "right");
		Assert.Equal(0, game.screen.now_screen);
		game.LocationMove("right");
		Assert.Equal(1, game.screen.now_screen);
		game.LocationMove("left");
		game.LocationMove("left");
		Assert.Equal(5, game.screen.now_screen);
		game.LocationMove("center");
		Assert.Equal(4, game.screen.now_screen);
	}

	[Fact]
	public void CloseUpComesOntoTheSpotAndGoesBack()
	{
		GameManager game = Play(1, "Screen_00");
		GameObject treehole = game.up_screen.objects.First(o => o.name == "Sc03_Treehole");
		Vector3 waiting = treehole.transform.position;
		game.UpscreenShow("Sc03_Treehole", "upscreen");
		Assert.Equal(new Vector3(0f, 0f, -8f), treehole.transform.position);
		Assert.True(game.up_screen.blocker.activeSelf);
		game.UpscreenClose();
		Assert.Equal(waiting, treehole.transform.position);
		Assert.False(game.up_screen.blocker.activeSelf);
		Assert.Equal("", game.up_screen.now_up);
	}

	[Fact]
	public void CloseUpHistoryThroughShowChangeAndBack()
	{
		UpscreenManager up = Play(1, "Screen_00").up_screen;
		up.Show("TextUp");
		up.Show("Sc03_Treehole");
		up.Change("Sc01_BoxIn");
		Assert.Equal(new[] { "TextUp", "Sc01_BoxIn" }, up.up_data);
		up.Show("Sc03_Treehole");
		up.Back();
		Assert.Equal(("Sc01_BoxIn", "TextUp"), (up.now_up, up.prev_up));
		Assert.Equal(new Vector3(0f, 0f, -8f), up.objects.First(o => o.name == "Sc01_BoxIn").transform.position);
		Assert.NotEqual(0f, up.objects.First(o => o.name == "Sc03_Treehole").transform.position.y);
		up.Back();
		Assert.Equal(("TextUp", ""), (up.now_up, up.prev_up));
	}

	[Fact]
	public void BookOpensTurnsTwoPagesClosesAndBackClosesIt()
	{
		GameManager game = Play(7, "Screen_01");
		StageScene.Tap("Sc01_BoxIn");
		SpriteController pages = game.commons.book_01[1].GetComponent<SpriteController>();
		string[] seen = new string[4];
		for (int i = 0; i < 4; i++)
		{
			StageScene.Tap(game.commons.book_01[0].activeSelf ? "Up_Book_01_Close" : "Up_Book_01_Open");
			seen[i] = Text(game) + "/" + (game.commons.book_01[1].activeSelf ? pages.GetNowSprite() : "closed");
		}
		Assert.Equal(new[] { "Common 30/book_page_0", "Common 32/book_page_1", "Common 34/book_page_2", "/closed" }, seen);
		StageScene.Tap("Up_Book_01_Close");
		StageScene.Tap("Up_Book_01_Open");
		game.BackBtnAction();
		Assert.True(game.commons.book_01[0].activeSelf);
		Assert.False(game.commons.book_01[1].activeSelf);
		Assert.Equal(0, pages.GetNowSpriteNum());
	}

	[Fact]
	public void WaterRingRipplesForThreeSeconds()
	{
		GameManager game = Play(1, "Screen_03");
		StageScene.Tap("Sc03_WaterRing");
		GameObject ripple = game.commons.sc03_Waterring[1];
		Collider ring = game.commons.sc03_Waterring[0].GetComponent<Collider>();
		Player.Run(1.5f);
		Assert.False(ring.enabled);
		Assert.True(ripple.GetComponent<TweenScale>().enabled);
		Assert.InRange(ripple.transform.localScale.x, 1.3f, 1.7f);
		Player.Run(1.5f);
		Assert.True(ring.enabled);
		Assert.Equal(1f, ripple.transform.localScale.x);
		Assert.Equal(1f, ripple.GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void GirlTalkOpensTextUpUntilBack()
	{
		GameManager game = Play(3, "Screen_02");
		StageScene.Tap("Sc02_Woman");
		Assert.Equal("TextUp", game.up_screen.now_up);
		Assert.Contains(Text(game), new[] { "Girl_01 0", "Girl_02 0" });
		Assert.True(game.btn.top_limiter);
		game.BackBtnAction();
		Assert.Equal("", game.up_screen.now_up);
		Assert.Null(Text(game));
		Assert.False(game.btn.top_limiter);
	}

	[Fact]
	public void BackClosesTheTextAndTapActsOnlyOnCompleteText()
	{
		GameManager game = Play(3, "Screen_03");
		StageScene.Tap("Sc03_Sign");
		Assert.Equal("Common 14", Text(game));
		game.ui.text.text_gimmic = "sign";
		game.TapBtnAction();
		Assert.Equal("", game.ui.text.text_gimmic);
		game.BackBtnAction();
		Assert.Null(Text(game));
		Assert.Equal("", game.up_screen.now_up);
		game.ui.text.text_gimmic = "sign";
		game.TapBtnAction();
		Assert.Equal("sign", game.ui.text.text_gimmic);
	}

	[Fact]
	public void PauseAndResumeWithAdsAndDestroyDisposesTheMovie()
	{
		GameManager game = Play(3, "Screen_02");
		Player.Pause(true);
		Assert.True(AudioController.Instance.paused);
		Player.Pause(false);
		Assert.False(AudioController.Instance.paused);
		Assert.Equal(1, AdInterstitial.Instance.shown);
		Object.Destroy(game.gameObject);
		Assert.True(AdInterstitial.Instance.disposed);
	}

	[Fact]
	public void ResumeOnStageZeroShowsNoInterstitialButResumesAudio()
	{
		Play(0, "Screen_00");
		Player.Pause(true);
		Player.Pause(false);
		Assert.Equal(0, AdInterstitial.Instance.shown);
		Assert.False(AudioController.Instance.paused);
	}
}
