/*
 * Tweens one sprite between its starting colour and change_color. Init caches the components and
 * the original colour and must run before either coroutine. Each coroutine enables the collider
 * only for the length of its tween.
 */
using UnityEngine;
using System.Collections;

public class UI_Color : MonoBehaviour
{
	public GameObject obj;

	public UI2DSprite sprite { get; set; }
    Color origin_color;
	public Color change_color;

	public TweenColor tween { get; set; }
    public Collider2D col2d { get; set; }

	public void Init()
    {
		sprite = obj.GetComponent<UI2DSprite>();
		tween = obj.GetComponent<TweenColor>();
		col2d = obj.GetComponent<Collider2D>();

		origin_color = sprite.color;
    }

	public IEnumerator ColorChange(float time)
    {
		col2d.enabled = true;

		tween.from = origin_color;
		tween.to = change_color;
		tween.duration = time;
		// Reset after setting from and to, so the tween restarts from the new start colour.
		tween.ResetToBeginning();
		tween.PlayForward();

		yield return new WaitForSeconds(time);

		col2d.enabled = false;
    }

    public IEnumerator ColorReturn(float time)
    {
        col2d.enabled = true;

        tween.from = change_color;
        tween.to = origin_color;
		tween.duration = time;
        tween.ResetToBeginning();
        tween.PlayForward();

        yield return new WaitForSeconds(time);

		col2d.enabled = false;
    }
}
