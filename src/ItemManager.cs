/*
 * Manages a row of item slots. box_state holds each slot's item number, with -1 meaning empty.
 * item_sprite and item_select hold each slot's icon and selection marker, found by child name in
 * InitItem, which must run before any other method. ItemEnable fills the first free slot and
 * ItemDisable empties the slot holding an item. ChangeItemState moves the single selection,
 * remembered in pre_item_state, and writes item_state as "Item{n}_use" or "Item{n}_up".
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemManager : MonoBehaviour
{
	public List<GameObject> item_box = new List<GameObject>();
	public ItemSetting item_setting;
	public List<UISprite> item_sprite { get; set; }
	List<GameObject> item_select { get; set; }

	int pre_item_state = -1;
	public string item_state;

	public List<int> box_state { get; set; }

    /// <summary>
    /// Every slot needs children named "UseItem" (with a UISprite) and "ItemSelect". Slots start
    /// hidden with their collider off, so empty slots cannot be tapped. The lists are rebuilt, so
    /// calling this again resets everything.
    /// </summary>
    public void InitItem()
	{
		item_sprite = new List<UISprite>();
		item_select = new List<GameObject>();
		box_state = new List<int>();

        for (int i = 0; i < item_box.Count; i++)
        {
            UISprite spr = item_box[i].transform.Find("UseItem").GetComponent<UISprite>();
            GameObject select = item_box[i].transform.Find("ItemSelect").gameObject;

			item_sprite.Add(spr);
			item_select.Add(select);

			box_state.Add(-1);

			item_sprite[i].enabled = false;
			item_select[i].SetActive(false);

			item_box[i].GetComponent<Collider2D>().enabled = false;
        }
    }

	public void ItemEnable(int item_num, string use="on")
    {
        // A free slot is one whose icon is disabled; box_state is not checked. The same item can
        // fill two slots. With use "on" the new slot is selected in the use state. When every slot
        // is full, only a log message is written.
        for (int i = 0; i < item_sprite.Count; i++)
        {
            if (item_sprite[i].enabled == false)
            {
                string item_name = item_setting.data[item_num].sprite_name;

                box_state[i] = item_num;
                item_sprite[i].spriteName = item_name;
                item_sprite[i].enabled = true;
                item_box[i].GetComponent<Collider2D>().enabled = true;

                if(use == "on")
                {
                    ChangeItemState(i, "use");
                }

                return;
            }
        }
        Debug.Log("その番号のアイテムはデータに存在しません");
    }

    public void ItemDisable(int item_num)
    {
        // Only the first slot holding the item is emptied. If that slot is the selected one, it is
        // deselected first, which clears item_state.
        for (int i = 0; i < box_state.Count; i++)
        {
            if (box_state[i] == item_num)
            {
                if (pre_item_state == i) ChangeItemState(i, "none");
                box_state[i] = -1;

                item_sprite[i].enabled = false;
                item_box[i].GetComponent<Collider2D>().enabled = false;
                return;
            }
        }

        Debug.Log("その番号のアイテムはボックスに存在しません");
    }

	/// <summary>
	/// Explicit "none", "use" and "up" force a state. An empty state means a tap, which cycles the
	/// selection. Example with slot 2 holding item 3: tap gives "Item3_use", tap again gives
	/// "Item3_up", and a third tap gives an empty item_state. Tapping a different slot always
	/// starts at _use. The _up check must come before the last branch, or the third tap would never
	/// clear.
	/// </summary>
	public void ChangeItemState(int box_num, string state="")
    {
        Debug.Log(box_state[box_num]);
        string use = item_setting.data[box_state[box_num]].sprite_name;

        // All markers are hidden first, so at most one is visible afterwards.
        for (int i = 0; i < item_select.Count; i++)
        {
            item_select[i].SetActive(false);
        }

        if (state == "none")
        {
            item_state = string.Empty;
			pre_item_state = -1;
        }
        else if (state == "use")
        {
            item_state = "Item" + box_state[box_num] + "_use";
            item_select[box_num].SetActive(true);
            pre_item_state = box_num;
        }
        else if (state == "up")
        {
            item_state = "Item" + box_state[box_num] + "_up";
            item_select[box_num].SetActive(true);
            pre_item_state = box_num;
        }

        else if (pre_item_state != box_num)
        {
            item_state = "Item" + box_state[box_num] + "_use";
            item_select[box_num].SetActive(true);
            pre_item_state = box_num;
        }
        else if (pre_item_state == box_num && item_state == "Item" + box_state[box_num] + "_up")
        {
            item_state = string.Empty;
            pre_item_state = -1;
        }
        else if (pre_item_state == box_num)
        {
            item_state = "Item" + box_state[box_num] + "_up";
            item_select[box_num].SetActive(true);
            pre_item_state = box_num;
        }
    }

	/// <summary>
	/// Clears the selection and empties every slot; the lists keep their length.
	/// </summary>
	public void ItemAllReset()
    {
        item_state = string.Empty;
        pre_item_state = -1;

        for (int i = 0; i < item_select.Count; i++)
        {
            item_select[i].SetActive(false);
        }

		//item全削除
        for (int i = 0; i < box_state.Count; i++)
        {
            box_state[i] = -1;

            item_sprite[i].enabled = false;
            item_box[i].GetComponent<Collider2D>().enabled = false;
        }
    }
}
