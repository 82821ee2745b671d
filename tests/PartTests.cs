using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameExtention;
using UnityEngine;
using Xunit;

public partial class PartTests
{
	List<string> fired = new List<string>();

	public PartTests()
	{
		Player.Reset();
		Camera.main = StageScene.Make("Main Camera", null, 0, 0, -10).AddComponent<Camera>();
	}

	/// <summary>
	/// Wires a private UnityEvent of the part to note its name when it fires, as a scene does.
	/// </summary>
	void On(object part, string name)
	{
		Events(part, name).AddPersistentListener(() => fired.Add(name));
	}

	static UnityEngine.Events.UnityEvent Events(object part, string name)
	{
		return (UnityEngine.Events.UnityEvent)part.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(part);
	}

	static T Add<T>(string name, float x = 0f, float y = 0f, float z = 0f) where T : Component
	{
		return StageScene.Make(name, null, x, y, z).AddComponent<T>();
	}

	static BoxCollider Box(string name, float x, float y, bool trigger = false)
	{
		BoxCollider box = Add<BoxCollider>(name, x, y);
		box.size = new Vector3(100f, 100f, 1f);
		box.isTrigger = trigger;
		return box;
	}

	[Fact]
	public void InventoryFillsTapsCyclesAndEmpties()
	{
		ItemManager item = StageScene.Build(1).item;
		Player.Frame();
		item.ItemEnable(3);
		Assert.Equal(new[] { 1, 2, 3, -1 }, item.box_state);
		Assert.Equal("item_03", item.item_sprite[2].spriteName);
		Assert.Equal("Item3_use", item.item_state);
		GameObject mark = item.item_box[0].transform.Find("ItemSelect").gameObject;
		List<string> seen = new List<string>();
		for (int i = 0; i < 3; i++)
		{
			StageScene.Tap("ItemBox_00");
			seen.Add(item.item_state + "/" + mark.activeSelf);
		}
		Assert.Equal(new[] { "Item1_use/True", "Item1_up/True", "/False" }, seen);
		StageScene.Tap("ItemBox_03");
		Assert.Equal("", item.item_state);
		item.ItemDisable(2);
		Assert.Equal(new[] { 1, -1, 3, -1 }, item.box_state);
		Assert.False(item.item_box[1].GetComponent<Collider2D>().enabled);
		item.ItemEnable(4, "off");
		Assert.Equal(4, item.box_state[1]);
		item.ItemAllReset();
		Assert.All(item.box_state, state => Assert.Equal(-1, state));
		Assert.All(item.item_sprite, sprite => Assert.False(sprite.enabled));
	}

	Gimmic_Tenkey Tenkey(bool autocheck)
	{
		Gimmic_Tenkey tenkey = Add<Gimmic_Tenkey>("Tenkey");
		tenkey.answer_text = "123";
		tenkey.input_max = 3;
		tenkey.autocheck = autocheck;
		tenkey.display_num = Enumerable.Range(0, 3).Select(i => Add<SpriteRenderer>("Digit" + i).gameObject).ToArray();
		On(tenkey, "ok");
		On(tenkey, "ng");
		return tenkey;
	}

	[Fact]
	public void NumberPadShowsDigitsChecksAndResets()
	{
		Gimmic_Tenkey tenkey = Tenkey(false);
		tenkey.TenkeyInput(1);
		tenkey.TenkeyInput(2);
		Assert.Equal(new[] { true, true, false }, tenkey.display_num.Select(d => d.GetComponent<SpriteRenderer>().enabled));
		tenkey.TenkeyInput(100);
		tenkey.TenkeyInput(101);
		Assert.All(tenkey.display_num, d => Assert.False(d.GetComponent<SpriteRenderer>().enabled));
		foreach (int key in new[] { 1, 2, 3, 4, 100 }) tenkey.TenkeyInput(key);
		Assert.Equal("123", tenkey.input_text);
		Assert.Equal(new[] { "ng", "ok" }, fired);
	}

	[Fact]
	public void NumberPadAutochecksAtInputMaxAndClearsAWrongInput()
	{
		Gimmic_Tenkey tenkey = Tenkey(true);
		foreach (int key in new[] { 3, 2, 1 }) tenkey.TenkeyInput(key);
		Assert.Equal("", tenkey.input_text);
		foreach (int key in new[] { 1, 2, 3 }) tenkey.TenkeyInput(key);
		Assert.Equal(new[] { "ng", "ok" }, fired);
	}

