/*
 * Shows a line in the text window or hides it. text_completed stays true from each show until the
 * next close.
 */
using UnityEngine;

public class UI_Text : MonoBehaviour
{
	public GameObject obj; // テキストウィンドウ
	public UILabel label;

	public bool text_completed { get; set; }
	public string text_gimmic { get; set; }

	public void TextShow(string text)
	{
		obj.SetActive(true);
		label.text = text;
		text_completed = true;
	}

	public void TextClose()
	{
		obj.SetActive(false);
		text_completed = false;
	}
}
