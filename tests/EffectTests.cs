using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameExtention;
using UnityEngine;
using Xunit;

public partial class PartTests
{
	[Fact]
	public void ImageFadeGoesToTheEndColourBackAndResets()
	{
		ImageFade fade = Add<UI2DSprite>("Image").gameObject.AddComponent<ImageFade>();
		UI2DSprite sprite = fade.GetComponent<UI2DSprite>();
		fade.start_color = new Color(0f, 0f, 0f, 1f);
		fade.end_color = new Color(1f, 1f, 1f, 0f);
		Player.Frame();
		fade.StartCoroutine(fade.FadeStart(1f));
		Player.Run(0.5f);
		Assert.InRange(sprite.color.r, 0.45f, 0.55f);
		Player.Run(0.5f);
		Assert.Equal(fade.end_color, sprite.color);
		fade.StartCoroutine(fade.FadeReverse(0.5f));
		Player.Run(0.5f);
		Assert.Equal(fade.start_color, sprite.color);
		fade.FadeReset();
		Assert.Equal(Color.white, sprite.color);
	}

	[Fact]
	public void ShakeSwingsBetweenRestAndShakePositionForTheTime()
	{
		ShakeScreen shake = Add<ShakeScreen>("Screen", 100f, 0f);
		shake.shake_position = new Vector3(10f, 0f);
		Player.Frame();
		bool ended = false;
		IEnumerator Shaking()
		{
			yield return shake.StartCoroutine(shake.ShakeStart(1f, 0.1f));
			ended = true;
		}
		shake.StartCoroutine(Shaking());
		List<float> xs = new List<float>();
		for (int i = 0; i < 50; i++)
		{
			Player.Frame();
			xs.Add(shake.transform.localPosition.x);
		}
		Assert.InRange(xs.Min(), 100f, 102f);
		Assert.Equal(110f, xs.Max());
		Assert.True(shake.GetComponent<TweenPosition>().enabled);
		Assert.False(ended);
		Player.Run(0.2f);
		Assert.False(shake.GetComponent<TweenPosition>().enabled);
		Assert.True(ended);
	}

	SpriteFadeAnimation FadeAnimation(SpriteFadeAnimation.AnimationType type, out SpriteRenderer[] sprites)
	{
		sprites = Enumerable.Range(0, 3).Select(i => Add<SpriteRenderer>("Sprite" + i)).ToArray();
		SpriteFadeAnimation animation = Add<SpriteFadeAnimation>("Animation");
		animation.tween = sprites.Select(s => s.gameObject.AddComponent<TweenAlpha>()).ToList();
		animation.animation_type = type;
		animation.interval = 0.5f;
		Player.Frame();
		return animation;
	}

	/// <summary>
	/// Which sprites are fully shown after each step of half a second.
	/// </summary>
	static List<string> Steps(SpriteRenderer[] sprites, int count)
	{
		List<string> seen = new List<string>();
		for (int i = 0; i < count; i++)
		{
			Player.Run(0.5f);
			seen.Add(string.Join("", sprites.Select(s => s.color.a > 0.99f ? "1" : "0")));
		}
		return seen;
	}

	[Fact]
	public void CrossFadeLoopStepsThroughTheListAndStops()
	{
		SpriteFadeAnimation animation = FadeAnimation(SpriteFadeAnimation.AnimationType.Loop, out SpriteRenderer[] sprites);
		animation.PlayForward();
		Assert.Equal(new[] { "010", "100", "010" }, Steps(sprites, 3));
		animation.Stop();
		Assert.Equal(new[] { "001", "001" }, Steps(sprites, 2));
	}

	[Fact]
	public void CrossFadePingPongTurnsRoundEndsThePassOnPausePlaysAgainAndOnceDoesNothing()
	{
		SpriteFadeAnimation animation = FadeAnimation(SpriteFadeAnimation.AnimationType.PingPong, out SpriteRenderer[] sprites);
		animation.PlayReverse();
		animation.Pause();
		Assert.Equal(new[] { "010", "100", "010", "001", "001" }, Steps(sprites, 5));
		animation.PlayReverse();
		Assert.Equal(new[] { "010" }, Steps(sprites, 1));
		SpriteFadeAnimation once = FadeAnimation(SpriteFadeAnimation.AnimationType.Once, out sprites);
		once.PlayForward();
		Assert.All(once.tween, t => Assert.False(t.enabled));
	}

