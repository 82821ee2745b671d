/*
 * Moves the first object in targets whose name matches the given one to this object's local
 * position, with its collider turned off during the move.
 */
#pragma warning disable 0168
using UnityEngine;

	public class DragMagnet : MonoBehaviour {
		public GameObject[] targets;
		//==============================================================>>>>>
		public void OnMagnet( string name ){
			for( int i = 0; i < targets.Length; i++ ){
				if( targets[i].transform.name == name ){
					Debug.Log("aaaaaaa");
					targets[i].transform.GetComponent<Collider>().enabled = false;
					targets[i].transform.localPosition = transform.localPosition;
					targets[i].transform.GetComponent<Collider>().enabled = true;
					break;
				}
			}
		}
	}
