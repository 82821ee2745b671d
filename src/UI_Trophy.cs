/*
 * Marks trophies as earned by setting the mark sprite's color to opaque white and showing the
 * title. Each earned trophy is saved in PlayerPrefs and shown again at Start.
 */
using UnityEngine;

public class UI_Trophy : MonoBehaviour {
	public GameObject obj; // トロフィー画面のオブジェクト
	
	[System.Serializable]
	public struct Parameter{ // トロフィーデータ
		public string title;
		public string description;
	}
	
	public GameObject[] trophy;
	public Parameter[] param;

	void Start(){
		TrophyLoad();
	}
	
	public void TrophyGet(int num){ // トロフィー取得
		// Needs child objects named Trophy_Mark and Trophy_Title, and the entries in trophy and
		// param must share the same index.
		GameObject mark = trophy[num].transform.Find("Trophy_Mark").gameObject;
		GameObject title = trophy[num].transform.Find("Trophy_Title").gameObject;
		mark.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
		title.GetComponent<UILabel>().text = param[num].title;

		PlayerPrefs.SetString("Trophy_" + num, "get");
	}
	
	void TrophyLoad(){ // 登録されたトロフィーを表示
		for(int i = 0; i < trophy.Length; i++){
			// A missing key returns non, so only trophies saved as get are shown.
			if(PlayerPrefs.GetString("Trophy_" + i, "non") == "get"){
				GameObject mark = trophy[i].transform.Find("Trophy_Mark").gameObject;
				GameObject title = trophy[i].transform.Find("Trophy_Title").gameObject;
				mark.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
				title.GetComponent<UILabel>().text = param[i].title;
				
			}
		}
	}
}
