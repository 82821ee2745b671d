/*
 * Stores typed text with trailing newlines, spaces and full-width spaces removed. TextCheck raises
 * clear for the first match in answer_text and ng otherwise, and does nothing before any text has
 * arrived.
 */
#pragma warning disable 0168
using UnityEngine;
using UnityEngine.Events;

	public class Quest_Keyboard : MonoBehaviour {
		private string input_text;
		public string[] answer_text;
		[SerializeField]
		private UnityEvent clear;
		[SerializeField]
		private UnityEvent ng;
		//==============================================================>>>>>

		public void TextInput( string text ){
			if( text != null ) input_text = text.TrimEnd('\n',' ','　');
		}

		public void TextCheck(){
			if( input_text != null ){
				input_text = input_text.TrimEnd('\n',' ','　');
				for( int i = 0; i < answer_text.Length; i++ ){
					if( input_text == answer_text[i] && clear != null ) {
						clear.Invoke();
						return;
					}
				}
				if( ng != null ) ng.Invoke();
			}
		}
	}
