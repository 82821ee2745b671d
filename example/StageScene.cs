/*
 * Builds a stage's object tree in code, wires every manager into one GameManager, and offers Tap,
 * which turns an object's name into a press and release at its screen point. Build makes the
 * cameras first. It then makes six screens in a row along x, with the scene objects in a grid on
 * each. After that come the close-ups, the item bar and the UI, and last the stage texts and the
 * audio and ad objects. Placement matters to Tap: it reaches only what falls inside the main
 * camera's 1080 by 1920 view, or an item slot, and among overlapping colliders the lowest z wins.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the stage scene in code from the project's classes, as the scene file does in Unity.
/// Sprites are blank placeholders and the text lines placeholders. The main camera looks at the
/// screens around (0, 0); the UI camera looks at the toolbars and item boxes around (5000, 0).
/// </summary>
public static class StageScene
{
	/// <summary>
	/// The digit at index 3 of each name picks the screen it goes on, and list order sets its slot
	/// in that screen's grid.
	/// </summary>
	static readonly string[] scene_objects =
	{
		"Sc00_Bird", "Sc01_WaterFlower", "Sc01_BoxIn", "Sc01_Up_Mark", "Sc02_StoneMonument", "Sc02_BlueMushroom",
		"Sc02_Woman", "Sc03_Treehole", "Sc03_BlueGlow", "Sc03_WaterRing", "Sc03_Up_Panel", "Sc03_Sign",
		"Sc03_Knife", "Sc04_Rock", "Sc04_Cave",
	};

	public static GameManager Build(int stage)
	{
		Player.Reset();
		GameEngine.stage_num = stage;
		Screen.width = 1080;
		Screen.height = 1920;
		Camera.main = Make("Main Camera", null, 0, 0, -10).AddComponent<Camera>();
		GameObject ui_root = Make("UI Root", null, 5000, 0, 0);
		ui_root.AddComponent<Camera>();
		ui_root.AddComponent<UICamera>();

		GameManager game = Make("GameManager", null, 0, 0, 0).AddComponent<GameManager>();
		game.ui_camera = ui_root;
		game.btn = Make("Buttons", ui_root.transform, 0, 0, 0).AddComponent<ButtonManager>();
		game.screen = Make("Screens", null, 0, 0, 0).AddComponent<ScreenManager>();
		// Screen i sits at x = 2000 times i, with its objects within 300 of that, so a camera
		// centred on one screen sees none of the others. screen_name shares the index.
		for (int i = 0; i < 6; i++)
		{
			game.screen.screen_set.Add(Make("Screen_0" + i, game.screen.transform, 2000 * i, 0, 0));
			game.screen.screen_name.Add("Place " + i);
		}
		// At z -5 this full-view blocker stands in front of the screen objects at z 0. It starts
		// hidden, with a fade from opaque black to clear.
		game.screen.blocker = Make("Blocker", null, 0, 0, -5);
		Box(game.screen.blocker, 1080, 1920);
		game.screen.blocker.AddComponent<UI2DSprite>();
		ImageFade fade = game.screen.blocker.AddComponent<ImageFade>();
		fade.start_color = new Color(0f, 0f, 0f, 1f);
		fade.end_color = new Color(0f, 0f, 0f, 0f);
		game.screen.blocker.SetActive(false);

		int[] placed = new int[6];
		foreach (string name in scene_objects)
		{
			int screen_num = name[3] - '0';
			int k = placed[screen_num]++;
			// The grid has three columns 300 apart and rows 400 apart from y 600. Sc03_Knife is
			// the sixth Sc03 name, so k = 5 and it lands at (300, 200) within screen 3.
			Box(Make(name, game.screen.screen_set[screen_num].transform, -300 + 300 * (k % 3), 600 - 400 * (k / 3), 0), 200, 200);
		}
		// The ripple pairs with the water ring in commons. Its tweens fade it out and double its
		// size over 3 seconds once played.
		GameObject ripple = Make("Sc03_Ripple", game.screen.screen_set[3].transform, 0, -600, -1);
		ripple.AddComponent<SpriteRenderer>();
		Tween<TweenAlpha>(ripple, 3f).to = 0f;
		Tween<TweenScale>(ripple, 3f).to = new Vector3(2f, 2f, 1f);
		game.commons.sc03_Waterring = new[] { game.screen.screen_set[3].transform.Find("Sc03_WaterRing").gameObject, ripple };
		game.commons.sc01_insect = new TweenAlpha[12];
		// Twelve insects run along the bottom of screen 1, from x -500 to 490 in steps of 90. Each
		// starts transparent, with an alpha tween from 0 up to the default 1 over one second.
		for (int i = 0; i < 12; i++)
		{
			GameObject insect = Make("Sc01_Insect_" + i, game.screen.screen_set[1].transform, -500 + 90 * i, -800, -1);
			insect.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			game.commons.sc01_insect[i] = Tween<TweenAlpha>(insect, 1f);
			game.commons.sc01_insect[i].from = 0f;
		}

		BuildUpscreens(game);
		BuildItems(game, ui_root.transform);
		BuildUI(game, ui_root.transform);

		// Common holds 35 lines, indices 0 to 34. GameEngine.TextShow picks one by index from the
		// group whose event_name matches.
		game.stage_text.Add(new StageText { event_name = "Common", text = Enumerable.Range(0, 35).Select(i => "Common " + i).ToArray() });
		game.stage_text.Add(new StageText { event_name = "Girl_01", text = new[] { "Girl_01 0", "Girl_01 1" } });
		game.stage_text.Add(new StageText { event_name = "Girl_02", text = new[] { "Girl_02 0", "Girl_02 1" } });

		Make("AudioController", null, 0, 0, 0).AddComponent<AudioController>();
		Make("AdInterstitial", null, 0, 0, 0).AddComponent<AdInterstitial>();
		Make("AdManager", null, 0, 0, 0).AddComponent<AdManager>();
		return game;
	}

	/// <summary>
	/// Close-ups wait above the view and come down onto the manager's spot, in front of its blocker.
	/// </summary>
	static void BuildUpscreens(GameManager game)
	{
		game.up_screen = Make("Upscreen", null, 0, 0, 0).AddComponent<UpscreenManager>();
		Transform spot = game.up_screen.transform;
		game.up_screen.blocker = Make("Blocker", spot, 0, 0, -6);
		Box(game.up_screen.blocker, 1080, 1920);
		game.up_screen.blocker.SetActive(false);
		// TextUp is nested under a Common object, while Sc03_Treehole and Sc01_BoxIn hang straight
		// off the spot. Heights 3000, 5500 and 8000 keep the three apart.
		Make("TextUp", Make("Common", spot, 0, 0, 0).transform, 0, 3000, -8);
		Make("Sc03_Treehole", spot, 0, 5500, -8);

		Transform box_in = Make("Sc01_BoxIn", spot, 0, 8000, -8).transform;
		GameObject book_close = Make("Up_Book_01_Close", box_in, 0, 0, -1);
		GameObject book_open = Make("Up_Book_01_Open", box_in, 0, 0, -1);
		Box(book_close, 400, 400);
		Box(book_open, 800, 400);
		book_close.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "book_closed" };
		SpriteController pages = book_open.AddComponent<SpriteController>();
		pages.sprites.AddRange(Enumerable.Range(0, 3).Select(i => new Sprite { name = "book_page_" + i }));
		Set(pages, "unity_sprite", book_open.GetComponent<SpriteRenderer>());
		book_open.GetComponent<SpriteRenderer>().sprite = pages.sprites[0];
		book_open.SetActive(false);
		game.commons.book_01 = new[] { book_close, book_open };
	}

	static void BuildItems(GameManager game, Transform ui_root)
	{
		game.item = Make("Items", ui_root, 0, -850, 0).AddComponent<ItemManager>();
		for (int i = 0; i < 5; i++)
		{
			game.item.item_setting.data.Add(new ItemSetting.ItemData { sprite_name = "item_0" + i });
		}
		for (int i = 0; i < 4; i++)
		{
			// Four slots stand 200 apart from x -300. Each has a 180 by 180 2D collider, so
			// neighbours never overlap. Five items are defined, but only four slots exist.
			GameObject box = Make("ItemBox_0" + i, game.item.transform, -300 + 200 * i, 0, 0);
			box.AddComponent<BoxCollider2D>().size = new Vector2(180f, 180f);
			Make("UseItem", box.transform, 0, 0, 0).AddComponent<UISprite>();
			Make("ItemSelect", box.transform, 0, 0, 0).AddComponent<UISprite>();
			game.item.item_box.Add(box);
		}
	}

	static void BuildUI(GameManager game, Transform ui_root)
	{
		GameObject ui = Make("UI", ui_root, 0, 0, 0);
		game.ui = ui.AddComponent<UIManager>();
		game.ui.text = ui.AddComponent<UI_Text>();
		game.ui.text.obj = Make("TextWindow", ui.transform, 0, -500, 0);
		game.ui.text.label = game.ui.text.obj.AddComponent<UILabel>();
		game.ui.text.obj.SetActive(false);

		game.ui.hint = ui.AddComponent<UI_Hint>();
		game.ui.hint.hint_label = Make("HintLabel", ui.transform, 0, 0, 0).AddComponent<UILabel>();
		game.ui.hint.answer_label = Make("AnswerLabel", ui.transform, 0, 0, 0).AddComponent<UILabel>();
		game.ui.text_dl = ui.AddComponent<TextDownloader>();
		for (int stage = 1; stage <= 8; stage++)
		{
			game.ui.text_dl.table.Add(new TextDownloader.Entry { stage = stage, key = "hint", text = "Hint of stage " + stage });
			game.ui.text_dl.table.Add(new TextDownloader.Entry { stage = stage, key = "answer", text = "Answer of stage " + stage });
		}

		game.ui.tool = ui.AddComponent<UI_Tool>();
		game.ui.tool.top.obj = Toolbar("TopBar", ui.transform, 900);
		game.ui.tool.bottom.obj = Toolbar("BottomBar", ui.transform, -900);
		game.ui.tool.location_label = Make("LocationLabel", game.ui.tool.top.obj.transform, 0, 0, 0).AddComponent<UILabel>();
		for (int i = 0; i < 6; i++)
		{
			game.ui.tool.btn_move.Add(Make("MoveButtons_0" + i, game.ui.tool.bottom.obj.transform, 0, 0, 0));
		}

		game.ui.menu = ui.AddComponent<UI_Menu>();
		game.ui.menu.obj = Make("Menu", ui.transform, 0, 0, 0);
		game.ui.menu.close = Make("MenuClose", game.ui.menu.obj.transform, 0, 0, 0);
		game.ui.menu.st_num_10 = Make("StageNumber10", game.ui.menu.obj.transform, 0, 0, 0).AddComponent<UISprite>();
		game.ui.menu.st_num_01 = Make("StageNumber01", game.ui.menu.obj.transform, 0, 0, 0).AddComponent<UISprite>();
		game.ui.menu.obj.SetActive(false);
	}

	static GameObject Toolbar(string name, Transform parent, float y)
	{
		GameObject bar = Make(name, parent, 0, y, 0);
		bar.AddComponent<UI2DSprite>();
		ImageFade fade = bar.AddComponent<ImageFade>();
		fade.start_color = new Color(1f, 1f, 1f, 0f);
		fade.end_color = Color.white;
		bar.SetActive(false);
		return bar;
	}

	static T Tween<T>(GameObject obj, float duration) where T : UITweener
	{
		T tween = obj.AddComponent<T>();
		tween.duration = duration;
		return tween;
	}

	static void Box(GameObject obj, float width, float height)
	{
		obj.AddComponent<BoxCollider>().size = new Vector3(width, height, 1f);
	}

	/// <summary>
	/// SetParent keeps the world position, so localPosition must be set after it. Set before, x, y
	/// and z would end up as world coordinates rather than offsets from the parent.
	/// </summary>
	public static GameObject Make(string name, Transform parent, float x, float y, float z)
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent);
		obj.transform.localPosition = new Vector3(x, y, z);
		return obj;
	}

	/// <summary>
	/// Sets a private serialized field, as the inspector does.
	/// </summary>
	public static void Set(object target, string field, object value)
	{
		// With these flags GetField finds only private instance fields declared on the target's
		// own type, not a base class's. An unknown name gives null, and the call throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>
	/// A tap at the place in view of the nearest active object with that name, through the input
	/// and the raycast, or at an item slot where the UI camera shows it; false when neither is there.
	/// </summary>
	public static bool Tap(string name)
	{
		// Only active colliders whose centre maps inside the main camera's screen count. With the
		// camera at (0, 0), a Sc00 box at (-300, 600) maps to (240, 1560) and counts. A Sc01 box,
		// at x 1700 or more, maps past 1080 and does not.
		Collider target = Object.FindObjectsOfType<Collider>()
			.Where(c => c.name == name && c.gameObject.activeInHierarchy)
			.Where(c => Camera.main.WorldToScreenPoint(c.bounds.center) is Vector3 p && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
			.OrderBy(c => c.bounds.min.z).FirstOrDefault();
		Collider2D slot = Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c => c.name == name && c.gameObject.activeInHierarchy);
		if (target == null && slot == null) return false;
		// A hit in view wins over a slot. A slot goes through the UI camera: slot 0 at world
		// (4700, -850) gives screen point (240, 110).
		Vector3 point = target != null ? Camera.main.WorldToScreenPoint(target.bounds.center) : UICamera.mainCamera.WorldToScreenPoint(slot.bounds.center);
		// Press and release each get their own frame, since Input.GetMouseButtonDown reports only
		// the frame where the button turns from up to held.
		Player.Pointer(point, true);
		Player.Frame();
		Player.Pointer(point, false);
		Player.Frame();
		return true;
	}
}
