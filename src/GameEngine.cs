using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The base of every stage's controller: the managers a scene hands it, and the text and close-up
/// calls the stage uses. stage_num -1 means no stage is loaded.
/// </summary>
public class GameEngine : MonoBehaviour
{
	public static int stage_num = -1;

	public ScreenManager screen;
	public UpscreenManager up_screen;
	public ItemManager item;
	public UIManager ui;
	public ButtonManager btn;
	public GameObject ui_camera;
	public List<StageText> stage_text;

	/// <summary>
	/// Readies the managers before GameManager.Start uses them.
	/// </summary>
	protected virtual void Awake()
	{
		screen.InitScreen();
		up_screen.InitUpscreen();
		item.InitItem();
		ui.menu.Init();
	}

	public void ItemGet(int num, string use)
	{
		item.ItemEnable(num, use);
	}

	public void TextShow(string event_name, int num)
	{
		for (int i = 0; i < stage_text.Count; i++)
		{
			if (stage_text[i].event_name == event_name)
			{
				ui.text.TextShow(stage_text[i].text[num]);
				return;
			}
		}
	}

	public void TextClose()
	{
		ui.text.TextClose();
	}

	/// <summary>
	/// The blocker keeps the main screen behind the close-up from being tapped.
	/// </summary>
	public void UpscreenShow(string upscreen_name, string type)
	{
		up_screen.Show(upscreen_name);
		up_screen.blocker.SetActive(true);
	}

	public void UpscreenClose()
	{
		TextClose();
		up_screen.Close();
		up_screen.blocker.SetActive(false);
	}

	protected IEnumerator MainFadeIn(float time)
	{
		yield return StartCoroutine(screen.blocker.GetComponent<ImageFade>().FadeStart(time));
		screen.blocker.SetActive(false);
	}
}
