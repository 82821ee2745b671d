/*
 * Ends the game-over intro by showing the button frame.
 */
using UnityEngine;

public class UI_Gameover : MonoBehaviour {
	public GameObject obj, title, btn_frame, btn_yes, btn_no; // ゲームオーバー用オブジェクト


	public void TweenEnd(){ // ゲームオーバー表示演出得終了
		btn_frame.SetActive(true);
	}
}
