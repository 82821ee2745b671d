/*
 * Cross-fades a list of TweenAlpha sprites in sequence. Each step fades one tween from 1 to 0
 * while the next fades from 0 to 1, then waits interval seconds. Loop and PingPong run this in a
 * coroutine held in loop_animation, so the Play calls never start a second one; Once does nothing.
 * Pause lets the current pass finish and end the coroutine, while Stop ends it at once. pre_start
 * starts forward play in Start.
 */
#pragma warning disable 0168
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(TweenAlpha))]
	public class SpriteFadeAnimation : MonoBehaviour {
		public enum AnimationType {
			Once,
			Loop,
			PingPong
		}

		public List<TweenAlpha> tween;
		private bool animation_pause;
		public AnimationType animation_type;
		public float interval;
		public bool pre_start;
		
		private IEnumerator loop_animation;
		//==============================================================>>>>>

		private void Start(){
			if( pre_start ) PlayForward();
		}

		/// <summary>
		/// A running coroutine is reused, so a second call only clears the pause flag and keeps the
		/// direction it was first started with until Stop or the end of a paused pass.
		/// </summary>
		public void PlayForward(){
			switch( animation_type ){
				case AnimationType.Once:
					break;
				case AnimationType.Loop:
					if( loop_animation == null ){
						loop_animation = LoopAnimationControll("PlayForward");
						StartCoroutine( loop_animation );
					}
					animation_pause = false;
					break;
				case AnimationType.PingPong:
					if( loop_animation == null ){
						loop_animation = PingPongAnimationControll("PlayForward");
						StartCoroutine( loop_animation );
					}
					animation_pause = false;
					break;
			}
		}

		/// <summary>
		/// Mirrors PlayForward, but a new coroutine walks the list from the last tween toward the
		/// first.
		/// </summary>
		public void PlayReverse(){
			switch( animation_type ){
				case AnimationType.Once:
					break;
				case AnimationType.Loop:
					if( loop_animation == null ){
						loop_animation = LoopAnimationControll("PlayReverse");
						StartCoroutine( loop_animation );
					}
					animation_pause = false;
					break;
				case AnimationType.PingPong:
					if( loop_animation == null ){
						loop_animation = PingPongAnimationControll("PlayReverse");
						StartCoroutine( loop_animation );
					}
					animation_pause = false;
					break;
			}
		}

		/// <summary>
		/// The coroutine reads this flag only between full passes. When it ends it clears its handle
		/// and the flag as Stop does, so a later Play call starts a new one.
		/// </summary>
		public void Pause(){
			animation_pause = true;
		}
		
		public void Stop(){
			if( loop_animation != null ){
				// Only the coroutine is stopped; this method does not touch the tweens.
				StopCoroutine( loop_animation );
				loop_animation = null;
				animation_pause = false;
			}
		}

		private IEnumerator LoopAnimationControll( string mode ){
			// Only tween[0] is checked. When its duration differs from interval, every tween's
			// duration is set to interval so each step's fade fits the wait.
			if( tween[0].duration != interval ){
				for( int i = 0; i < tween.Count; i++ ){
					tween[i].duration = interval;
				}
			}

			// The flag is read only here, so a Pause during a pass takes effect after that pass's
			// last step.
			while( animation_pause == false ){
				if( mode == "PlayForward" ){
					// With 3 tweens, forward play runs 0→1 then 1→2, one interval each, so a pass
					// lasts (Count - 1) × interval.
					for( int i = 0; i < tween.Count - 1; i++ ){
						tween[i].from = 1f;
						tween[i].to = 0f;
						tween[i].ResetToBeginning();
						tween[i].PlayForward();
						tween[i+1].from = 0f;
						tween[i+1].to = 1f;
						tween[i+1].ResetToBeginning();
						tween[i+1].PlayForward();
						yield return new WaitForSeconds( interval );
					}
					// The last tween is rewound to its 0→1 start without being played, and the
					// next pass begins again by fading tween 0 out.
					tween[ tween.Count - 1 ].from = 0f;
					tween[ tween.Count - 1 ].to = 1f;
					tween[ tween.Count - 1 ].ResetToBeginning();
				} else if( mode == "PlayReverse" ){
					// Reverse walks the same steps from the end: with 3 tweens it runs 2→1 then
					// 1→0, and then tween 0 is rewound.
					for( int i = tween.Count - 1; i > 0; i-- ){
						tween[i].from = 1f;
						tween[i].to = 0f;
						tween[i].ResetToBeginning();
						tween[i].PlayForward();
						tween[i-1].from = 0f;
						tween[i-1].to = 1f;
						tween[i-1].ResetToBeginning();
						tween[i-1].PlayForward();
						yield return new WaitForSeconds( interval );
					}
					tween[0].from = 0f;
					tween[0].to = 1f;
					tween[0].ResetToBeginning();
				}
			}
			// Clearing the handle here lets a later PlayForward or PlayReverse start a fresh
			// coroutine, possibly in the other direction.
			loop_animation = null;
			animation_pause = false;
		}

		/// <summary>
		/// Goes forward through the list and then back. For example, 3 tweens give 0→1, 1→2, 2→1,
		/// 1→0, which is 4 × interval per pass. PlayReverse starts from the last sprite:
		/// 2→1, 1→0, 0→1, 1→2.
		/// </summary>
		private IEnumerator PingPongAnimationControll( string mode ){
			// Durations are synced to interval the same way as in LoopAnimationControll.
			if( tween[0].duration != interval ){
				for( int i = 0; i < tween.Count; i++ ){
					tween[i].duration = interval;
				}
			}
			
			while( animation_pause == false ){
				if( mode == "PlayForward" ){
					for( int i = 0; i < tween.Count - 1; i++ ){
						tween[i].from = 1f;
						tween[i].to = 0f;
						tween[i].ResetToBeginning();
						tween[i].PlayForward();
						tween[i+1].from = 0f;
						tween[i+1].to = 1f;
						tween[i+1].ResetToBeginning();
						tween[i+1].PlayForward();
						yield return new WaitForSeconds( interval );
					}
					// The return leg starts from the last sprite shown, so the turn needs no extra
					// step.
					for( int i = tween.Count - 1; i > 0; i-- ){
						tween[i].from = 1f;
						tween[i].to = 0f;
						tween[i].ResetToBeginning();
						tween[i].PlayForward();
						tween[i-1].from = 0f;
						tween[i-1].to = 1f;
						tween[i-1].ResetToBeginning();
						tween[i-1].PlayForward();
						yield return new WaitForSeconds( interval );
					}
				} else if( mode == "PlayReverse" ){
					for( int i = tween.Count - 1; i > 0; i-- ){
						tween[i].from = 1f;
						tween[i].to = 0f;
						tween[i].ResetToBeginning();
						tween[i].PlayForward();
						tween[i-1].from = 0f;
						tween[i-1].to = 1f;
						tween[i-1].ResetToBeginning();
						tween[i-1].PlayForward();
						yield return new WaitForSeconds( interval );
					}
					for( int i = 0; i < tween.Count - 1; i++ ){
						tween[i].from = 1f;
						tween[i].to = 0f;
						tween[i].ResetToBeginning();
						tween[i].PlayForward();
						tween[i+1].from = 0f;
						tween[i+1].to = 1f;
						tween[i+1].ResetToBeginning();
						tween[i+1].PlayForward();
						yield return new WaitForSeconds( interval );
					}
				}
			}
			loop_animation = null;
			animation_pause = false;
		}

	}