	Gimmic_ToggleObject Toggle(Gimmic_ToggleObject.Mode mode, out GameObject[] objs)
	{
		Gimmic_ToggleObject toggle = Add<Gimmic_ToggleObject>("Toggle");
		objs = new[] { Box("A", 500, 0).gameObject, Box("B", 700, 0).gameObject };
		foreach (GameObject obj in objs) obj.AddComponent<SpriteRenderer>();
		StageScene.Set(toggle, "mode", mode);
		StageScene.Set(toggle, "input_objs", objs);
		StageScene.Set(toggle, "change_color", new[] { Color.white, new Color(1f, 0f, 0f), new Color(0f, 0f, 1f) });
		StageScene.Set(toggle, "change_transform", new[] { new Vector3(), new Vector3(10f, 0f), new Vector3(20f, 0f) });
		toggle.answer_text = "12";
		toggle.input_max = 3;
		toggle.autocheck = true;
		On(toggle, "clear");
		Player.Frame();
		return toggle;
	}

	[Fact]
	public void TogglesWrapFollowAndClearTheRightStates()
	{
		Gimmic_ToggleObject toggle = Toggle(Gimmic_ToggleObject.Mode.Color, out GameObject[] objs);
		foreach (int num in new[] { 0, 0, 0, 1 }) toggle.ToggleInput(num);
		Assert.Equal(new[] { 0, 1 }, toggle.input_num);
		Assert.Equal(new Color(1f, 0f, 0f), objs[1].GetComponent<SpriteRenderer>().color);
		Assert.Empty(fired);
		toggle.ToggleInput(0);
		toggle.ToggleInput(1);
		Assert.Equal(new[] { "clear" }, fired);
		Assert.All(objs, obj => Assert.False(obj.GetComponent<Collider>().enabled));
	}

	[Fact]
	public void ToggleSpritePositionAndRotationModesFollowAndReset()
	{
		Gimmic_ToggleObject switching = Toggle(Gimmic_ToggleObject.Mode.Sprite, out GameObject[] shown);
		SpriteController[] controllers = shown.Select(obj => obj.AddComponent<SpriteController>()).ToArray();
		foreach (SpriteController controller in controllers)
		{
			controller.sprites.AddRange(new[] { "s0", "s1", "s2" }.Select(name => new Sprite { name = name }));
			StageScene.Set(controller, "unity_sprite", controller.GetComponent<SpriteRenderer>());
		}
		Player.Frame();
		List<string> seen = new List<string>();
		for (int i = 0; i < 3; i++)
		{
			switching.ToggleInput(0);
			seen.Add(controllers[0].GetNowSprite());
		}
		switching.ToggleInput(0);
		switching.ToggleInput(101);
		Assert.Equal(new[] { "s1", "s2", "s0", "s0" }, seen.Append(controllers[0].GetNowSprite()));
		Gimmic_ToggleObject moving = Toggle(Gimmic_ToggleObject.Mode.Position, out GameObject[] objs);
		moving.ToggleInput(0);
		moving.ToggleInput(0);
		Assert.Equal(new Vector3(20f, 0f), objs[0].transform.localPosition);
		moving.ToggleInput(101);
		Assert.Equal(new Vector3(), objs[0].transform.localPosition);
		Gimmic_ToggleObject turning = Toggle(Gimmic_ToggleObject.Mode.Rotation, out objs);
		turning.ToggleInput(1);
		Assert.Equal(new Vector3(10f, 0f), objs[1].transform.localEulerAngles);
		Assert.Equal(new Vector3(500f, 0f), objs[0].transform.localPosition);
	}

	/// <summary>
	/// Slots in a row with a magnet each; the stones wait below them.
	/// </summary>
	(GameObject[] slots, GameObject[] stones) DragScene(int slot_count, params string[] stone_names)
	{
		GameObject[] stones = stone_names.Select((name, i) => Box(name, 200 * i, -500).gameObject).ToArray();
		GameObject[] slots = Enumerable.Range(0, slot_count).Select(i => Box("Slot" + i, 200 * i, 0, true).gameObject).ToArray();
		foreach (GameObject slot in slots)
		{
			slot.AddComponent<UnityPhysicsTrigger>();
			slot.AddComponent<DragMagnet>().targets = stones;
		}
		return (slots, stones);
	}

	static void Drop(GameObject stone, GameObject slot)
	{
		stone.transform.localPosition = slot.transform.localPosition + new Vector3(20f, -10f);
	}

