// Stand-in for NGUI's tweens: each frame moves a value a step from `from` towards `to`.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style;
	public float duration = 1f;
	float factor;
	float direction = 1f;

	/// <summary>
	/// A tween stays still until PlayForward; Once switches it off again at the end.
	/// </summary>
	protected UITweener() { enabled = false; }

	/// <summary>
	/// Each sweep ends showing `to`; Loop then starts again from `from`, PingPong turns round.
	/// </summary>
	void Update()
	{
		factor += duration > 0f ? direction * Time.deltaTime / duration : 1f;
		float shown = factor;
		if (factor >= 0.9999f && direction > 0f)
		{
			shown = 1f;
			if (style == Style.Once)
			{
				factor = 1f;
				enabled = false;
			}
			else if (style == Style.Loop) factor = 0f;
			else
			{
				factor = 1f;
				direction = -1f;
			}
		}
		else if (factor <= 0.0001f && direction < 0f)
		{
			shown = factor = 0f;
			direction = 1f;
		}
		Sample(shown);
	}

	public void ResetToBeginning()
	{
		factor = 0f;
		direction = 1f;
		Sample(0f);
	}

	public void PlayForward()
	{
		direction = 1f;
		enabled = true;
	}

	protected abstract void Sample(float factor);

	/// <summary>
	/// The colour of the widget on this object, else of its SpriteRenderer.
	/// </summary>
	protected void ChangeColor(Func<Color, Color> change)
	{
		UIWidget widget = GetComponent<UIWidget>();
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (widget != null) widget.color = change(widget.color);
		else sprite.color = change(sprite.color);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Sample(float factor)
	{
		ChangeColor(c => new Color(c.r, c.g, c.b, from * (1f - factor) + to * factor));
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample(float factor) { ChangeColor(c => Color.Lerp(from, to, factor)); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f), to = new Vector3(1f, 1f, 1f);

	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}
