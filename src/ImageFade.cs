/*
 * Fades a sprite's colour between start_color and end_color with a TweenColor, which Awake adds
 * when it is absent. Awake stores the first renderer it finds, checking SpriteRenderer, then
 * UISprite, then UI2DSprite. FadeReset checks in the same order to set that renderer back to
 * white.
 */
#pragma warning disable 0168
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(TweenColor))]
	public class ImageFade : MonoBehaviour {
		SpriteRenderer uni_sprite;
		UISprite ngui_sprite;
		UI2DSprite ngui_2dsprite;
		TweenColor tween;
		public Color start_color;
		public Color end_color;

		private void Awake(){
			if( GetComponent<TweenColor>() == null ){
				gameObject.AddComponent<TweenColor>();
			}
			tween = GetComponent<TweenColor>();

			if( GetComponent<SpriteRenderer>() != null ){
				uni_sprite = GetComponent<SpriteRenderer>();
			} else if( GetComponent<UISprite>() != null ){
				ngui_sprite = GetComponent<UISprite>();
			} else if( GetComponent<UI2DSprite>() != null ){
				ngui_2dsprite = GetComponent<UI2DSprite>();
			}
		}

		public IEnumerator FadeStart( float time ){
			SetFadeTween( start_color, end_color, time );
			tween.ResetToBeginning();
			tween.PlayForward();
			// The coroutine ends once the fade time has passed, so callers can yield on it to wait
			// for the fade.
			yield return new WaitForSeconds( time );
		}

		public IEnumerator FadeReverse( float time ){
			// Same as FadeStart with the colours swapped, running from end_color to start_color.
			SetFadeTween( end_color, start_color, time );
			tween.ResetToBeginning();
			tween.PlayForward();
			yield return new WaitForSeconds( time );
		}

		public void FadeReset(){
			if( GetComponent<SpriteRenderer>() != null ){
				uni_sprite.color = Color.white;
			} else if( GetComponent<UISprite>() != null ){
				ngui_sprite.color = Color.white;
			} else if( GetComponent<UI2DSprite>() != null ){
				ngui_2dsprite.color = Color.white;
			}
		}

		private void SetFadeTween( Color f, Color t, float set_time ){
			tween.from = f;
			tween.to = t;
			tween.duration = set_time;
		}
	}