	[Fact]
	public void DragPuzzleReadsTheOccupiedSlotsAndSnapsTheStones()
	{
		(GameObject[] slots, GameObject[] stones) = DragScene(3, "Egg1", "Egg2");
		Gimmic_DragObject drag = Add<Gimmic_DragObject>("Drag");
		drag.set_space = slots;
		drag.answer_text = "02";
		drag.autocheck = true;
		On(drag, "ok");
		On(drag, "ng");
		drag.Event_ObjectPress(stones[0]);
		Drop(stones[0], slots[2]);
		Player.Frame();
		drag.Event_ObjectRelease();
		Player.Frame();
		Assert.Equal("Egg1", slots[2].GetComponent<UnityPhysicsTrigger>().object_name);
		Assert.Equal(slots[2].transform.localPosition, stones[0].transform.localPosition);
		Assert.False(slots[2].GetComponent<Collider>().enabled);
		drag.Event_ObjectPress(stones[1]);
		Player.Frame();
		Drop(stones[1], slots[2]);
		Player.Frame();
		Drop(stones[1], slots[0]);
		Player.Frame();
		drag.Event_ObjectRelease();
		Player.Frame();
		Assert.Equal("Egg1", slots[2].GetComponent<UnityPhysicsTrigger>().object_name);
		Assert.Equal(new[] { "ng", "ok" }, fired);
	}

	[Fact]
	public void StonePuzzleNeedsEachStoneInItsSlot()
	{
		(GameObject[] slots, GameObject[] stones) = DragScene(8, "St08_Stone_01", "St08_Stone_03", "St08_Stone_02");
		Gimmic_DragObject01 drag = Add<Gimmic_DragObject01>("Drag");
		drag.set_space = slots;
		drag.answer_text = "147";
		On(drag, "ok");
		On(drag, "ng");
		Drop(stones[0], slots[1]);
		Drop(stones[1], slots[4]);
		Drop(stones[2], slots[7]);
		Player.Frame();
		drag.Event_ObjectRelease();
		Player.Frame();
		drag.InputCheck();
		drag.Event_ObjectPress(stones[1]);
		Drop(stones[1], slots[7]);
		Drop(stones[2], slots[4]);
		Player.Frame();
		drag.Event_ObjectRelease();
		Player.Frame();
		drag.InputCheck();
		Assert.Equal(new[] { "ng", "ok" }, fired);
	}

	[Fact]
	public void TypedAnswerIgnoresTrailingSpacesAndNewlines()
	{
		Quest_Keyboard keyboard = Add<Quest_Keyboard>("Keyboard");
		keyboard.answer_text = new[] { "spirit", "霊峰" };
		On(keyboard, "clear");
		On(keyboard, "ng");
		keyboard.TextInput("霊峰 \n　");
		keyboard.TextCheck();
		keyboard.TextInput(" spirit");
		keyboard.TextCheck();
		Assert.Equal(new[] { "clear", "ng" }, fired);
	}

	UnityEventTrigger Trigger()
	{
		UnityEventTrigger trigger = Box("Button", 0, 0).gameObject.AddComponent<UnityEventTrigger>();
		foreach (string name in new[] { "On_Press", "On_Release", "On_Hold", "On_DubClick" }) On(trigger, name);
		return trigger;
	}

	static readonly Vector2 centre = new Vector2(540f, 960f);

	static void Pointer(Vector2 position, bool held)
	{
		Player.Pointer(position, held);
		Player.Frame();
	}

	[Fact]
	public void ClicksPressHoldReleaseAndDoubleTap()
	{
		Trigger();
		Pointer(centre, true);
		Pointer(centre, true);
		Pointer(centre, false);
		Pointer(centre, true);
		Pointer(centre, false);
		Player.Frame();
		Assert.Equal(new[] { "On_Press", "On_Hold", "On_Hold", "On_Release", "On_Press", "On_Hold", "On_Release", "On_DubClick" }, fired);
	}

	[Fact]
	public void TapsFartherApartThanHalfASecondAreNoDoubleTap()
	{
		Trigger();
		Pointer(centre, true);
		Pointer(centre, false);
		Player.Run(0.6f);
		Pointer(centre, true);
		Pointer(centre, false);
		Player.Frame();
		Assert.DoesNotContain("On_DubClick", fired);
	}

	[Fact]
	public void LeavingEndsTheHoldOnlyWithASceneListener()
	{
		UnityEventTrigger trigger = Trigger();
		Events(trigger, "On_Exit").AddListener(() => fired.Add("runtime exit"));
		Pointer(centre, true);
		Pointer(new Vector2(), true);
		Player.Frame();
		Assert.Equal(new[] { "On_Press", "On_Hold", "On_Hold" }, fired);
		On(trigger, "On_Exit");
		Pointer(centre, true);
		Pointer(new Vector2(), true);
		Player.Frame();
		Assert.Equal(new[] { "runtime exit", "On_Exit" }, fired.TakeLast(2));
	}

	[Fact]
	public void TouchesPressAndRelease()
	{
		Trigger();
		Player.Touches(new Touch { position = centre, phase = TouchPhase.Began });
		Player.Frame();
		Player.Touches(new Touch { position = centre, phase = TouchPhase.Ended });
		Player.Frame();
		Assert.Equal(new[] { "On_Press", "On_Hold", "On_Release" }, fired);
	}
}
