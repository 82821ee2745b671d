/*
 * Collects keypad digits into input_text, shows one sprite per entered digit, and compares the
 * entry to answer_text to raise ok or ng. TenkeyInput treats 100 as a check and 101 as a reset;
 * any other number is added as its decimal text.
 */
#pragma warning disable 0168
using UnityEngine;
using UnityEngine.Events;

	public class Gimmic_Tenkey : MonoBehaviour {
		public GameObject[] tenkey_obj;
		public GameObject[] display_num;

		public string answer_text;
		public int input_max;
		public string input_text { get; set; }
		public int input_cnt { get; set; }
		public bool autocheck;
		[SerializeField]
		private UnityEvent ok;
		[SerializeField]
		private UnityEvent ng;
		//==============================================================>>>>>

		public void TenkeyInput( int num ){
			if( num == 100 ){
				TenkeyCheck();
			} else if( num == 101 ){
				TenkeyReset();
			} else {
				// Digits are accepted while input_cnt < input_max, so up to input_max can be
				// entered. Autocheck fires only at exactly input_max.
				if( input_cnt < input_max ){
					input_cnt++;
					// input_text starts null, and in C# null plus a number gives just the number's
					// text, so a first digit 7 yields "7".
					input_text = input_text + num;
					NumberDisplay();
				}
				if( autocheck && input_cnt == input_max ) TenkeyCheck();
			}
		}

		public void TenkeyReset(){
			input_cnt = 0;
			input_text = string.Empty;
			for( int i = 0; i < display_num.Length; i++ ){
				display_num[i].GetComponent<SpriteRenderer>().enabled = false;
			}
		}
		public void TenkeyCheck(){
			if( input_text == answer_text ){
				ok.Invoke();
			} else {
				// With autocheck, the entry is cleared before ng runs, so its listeners see an
				// empty input.
				if( autocheck ) TenkeyReset();
				ng.Invoke();
			}
		}

		private void NumberDisplay(){
			if( display_num.Length != 0 ){
				for( int i = 0; i < display_num.Length; i++ ){
					display_num[i].GetComponent<SpriteRenderer>().enabled = false;
				}
				for( int i = 0; i < input_cnt; i++ ){
					int temp = int.Parse(input_text.Substring( i, 1 ));
					display_num[i].GetComponent<SpriteRenderer>().enabled = true;
				}
			}
		}
	}
