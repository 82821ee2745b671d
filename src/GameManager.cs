/*
 * Runs one stage of a scene-based puzzle game. Start runs a fixed setup sequence; after it, Update
 * turns each left click into a 3D raycast and a 2D overlap test. Gimmic receives the hit and, by
 * object name, shows texts, opens upscreens, turns book pages, moves to a location or taps an item
 * slot. LocationMove changes the current screen, then calls the LocationEvent hook and refreshes
 * the toolbar. The book, talk and insect gimmicks share the `commons` references, `talk_event` and
 * `talk_flg`. BackBtnAction undoes the book and talk state they leave behind, and subclasses
 * extend the virtual hooks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameManager : GameEngine
{
	/// <summary>
	/// Event names gathered by GirlTalkInit, from which GirlTalk picks one at random. GirlTalkInit
	/// appends without clearing.
	/// </summary>
	public List<string> talk_event;

	/// <summary>
	/// Scene references used by the shared gimmicks. BookPage uses book_01[0] as the closed book
	/// and book_01[1] as the open book, which carries the SpriteController pages. WaterRing uses
	/// sc03_Waterring[0] for the collider and sc03_Waterring[1] for the tweens. InsectAnimation
	/// reads sc01_insect at indices 0 to 11.
	/// </summary>
	[Serializable]
	public struct Common
	{
		public GameObject[] book_01;
		public GameObject[] sc03_Waterring;
		public TweenAlpha[] sc01_insect;
	}
    public Common commons;

	public bool intro_flg { get; set; }	
	public bool clear_flg { get; set; }	

	public string hint_dl { get; set; }
	public string answer_dl { get; set; }

	public bool talk_flg { get; set; }

	/// <summary>
	/// The whole sequence sits inside the stage_num check, so stage -1 runs none of it. The insect
	/// tweens run alongside the rest. Hint texts are loaded before the music and fade-ins, and the
	/// toolbar fades in only after the main fade has finished.
	/// </summary>
	protected virtual IEnumerator Start()
    {
		if(stage_num != -1)
		{
			ItemGet(1, "off");
            ItemGet(2, "off");
			GirlTalkInit();
            StartCoroutine(InsectAnimation());

		screen.blocker.SetActive(true);
		StartLocationSet(stage_num);
		yield return new WaitForSeconds(1f);

		yield return StartCoroutine(AdsInit());
		yield return StartCoroutine(HintTextInit(stage_num));

        AudioController.PlayMusic("bgm_stage");

		yield return StartCoroutine(MainFadeIn(2f));
		yield return StartCoroutine(ToolbarFadeIn());

		}
    }

    /// <summary>
    /// The interstitial is initialised only after LoadXmlUtility.ILoad has finished yielding. It is
    /// skipped when no AdInterstitial instance exists.
    /// </summary>
    protected IEnumerator AdsInit()
    {

		yield return LoadXmlUtility.ILoad(true);

		if(AdInterstitial.Instance != null)
		{
			AdInterstitial.Instance.Init();
		}

    }

	/// <summary>
	/// Each key is loaded and read before the next Init call, then both strings reach the hint
	/// panel together.
	/// </summary>
	protected IEnumerator HintTextInit(int num)
    {
		yield return ui.text_dl.Init(num, new string[] { "hint" });
		hint_dl = ui.text_dl.GetData("hint");
		yield return ui.text_dl.Init(num, new string[] { "answer" });
		answer_dl = ui.text_dl.GetData("answer");

		ui.hint.SetHintText(hint_dl, answer_dl);
    }

    /// <summary>
    /// Both bars fade at the same time. The 0.5 s wait matches the fade length, so the two banners
    /// appear once the bars are visible.
    /// </summary>
    protected IEnumerator ToolbarFadeIn()
    {
        ImageFade top_fade    = ui.tool.top.obj.GetComponent<ImageFade>();
        ImageFade bottom_fade = ui.tool.bottom.obj.GetComponent<ImageFade>();

		ui.tool.top.obj.SetActive(true);
        ui.tool.bottom.obj.SetActive(true);

        StartCoroutine(top_fade.FadeStart(0.5f));
        StartCoroutine(bottom_fade.FadeStart(0.5f));

        yield return new WaitForSeconds(0.5f);

        AdManager.Instance.BannerShow("上段バナー");
		AdManager.Instance.BannerShow("下段バナー");
    }

    /// <summary>
    /// A single click can reach Gimmic twice: once for a 3D collider hit through the main camera,
    /// and once for a 2D collider under the same point seen by ui_camera. StageUpdate runs every
    /// frame, clicked or not.
    /// </summary>
    void Update()
    {
		if (Input.GetMouseButtonDown(0))
        {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
            {
                Gimmic(hit.transform);
            }

            Vector3 mousePosition = ui_camera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
			Collider2D col = Physics2D.OverlapPoint(mousePosition);
            if(col)
            {
				Gimmic(null, col.transform);
            }
        }

		StageUpdate();
    }

	/// <summary>
	/// Per-frame hook for subclasses; empty in the base class.
	/// </summary>
	protected virtual void StageUpdate()
    {
    }

	/// <summary>
	/// A 3D hit acts on the scene object; a 2D hit on an item slot taps that slot.
	/// </summary>
	protected virtual void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
		// Stays empty when only a 2D hit arrived, so the name switch below matches no case.
		string obj3d_name = string.Empty;

		if(obj3d != null){
			obj3d_name = obj3d.name;
            // The Treehole and BoxIn checks come first, so before stage 6 and stage 7 respectively
            // those objects show a locked text and stop the loop instead of opening an upscreen.
            // When objects is empty, none of these checks run.
            for(int i = 0; i < up_screen.objects.Count; i++)
            {
				if(obj3d_name == "Sc03_Treehole" && stage_num < 6)
				{
					TextShow("Common", 12);
					break;
				}
				else if(obj3d_name == "Sc01_BoxIn" && stage_num < 7)
				{
					TextShow("Common", 16);
					break;
				}
				else if(up_screen.objects[i].transform.name == obj3d_name)
				{
					AudioController.Play("upscreen");
					UpscreenShow(obj3d_name, "upscreen");
				}
            }

			// Runs after the upscreen loop in every case, so an object can both open an upscreen
			// and show its text. The numbers are line indices into the "Common" text.
			switch (obj3d_name)
			{
				case "Sc01_WaterFlower":
					TextShow("Common", 0);
					break;
				case "Sc02_StoneMonument":
					TextShow("Common", 2);
					break;
				case "Sc02_BlueMushroom":
					TextShow("Common", 4);
					break;
				case "Sc03_BlueGlow":
					TextShow("Common", 6);
					break;
				case "Sc03_WaterRing":
					StartCoroutine(WaterRing());
					break;
				case "Sc00_Bird":
					TextShow("Common", 8);
					break;
				case "Sc03_Up_Panel":
					TextShow("Common", 10);
					break;
				case "Sc03_Sign":
					TextShow("Common", 14);
					break;
				case "Sc01_Up_Mark":
				   // Example: at stage 6 text 18 is shown, and from stage 7 on text 20.
				   if(stage_num < 7)
				   {
				       TextShow("Common", 18);
				   }
				   else
				   {
				       TextShow("Common", 20);
				   }
				   break;
				case "Sc04_Rock":
					UpscreenShow("TextUp", "upscreen");
					TextShow("Common", 22);
				    break;
				case "Up_Book_01_Close":
					// Both book states step to the next page with a sound (see BookPage with -1).
					BookPage(-1, true);
				    break;
				case "Up_Book_01_Open":
					BookPage(-1, true);
				    break;
				case "Sc04_Cave":
					LocationMove("Screen_05");
				    break;
				case "Sc02_Woman":
					GirlTalk();
				    break;
				case "Sc03_Knife":
					TextShow("Common", 24);
				    break;
				default:
					break;
			}
		}

		if (obj2d != null)
        {
			// IndexOf gives -1 for 2D colliders that are not item slots, and those are ignored.
			int box_num = item.item_box.IndexOf(obj2d.gameObject);
			if (box_num != -1) item.ChangeItemState(box_num);
        }
}

	protected void StartLocationSet(int screen_num)
	{
		// Stage 1 starts on Screen_00, stages 2 to 7 on Screen_02 and stage 8 on Screen_05. Any
		// other value, including 0, falls back to Screen_00.
		switch (screen_num)
		{
			case 1:
                LocationMove("Screen_00");
				break;
			case 2:
                LocationMove("Screen_02");
				break;
			case 3:
                LocationMove("Screen_02");
				break;
			case 4:
                LocationMove("Screen_02");
				break;
			case 5:
                LocationMove("Screen_02");
				break;
			case 6:
                LocationMove("Screen_02");
				break;
			case 7:
                LocationMove("Screen_02");
				break;
			case 8:
                LocationMove("Screen_05");
				break;
			default:
                LocationMove("Screen_00");
				break;
		}
	}

	public void LocationMove(string location_name)
    {
		// "left" and "right" step through screens 0 to 5 and wrap around. For example, right from
		// 5 builds "Screen_00" and left from 0 builds "Screen_05". The "Screen_0" prefix only
		// yields valid names for single-digit indices.
		int left_end = 0;
		int right_end = 5;
        int now_screen = screen.now_screen;

        if (location_name == "left")
        {
			if(now_screen == left_end)
            {
                screen.ScreenMove("Screen_0" + right_end);
            }else 
            {
                screen.ScreenMove("Screen_0" + (now_screen - 1));
            }
        }
        else if(location_name == "right")
        {
			if(now_screen == right_end)
            {
                screen.ScreenMove("Screen_0" + left_end);
            }else 
            {
                screen.ScreenMove("Screen_0" + (now_screen + 1));
            }
        }
        else if(location_name == "center")
        {
            screen.ScreenMove("Screen_04");
        }
        else
        {
            screen.ScreenMove(location_name);
        }

		// Read again because ScreenMove updates now_screen; an unknown name leaves it as it was.
		now_screen = screen.now_screen;

		LocationEvent(now_screen);

        // screen_name is indexed by screen number, so it needs an entry for every screen that can
        // be reached.
        ui.tool.ChangeLocationLabel(screen.screen_name[screen.now_screen]);
        ui.tool.ChangeBtnMove(screen.now_screen);
    }

	/// <summary>
	/// Hook called after every move with the new screen index; the base switch has only a default.
	/// </summary>
	public virtual void LocationEvent(int screen_num)
	{
		switch (screen_num)
		{

			default:
				break;
		}
	}

	public virtual void TapBtnAction()
    {
		// Runs only after the text has finished. text_gimmic is then cleared, so one gimmick key
		// is handled once.
		if(ui.text.text_completed){
            switch (ui.text.text_gimmic)
            {
				default:
					break;
            }
            ui.text.text_gimmic = string.Empty; 
		}
    }

	public virtual void BackBtnAction()
    {
		// Closes whatever is open: the upscreen when now_up is "TextUp", otherwise the text.
		CommonText(up_screen.now_up);
		// When the closed book is hidden (the open book is showing), the book returns to its
		// closed state at page 0, without the page sound.
		if(!commons.book_01[0].activeSelf)
		{
			BookPage(0, false);
		}
		// Ends a girl talk and releases the top_limiter that GirlTalk set.
		if(talk_flg)
		{
			talk_flg = false;
			btn.top_limiter = false;
		}
    }

    /// <summary>
    /// Only when interstitials are in use. Going to the background pauses all audio; coming back
    /// resumes it, and outside stage 0 shows an interstitial.
    /// </summary>
    void OnApplicationPause(bool Pause)
    {
		if(AdInterstitial.IsAd)
		{
			if (!Pause)
			{
				if (stage_num != 0)
				{
					AdInterstitial.Instance.InterstitialShow();
				}
				if (AudioController.Instance != null) AudioController.UnpauseAll();
			}
			else
			{
				if (AudioController.Instance != null) AudioController.PauseAll();
			}
		}
    }

	void OnDestroy()
    {
		// Releases the interstitial movie when the manager is destroyed.
		if(AdInterstitial.Instance != null) AdInterstitial.Instance.MovieDispose();
    }

	public void CommonText(string obj_name)
    {
		// Any name other than "TextUp", including an empty one, only closes the text.
		switch (obj_name)
        {
            case "TextUp":
				UpscreenClose();
                break;
            default:
				TextClose();
                break;
        }
    }

	/// <summary>
	/// A num of 0 or more jumps straight to a state: 0 shows the closed book at page 0, any other
	/// value shows the open book at that page. With -1 it steps in order: closed opens (text 30),
	/// page 0 goes to 1 (text 32), page 1 goes to 2 (text 34), and page 2 closes the book, resets
	/// it to page 0 and closes the text.
	/// </summary>
	public virtual void BookPage(int num = -1, bool page_sounds = true)
    {
		SpriteController sprite = commons.book_01[1].GetComponent<SpriteController>();

		if (page_sounds) AudioController.Play("comm_book");

		if(num != -1)
        {
			if(num == 0)
			{
				commons.book_01[0].SetActive(true);
				commons.book_01[1].SetActive(false);
				sprite.ChangeNum(0);
			}
            else
			{
                commons.book_01[0].SetActive(false);
				commons.book_01[1].SetActive(true);
				sprite.ChangeNum(num);
			}
        }
        else
        {
			if(commons.book_01[0].activeSelf)
			{
				commons.book_01[0].SetActive(false);
				commons.book_01[1].SetActive(true);

                TextShow("Common", 30);
			}
            else
			{
				int book_count = sprite.GetNowSpriteNum();
				if(book_count == 2)
				{
					sprite.ChangeNum(0);
					commons.book_01[0].SetActive(true);
					commons.book_01[1].SetActive(false);
					TextClose();
				}
                else 
				{
					sprite.ChangeNum(book_count + 1);
					if(book_count == 0)
					{
                        TextShow("Common", 32);
					}
                    else if(book_count == 1)
					{
                        TextShow("Common", 34);
					}
				}
			}
        }
    }

	IEnumerator WaterRing()
	{
		// The collider is off for the 3 s ripple, so taps during it are ignored. The tweens are
		// then reset for the next tap.
		commons.sc03_Waterring[0].GetComponent<Collider>().enabled = false;
		commons.sc03_Waterring[1].GetComponent<TweenAlpha>().PlayForward();
		commons.sc03_Waterring[1].GetComponent<TweenScale>().PlayForward();

		yield return new WaitForSeconds(3f);

		commons.sc03_Waterring[0].GetComponent<Collider>().enabled = true;
		commons.sc03_Waterring[1].GetComponent<TweenAlpha>().ResetToBeginning();
        commons.sc03_Waterring[1].GetComponent<TweenScale>().ResetToBeginning();
	}

	protected IEnumerator InsectAnimation()
	{
		// Starts the pairs i and i+6 one after another, with a random 0.5–1.5 s gap each, so all
		// twelve tweens have started after 3 to 9 s in total.
		for(int i = 0; i < 6; i++)
		{
			float time = UnityEngine.Random.Range(0.5f, 1.5f);
            commons.sc01_insect[i].PlayForward();
            commons.sc01_insect[i + 6].PlayForward();

            yield return new WaitForSeconds(time);
		}
	}

	protected void GirlTalkInit()
    {
		for(int i = 0; i < stage_text.Count; i++)
		{
			// Contains is a case-sensitive substring match on the event name.
			if(stage_text[i].event_name.Contains("Girl"))
			{
				talk_event.Add(stage_text[i].event_name);
			}
		}
    }

    protected virtual void GirlTalk()
    {
		// The int overload of Random.Range excludes the upper bound, so this picks an index from 0
		// to Count-1.
		int talk_number = UnityEngine.Random.Range(0, talk_event.Count); 
		// Both flags stay set until BackBtnAction clears them.
		btn.top_limiter = true; 
		talk_flg = true;
		UpscreenShow("TextUp", "upscreen");
		TextShow(talk_event[talk_number], 0);
    }
}
