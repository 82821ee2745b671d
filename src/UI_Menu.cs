/*
 * Shows the stage number as two digit sprites and turns the menu on or off.
 */
using UnityEngine;

public class UI_Menu : MonoBehaviour {
	public GameObject obj, close;
	public UISprite st_num_01, st_num_10;

	public void Init(){ // ゲーム開始時にステージ情報を取得して、数字を初期化
		// Stage 23 gives n10 = 2 and n1 = 3, since % 10 keeps one digit.
		int n10 = GameEngine.stage_num / 10 % 10;
		int n1 = GameEngine.stage_num / 1 % 10;
		st_num_10.spriteName = "stage_number_0" + n10;
		st_num_01.spriteName = "stage_number_0" + n1;
	}

	public void MenuChange(bool enable){ // メニューを表示 or 非表示にする
		obj.SetActive(enable);
	}
}
