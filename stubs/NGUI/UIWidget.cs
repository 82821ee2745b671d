// Stand-in for NGUI's widgets: sprites and labels keep what they would draw.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 100;
}

public class UIBasicSprite : UIWidget
{
	public bool autoResizeBoxCollider;

	public void ResizeCollider()
	{
		GetComponent<BoxCollider2D>().size = new Vector2(width, height);
	}
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
}

public class UI2DSprite : UIBasicSprite
{
	public Sprite sprite2D;
}

public class UILabel : UIWidget
{
	public string text;
}
