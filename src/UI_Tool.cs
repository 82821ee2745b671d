/*
 * Sets the top bar's location label and shows only the move button whose index equals the screen
 * number. Any other number hides them all.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_Tool : MonoBehaviour
{
	[Serializable]
	public struct Toolbar
	{
		public GameObject obj;
	}

	public Toolbar top, bottom;
	public UILabel location_label;
	// 画面ごとの移動ボタン、画面番号順
	public List<GameObject> btn_move;

	public void ChangeLocationLabel(string location_name)
	{
		location_label.text = location_name;
	}

	public void ChangeBtnMove(int screen_num)
	{
		for (int i = 0; i < btn_move.Count; i++)
		{
			btn_move[i].SetActive(i == screen_num);
		}
	}
}
