using UnityEngine;

namespace Evlelia
{

/// <summary>
/// A plain rectangle of one colour, such as the black plane of a fade.
/// </summary>
public class PlaneSprite : Sprite
{
	protected Vector2 f_size = Vector2.zero;
	
	/// <summary>
	/// The plane's width and height, centred on its position.
	/// </summary>
	public virtual void SetData(float width, float height)
	{
		f_size.x = width;
		f_size.y = height;
		if (renderObject == null)
		{
			SetRenderObject(new GameObject("plane"));
		}
		renderObject.transform.localScale = new Vector3(width, height, 1.0f);
	}
	
	public Vector2 GetSize()
	{
		return f_size;
	}
}

}
