/*
 * Holds the five UI parts that StageScene wires and other code reaches through.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public TextDownloader text_dl;
	public UI_Hint hint;
	public UI_Tool tool;
	public UI_Text text;
	public UI_Menu menu;
}
