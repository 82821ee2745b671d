/*
 * Runs the same drop-slot puzzle as Gimmic_DragObject, building input_text from the filled slot
 * indexes one frame after release. A passing check also needs particular named objects in three of
 * the slots.
 */
#pragma warning disable 0168
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

	public class Gimmic_DragObject01 : MonoBehaviour {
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
						// Slot indexes above 9 add two characters, so answer_text must be written
						// the same way.
						input_text = input_text + i;
					}
				}
			}
			if( autocheck ) InputCheck();
		}

		public void InputCheck(){
			if( input_text == answer_text ){
				// Both conditions must hold: the right set of filled slots, and the right object
				// in each slot that Check02 reads.
				if( Check02() == "ok" ) ok.Invoke();
				else ng.Invoke();
			} else {
				ng.Invoke();
			}
		}

		private string Check02(){
			// Reads set_space entries 1, 4 and 7, so the array needs at least eight slots; any
			// other name in one of them gives "ng".
			UnityPhysicsTrigger s02 = set_space[1].GetComponent<UnityPhysicsTrigger>();
			UnityPhysicsTrigger s05 = set_space[4].GetComponent<UnityPhysicsTrigger>();
			UnityPhysicsTrigger s08 = set_space[7].GetComponent<UnityPhysicsTrigger>();

			if( s02.object_name != "St08_Stone_01" ) return "ng";
			if( s05.object_name != "St08_Stone_02" ) return "ng";
			if( s08.object_name != "St08_Stone_03" ) return "ng";
			return "ok";
		}

	}
