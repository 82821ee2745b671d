/*
 * Shows up to three dialogue portraits (left, right, centre), taking each sprite and name from the
 * setting entry whose SelectCharacter tag matches. CharacterShow fills a slot and then calls
 * CharacterSpot, which dims every slot to half alpha and brings the speaker's slot to full alpha.
 * CharacterHide turns slots off and CharacterName looks up a display name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_Character : MonoBehaviour
{
	[Serializable]
	public struct Character
    {
        public string name;// キャラクター名を登録しておくためのstring型の変数
		public Sprite sprite;
		public SelectCharacter tag;
    }

	public UI2DSprite chara_left;
	public UI2DSprite chara_right;
	public UI2DSprite chara_center;

    public UILabel name_labels;
    public List<Character> setting;

    /// <summary>
    /// Uses the first entry with a matching tag. "None" dims every slot and "TextOnly" changes
    /// nothing. Left, Right and Center fill the slot only while it is disabled. If the slot is
    /// already shown, nothing returns early, the remaining entries hit the same check, and the
    /// portrait and highlight stay as they were. An unknown tag does nothing.
    /// </summary>
    public void CharacterShow(SelectCharacter tag_name, string situation)
    {
		for(int i = 0; i < setting.Count; i++)
		{
            if (setting[i].tag == tag_name)
            {
                if (situation == "None")
                {
                    CharacterSpot(situation);
                    return;
                }
                else if (situation == "TextOnly")
                {
                    return;
                }
                else if (situation == "Left")
                {
                    if (chara_left.enabled == false)
                    {
                        chara_left.enabled = true;
						chara_left.sprite2D = setting[i].sprite;
                        CharacterSpot(situation);
                        return;
                    }
                }
                else if (situation == "Right")
                {
                    if (chara_right.enabled == false)
                    {
                        chara_right.enabled = true;
                        chara_right.sprite2D = setting[i].sprite;
                        CharacterSpot(situation);
                        return;
                    }
                }
                else if (situation == "Center")
                {
                    if (chara_center.enabled == false)
                    {
                        chara_center.enabled = true;
                        chara_center.sprite2D = setting[i].sprite;
                        CharacterSpot(situation);
                        return;
                    }
                }
            }
		}
    }

    public void CharacterHide(string tag_name)
    {
        // The same flags are applied once per setting entry, so the result is the same as applying
        // them once. With an empty setting, nothing is hidden.
        for (int i = 0; i < setting.Count; i++)
        {
			if(tag_name == "all" || tag_name == "left")
			{
				chara_left.enabled = false;
			}
            if (tag_name == "all" || tag_name == "right")
            {
				chara_right.enabled = false;
            }
            if (tag_name == "all" || tag_name == "center")
            {
                chara_center.enabled = false;
            }
		}
    }

    /// <summary>
    /// Every slot, shown or not, is first set to half alpha. Only "Left", "Right" or "Center"
    /// restores one slot to full alpha.
    /// </summary>
    public void CharacterSpot(string situation)
    {
        chara_left.color = new Color(1f, 1f, 1f, 0.5f);
        chara_right.color = new Color(1f, 1f, 1f, 0.5f);
        chara_center.color = new Color(1f, 1f, 1f, 0.5f);

        if (situation == "Left")
        {
            chara_left.color = new Color(1f, 1f, 1f, 1f);
        }
        else if (situation == "Right")
        {
            chara_right.color = new Color(1f, 1f, 1f, 1f);
        }
        else if (situation == "Center")
        {
            chara_center.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Returns the first matching name, or an empty string when no entry has the tag.
    /// </summary>
    public string CharacterName(SelectCharacter tag_name)
    {
        for (int i = 0; i < setting.Count; i++)
        {
            if (setting[i].tag == tag_name)
            {
                return setting[i].name;
            }
        }
        return string.Empty;
    }
}
