/*
 * Raises press, release, hold, exit and double-click UnityEvents from mouse callbacks and from
 * touches raycast in Update. state_flg marks a press in progress, On_Hold fires on every frame it
 * is set, and each release adds one to dub_tap.
 */
#pragma warning disable 0168
using UnityEngine;
using UnityEngine.Events;

	public class UnityEventTrigger : MonoBehaviour {
		[SerializeField]
		private UnityEvent On_Press;
		[SerializeField]
		private UnityEvent On_Release;
		[SerializeField]
		private UnityEvent On_Hold;
		[SerializeField]
		private UnityEvent On_Exit;
		[SerializeField]
		private UnityEvent On_DubClick;

		private bool state_flg;
		private float dub_time = 0.5f;
		private float dub_temp = 0f;
		private int dub_tap = 0;
		private int finger_num;
		//==============================================================>>>>>

		private void Update(){
			OnRelease();		
			if( state_flg ) On_Hold.Invoke();

			// A second release within dub_time fires On_DubClick on the next Update. Releases at 0
			// s and 0.3 s fire it, but with a second release at 0.6 s the count was already
			// cleared at 0.5 s.
			if( dub_tap == 1 ){
				dub_temp += Time.deltaTime;
				if( dub_temp >= dub_time ){
					dub_tap = 0;
					dub_temp = 0f;
				}
			} else if( dub_tap == 2 ){
				On_DubClick.Invoke();
				dub_tap = 0;
				dub_temp = 0f;
			}
		}

		private void EditorControl(){
			
		}

		private void OnMouseDown(){
			if( !state_flg ){
				state_flg = true;
				On_Press.Invoke();
			}
		}

		private void OnMouseUp(){
			if( state_flg ){
				state_flg = false;
				dub_tap++;
				On_Release.Invoke();
			}
		}

		private void OnMouseExit(){
			// With no listeners set in the Inspector, the exit is ignored and the press state is
			// kept.
			if ( On_Exit.GetPersistentEventCount() == 0 ) return;
			state_flg = false;
			dub_tap = 0;
			dub_temp = 0f;
			On_Exit.Invoke();
		}

		private void OnRelease(){
			// finger_num drops for each touch that ends on the object or is off it, and release or
			// exit happens only at 0, so a lone touch off the object raises On_Exit every frame.
			finger_num = Input.touchCount;
			if( 0 < Input.touchCount ){
				for( int i = 0; i < Input.touchCount; i++ ){
					Touch touch = Input.GetTouch(i);
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hitInfo;
					if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity)) {
						// Hits are matched by name, so another object with the same name also
						// counts.
						if( hitInfo.transform.name == transform.name ){
							if( touch.phase == TouchPhase.Began ){
								if( !state_flg ){
									state_flg = true;
									On_Press.Invoke();
								}
							} else if( touch.phase == TouchPhase.Ended ){
								finger_num--;
								if( state_flg && finger_num == 0 ){
									state_flg = false;
									dub_tap++;
									On_Release.Invoke();
								}
							}
						} else {
							finger_num--;
							if( finger_num == 0 ){
								state_flg = false;
								dub_tap = 0;
								dub_temp = 0f;
								On_Exit.Invoke();
							}
						}
					} else {
						finger_num--;
						if( finger_num == 0 ){
							state_flg = false;
							dub_tap = 0;
							dub_temp = 0f;
							On_Exit.Invoke();
						}
					}
				}
			}
		}
		
	}
