/*
 * Keeps one counter per input object. Each press moves that counter through 0 to input_max - 1 and
 * wraps it, and the counter is shown on the object as a sprite number, colour, position or
 * rotation, depending on mode. ToggleInput also takes 100 to check and 101 to reset. When the
 * counters, written out as digits, equal answer_text, every input collider is turned off and clear
 * is raised.
 */
#pragma warning disable 0168
using UnityEngine;
using UnityEngine.Events;

	public class Gimmic_ToggleObject : MonoBehaviour {
		[SerializeField]
		private Mode mode;
		[SerializeField]
		private GameObject[] input_objs;
		[SerializeField]
		private SpriteController[] change_sprt;
		[SerializeField]
		private Vector3[] change_transform;
		[SerializeField]
		private Color[] change_color;
		public string answer_text;
		public int input_max;
		public bool autocheck;
		[SerializeField]
		private UnityEvent clear;
		//==============================================================>>>>>
		public enum Mode {
			Sprite,
			Color,
			Position,
			Rotation
		}

		public int[] input_num { get; set; }

		private void Start(){
			// The counters exist only after Start, so ToggleInput needs Start to have run first.
			input_num = new int[input_objs.Length];
		}

		public void ToggleInput( int num ){
			if( num == 100 ){
				ToggleCheck();
			} else if( num == 101 ){
				TenkeyReset();
			} else {
				// With input_max 3 a counter runs 0, 1, 2, 0; change_color or change_transform
				// needs input_max entries for this indexing.
				if( input_num[num] == (input_max - 1) ){
					input_num[num] = 0;
				} else {
					input_num[num]++;
				}
				ToggleElement( num );
				if( autocheck ) ToggleCheck();
			}
		}

		private void ToggleElement( int num ){
			if( mode == Mode.Sprite ){
				input_objs[num].GetComponent<SpriteController>().ChangeNum( input_num[num] );
			}
			else if( mode == Mode.Color ){	
				input_objs[num].GetComponent<SpriteRenderer>().color = change_color[input_num[num]];
			}
			else if( mode == Mode.Position ){
				input_objs[num].transform.localPosition = change_transform[input_num[num]];
			}
			else if( mode == Mode.Rotation ){
				input_objs[num].transform.localEulerAngles = change_transform[input_num[num]];
			}
		}

		public void TenkeyReset(){
			for( int i = 0; i < input_num.Length; i++ ){
				input_num[i] = 0;
			}
			for( int i = 0; i < input_objs.Length; i++ ){
				if( mode == Mode.Sprite ) {
					input_objs[i].GetComponent<SpriteController>().ChangeNum( 0 );
				}
				else if( mode == Mode.Color ) {
					input_objs[i].GetComponent<SpriteRenderer>().color = change_color[0];
				}
				else if( mode == Mode.Position ) {
					input_objs[i].transform.localPosition = change_transform[0];
				}
				else if( mode == Mode.Rotation ) {
					input_objs[i].transform.localEulerAngles = change_transform[0];
				}
			}
		}
		public void ToggleCheck(){
			string input_text = string.Empty;
			for( int i = 0; i < input_num.Length; i++ ){
				// Counters [1, 0, 2] give "102"; a counter of 10 or more adds two characters.
				input_text += input_num[i];
			}
			if( input_text == answer_text ){
				for( int i = 0; i < input_objs.Length; i++ ){
					input_objs[i].GetComponent<Collider>().enabled = false;
				}
				clear.Invoke();
			}
		}

	}
