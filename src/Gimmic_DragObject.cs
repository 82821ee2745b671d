/*
 * Runs a drop-slot puzzle. Pressing a dragged object turns on every slot's collider. Releasing it
 * starts a coroutine that, one frame later, snaps each filled slot's object into place and records
 * which slots hold something. The filled slot indexes, joined in order, form input_text. With
 * autocheck on, input_text is compared to answer_text at once; otherwise InputCheck must be
 * called.
 */
#pragma warning disable 0168
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

	public class Gimmic_DragObject : MonoBehaviour {
		public GameObject[] set_space;
		public GameObject[] drag_obj;
		private string input_text;
		public string answer_text;
		public bool autocheck;
		[SerializeField]
		private UnityEvent ok;
		[SerializeField]
		private UnityEvent ng;
		//==============================================================>>>>>

		public void Event_ObjectPress( GameObject obj ){
			for( int i = 0; i < set_space.Length; i++ ){
				set_space[i].GetComponent<Collider>().enabled = true;
			}
		}

		public void Event_ObjectRelease() {
			StartCoroutine( Event_ObjectSet() );
		}

		private IEnumerator Event_ObjectSet(){	
			yield return null;		
			input_text = string.Empty;
			for( int i = 0; i < set_space.Length; i++ ){
				string object_name = set_space[i].GetComponent<UnityPhysicsTrigger>().object_name;
				if( object_name == string.Empty ){
					set_space[i].GetComponent<Collider>().enabled = true;
				} else {
					set_space[i].GetComponent<Collider>().enabled = false;
					set_space[i].GetComponent<DragMagnet>().OnMagnet( object_name );
					if( set_space[i].GetComponent<Collider>().enabled == false ){
						// Indexes are added as digits, so filled slots 0, 2 and 3 give "023".
						input_text = input_text + i;
					}
				}
			}
			if( autocheck ) InputCheck();
		}

		public void InputCheck(){
			if( input_text == answer_text ) ok.Invoke();
			else ng.Invoke();
		}
	}
