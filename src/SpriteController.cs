using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 画像を変更するクラス.
/// Scriptで画像を変更する場合、SerializeFieldとGetComponentを使い分けるらしいからつけた。
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class SpriteController : MonoBehaviour {

	/// <summary>
	/// トップゲームオブジェクトのスプライトをSerializeFieldで格納。
	/// </summary>
	[SerializeField] private SpriteRenderer unity_sprite;

	/// <summary> 切り替え用のスプライト一覧 </summary>
	public List<Sprite> sprites;

	/// <summary> 各画像のname情報） </summary>
	private List<string> sprite_names = new List<string>();

	/// <summary>
	/// 画像の名前情報を取得する関数
	/// </summary>
	void Awake(){
		for(int i = 0; i < sprites.Count; i++){
			// sprite_names is built once here, so sprites changed after Awake are not matched by
			// Change.
			sprite_names.Add(sprites[i].name);
		}
	}

	/// <summary>
	/// 画像をnameから変更する関数
	/// </summary>
	public void Change(string sprite_name){
		for(int i = 0; i < sprites.Count; i++){
			// The first match wins when two sprites share a name.
			if(sprite_names[i] == sprite_name){
		   		unity_sprite.sprite = sprites[i];
				return;
			}
		}

		Debug.Log ("Error: " + sprite_name + " is not.");
		return;
	}

	/// <summary>
	/// 画像を配列番号から変更する関数
	/// </summary>
	public void ChangeNum(int num){
		// num is not range-checked; an out-of-range index throws.
		unity_sprite.sprite = sprites[num];
	}

	/// <summary>
	/// 現在の画像名を取得する関数
	/// </summary>
	public string GetNowSprite(){
		return unity_sprite.sprite.name;
	}

	/// <summary>
	/// 現在の画像配列番を取得する関数
	/// </summary>
	public int GetNowSpriteNum(){
		for(int i = 0; i < sprites.Count; i++){
			if(sprite_names[i] == unity_sprite.sprite.name){
				return i;
			}
		}
		// -1 means the shown sprite is not in the list, by name.
		return -1;
	}
}
