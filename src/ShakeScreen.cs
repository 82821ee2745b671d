/*
 * Shakes this object by looping a TweenPosition between its starting local position and that
 * position plus shake_position, with each pass lasting speed seconds.
 */
#pragma warning disable 0168
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

	[RequireComponent(typeof(TweenPosition))]
	public class ShakeScreen : MonoBehaviour {
		TweenPosition tween;
		Vector3 init_position;
		public Vector3 shake_position;

		public void Init(){
			if( GetComponent<TweenPosition>() == null ){
				gameObject.AddComponent<TweenPosition>();
			}
			tween = GetComponent<TweenPosition>();
			// The rest point is taken only here, so later moves go unseen until Init runs again.
			init_position = transform.localPosition;
		}

		private void Start(){
			Init();
		}

		public IEnumerator ShakeStart( float time, float speed ){
			SetShakeTween( speed );
			tween.ResetToBeginning();
			tween.PlayForward();
			var counter = 0f;
            while ( counter < time - 0.001f ) {
                counter += Time.deltaTime;
                yield return null ;
            }
			// After time has passed, switching to Once lets the running pass finish, and the
			// coroutine then waits while the tween stays enabled.
			tween.style = UITweener.Style.Once;
			while( tween.enabled ){
	            yield return null ;
			}
		}

		private void SetShakeTween( float set_speed ){
			tween.from = init_position;
			tween.to = init_position + shake_position;
			tween.duration = set_speed;
			tween.style = UITweener.Style.Loop;
		}
	}
