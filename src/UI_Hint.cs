/*
 * Writes a hint and its answer into their two labels in one call.
 */
using UnityEngine;

public class UI_Hint : MonoBehaviour
{
	public UILabel hint_label, answer_label;

	public void SetHintText(string hint, string answer)
	{
		hint_label.text = hint;
		answer_label.text = answer;
	}
}
