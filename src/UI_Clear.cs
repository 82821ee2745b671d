/*
 * Plays the stage-clear display in timed steps and offers two ways to hide it. ClearShow fades in
 * the base, then the orb with a sound, then the button and fireflies, and enables the button's
 * collider only at the end, so it cannot be pressed mid-sequence. ClearHide_A fades the button out
 * before deactivating; ClearHide_B waits briefly, resets the base fade and deactivates.
 */
using UnityEngine;
using System;
using System.Collections;

public class UI_Clear : MonoBehaviour
{
	public GameObject obj;
	public GameObject bases;
    public GameObject btn_clear;
	public GameObject orb;
	public TweenAlpha[] clear_firefly;


    public IEnumerator ClearShow(float time = -1)
    {
        TweenAlpha clear_base = bases.GetComponent<TweenAlpha>();
        TweenAlpha clear_tween = btn_clear.GetComponent<TweenAlpha>();
        TweenPosition clear_orb = orb.GetComponent<TweenPosition>();

        obj.SetActive(true);

        clear_base.PlayForward();
        yield return new WaitForSeconds(clear_base.duration);

        AudioController.Play("btn_clear");
        clear_orb.PlayForward();

        yield return new WaitForSeconds(0.8f);

        clear_tween.PlayForward();
        yield return new WaitForSeconds(clear_base.duration);

		for(int i = 0; i < clear_firefly.Length; i++)
        {
			clear_firefly[i].PlayForward();
        }

        btn_clear.GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// A time of -1 means a random length between the PlayerPrefs values fade_min and fade_max
    /// (1.4–2.0 s by default). The button's tween is overwritten to fade from 1 to 0, and those
    /// settings remain on the component afterwards. The object is deactivated after the same length
    /// of time.
    /// </summary>
    public IEnumerator ClearHide_A(float time = -1)
    {
        float min = PlayerPrefs.GetFloat("fade_min", 1.4f);
        float max = PlayerPrefs.GetFloat("fade_max", 2.0f);

		if(time == -1)
		{
			time = UnityEngine.Random.Range(min, max);
            btn_clear.GetComponent<TweenAlpha>().duration = time;
		}
		else
		{
			btn_clear.GetComponent<TweenAlpha>().duration = time;
		}

		btn_clear.GetComponent<TweenAlpha>().from = 1f;
		btn_clear.GetComponent<TweenAlpha>().to = 0f;
		btn_clear.GetComponent<TweenAlpha>().ResetToBeginning();
		btn_clear.GetComponent<TweenAlpha>().PlayForward();
		
		yield return new WaitForSeconds(time);
		obj.SetActive(false);
    }

    /// <summary>
    /// A time of -1 waits a random 0.2–0.4 s by default (PlayerPrefs wait_min and wait_max).
    /// Resetting the base tween lets a later ClearShow fade it in from the start.
    /// </summary>
    public IEnumerator ClearHide_B(float time = -1)
    {
        float min = PlayerPrefs.GetFloat("wait_min", 0.2f);
        float max = PlayerPrefs.GetFloat("wait_max", 0.4f);

		if(time == -1)
		{
			time = UnityEngine.Random.Range(min, max);
		}

        yield return new WaitForSeconds(time);

        bases.GetComponent<TweenAlpha>().ResetToBeginning();

		obj.SetActive(false);
    }
}