	[Fact]
	public void SpriteControllerSwitchesByNameAndIndex()
	{
		SpriteController controller = Add<SpriteController>("Sign");
		controller.sprites.AddRange(new[] { "a", "b", "c" }.Select(name => new Sprite { name = name }));
		StageScene.Set(controller, "unity_sprite", controller.GetComponent<SpriteRenderer>());
		Player.Frame();
		controller.Change("c");
		Assert.Equal(controller.sprites[2], controller.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(2, controller.GetNowSpriteNum());
		controller.ChangeNum(1);
		Assert.Equal("b", controller.GetNowSprite());
		controller.Change("z");
		Assert.Equal("b", controller.GetNowSprite());
	}

	[Fact]
	public void ColourFlashesWithTheColliderOnOnlyMeanwhile()
	{
		UI_Color flash = Add<UI_Color>("Flash");
		flash.obj = Add<UI2DSprite>("Lamp").gameObject;
		flash.obj.AddComponent<TweenColor>();
		flash.obj.AddComponent<BoxCollider2D>().enabled = false;
		flash.change_color = new Color(1f, 0f, 0f);
		flash.Init();
		flash.StartCoroutine(flash.ColorChange(0.5f));
		Player.Run(0.3f);
		Assert.True(flash.col2d.enabled);
		Player.Run(0.2f);
		Assert.Equal(flash.change_color, flash.sprite.color);
		Assert.False(flash.col2d.enabled);
		flash.StartCoroutine(flash.ColorReturn(0.5f));
		Player.Run(0.5f);
		Assert.Equal(Color.white, flash.sprite.color);
	}

	UI_Clear Clear()
	{
		UI_Clear clear = Add<UI_Clear>("Clear");
		clear.obj = StageScene.Make("ClearScreen", null, 0, 0, 0);
		clear.bases = Add<UI2DSprite>("Base").gameObject;
		clear.bases.AddComponent<TweenAlpha>().from = 0f;
		clear.btn_clear = Add<UI2DSprite>("ClearButton").gameObject;
		clear.btn_clear.AddComponent<TweenAlpha>();
		clear.btn_clear.AddComponent<BoxCollider2D>().enabled = false;
		clear.orb = Add<TweenPosition>("Orb").gameObject;
		clear.clear_firefly = new[] { Add<UI2DSprite>("Firefly").gameObject.AddComponent<TweenAlpha>() };
		clear.obj.SetActive(false);
		return clear;
	}

	[Fact]
	public void ClearScreenRunsInOrderAndEnablesTheButtonLast()
	{
		UI_Clear clear = Clear();
		clear.StartCoroutine(clear.ClearShow());
		Assert.True(clear.obj.activeSelf);
		Player.Run(1f);
		Assert.True(clear.orb.GetComponent<TweenPosition>().enabled);
		Assert.False(clear.btn_clear.GetComponent<TweenAlpha>().enabled);
		Player.Run(0.8f);
		Assert.True(clear.btn_clear.GetComponent<TweenAlpha>().enabled);
		Assert.False(clear.clear_firefly[0].enabled);
		Assert.False(clear.btn_clear.GetComponent<Collider2D>().enabled);
		Player.Run(1f);
		Assert.True(clear.clear_firefly[0].enabled);
		Assert.True(clear.btn_clear.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void ClearScreenHidesAfterTheGivenOrSavedTime()
	{
		UI_Clear clear = Clear();
		clear.obj.SetActive(true);
		clear.StartCoroutine(clear.ClearHide_A(0.5f));
		Player.Run(0.4f);
		Assert.True(clear.obj.activeSelf);
		Player.Run(0.1f);
		Assert.False(clear.obj.activeSelf);
		Assert.Equal(0f, clear.btn_clear.GetComponent<UI2DSprite>().color.a);
		PlayerPrefs.SetFloat("wait_min", 1f);
		PlayerPrefs.SetFloat("wait_max", 1f);
		clear.obj.SetActive(true);
		clear.StartCoroutine(clear.ClearHide_B());
		Player.Run(0.9f);
		Assert.True(clear.obj.activeSelf);
		Player.Run(0.1f);
		Assert.False(clear.obj.activeSelf);
	}

	[Fact]
	public void GameOverShowsTheButtonFrame()
	{
		UI_Gameover gameover = Add<UI_Gameover>("Gameover");
		gameover.btn_frame = StageScene.Make("Frame", null, 0, 0, 0);
		gameover.btn_frame.SetActive(false);
		gameover.TweenEnd();
		Assert.True(gameover.btn_frame.activeSelf);
	}

	[Fact]
	public void MenuShowsTheStageNumberFromTheStart()
	{
		UI_Menu menu = StageScene.Build(7).ui.menu;
		Player.Frame();
		Assert.Equal(("stage_number_00", "stage_number_07"), (menu.st_num_10.spriteName, menu.st_num_01.spriteName));
		menu.MenuChange(true);
		Assert.True(menu.obj.activeSelf);
		menu.MenuChange(false);
		Assert.False(menu.obj.activeSelf);
	}

	UI_Trophy Trophies()
	{
		UI_Trophy trophies = Add<UI_Trophy>("Trophies");
		trophies.trophy = Enumerable.Range(0, 2).Select(i => StageScene.Make("Trophy" + i, null, 0, 0, 0)).ToArray();
		foreach (GameObject trophy in trophies.trophy)
		{
			StageScene.Make("Trophy_Mark", trophy.transform, 0, 0, 0).AddComponent<UISprite>().color = new Color(0f, 0f, 0f);
			StageScene.Make("Trophy_Title", trophy.transform, 0, 0, 0).AddComponent<UILabel>().text = "?";
		}
		trophies.param = new[] { new UI_Trophy.Parameter { title = "First" }, new UI_Trophy.Parameter { title = "Second" } };
		Player.Frame();
		return trophies;
	}

	static string Title(UI_Trophy trophies, int num) => trophies.trophy[num].transform.Find("Trophy_Title").GetComponent<UILabel>().text;

	[Fact]
	public void TrophyGotIsMarkedSavedAndShownInANewScene()
	{
		Trophies().TrophyGet(1);
		Assert.Equal("get", PlayerPrefs.GetString("Trophy_1", "non"));
		Player.Reset();
		UI_Trophy trophies = Trophies();
		Assert.Equal("Second", Title(trophies, 1));
		Assert.Equal(Color.white, trophies.trophy[1].transform.Find("Trophy_Mark").GetComponent<UISprite>().color);
		Assert.Equal("?", Title(trophies, 0));
	}

	[Fact]
	public void CharactersFillDimKeepAShownSlotAndHide()
	{
		UI_Character ui = Add<UI_Character>("Characters");
		UI2DSprite[] slots = new[] { "Left", "Right", "Center" }.Select(name => Add<UI2DSprite>(name)).ToArray();
		foreach (UI2DSprite slot in slots) slot.enabled = false;
		(ui.chara_left, ui.chara_right, ui.chara_center) = (slots[0], slots[1], slots[2]);
		Sprite girl = new Sprite { name = "girl" };
		ui.setting.Add(new UI_Character.Character { name = "少女", sprite = girl, tag = SelectCharacter.Girl });
		ui.CharacterShow(SelectCharacter.Girl, "Left");
		ui.CharacterShow(SelectCharacter.Girl, "Right");
		ui.CharacterShow(SelectCharacter.Girl, "Left");
		Assert.Equal(girl, ui.chara_left.sprite2D);
		Assert.Equal(new[] { 0.5f, 1f, 0.5f }, slots.Select(s => s.color.a));
		Assert.False(ui.chara_center.enabled);
		ui.CharacterShow(SelectCharacter.Girl, "None");
		Assert.All(slots, s => Assert.Equal(0.5f, s.color.a));
		Assert.Equal("少女", ui.CharacterName(SelectCharacter.Girl));
		ui.CharacterHide("all");
		Assert.All(slots, s => Assert.False(s.enabled));
	}
}
