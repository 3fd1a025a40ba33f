using UnityEngine;

namespace Evlelia
{

/// <summary>
/// A drawn object that Graphic keeps: its content is the render object under it, drawn by the
/// cameras whose culling layer is its render target. Hide keeps the object updating and only
/// takes the content off the screen.
/// </summary>
public class Sprite : GraphicObject
{
	/// <summary>
	/// Render targets are the layers that the cameras of Main draw.
	/// </summary>
	public enum RenderTarget
	{
		Field		= 8,
		FieldFront	= 10,
		BASE		= 10,
	}
	
	protected bool			f_shown			= true;
	protected CenterPoint	f_centerPoint	= CenterPoint.LeftTop;
	
	public Sprite()
	{
	}
	
	/// <summary>
	/// The colour of the object itself; every part is drawn in its own colour times this one.
	/// </summary>
	protected Color colorValue
	{
		get { return GetRootPartsInfo().color; }
		set { GetRootPartsInfo().color = value; }
	}
	
	protected float scaleY
	{
		get { return transform.localScale.y; }
	}
	
	protected override void SetRenderObject(GameObject newObject)
	{
		base.SetRenderObject(newObject);
		if (renderObject != null)
		{
			renderObject.SetActive(f_shown);
			ApplyColor(GetRootPartsInfo());
		}
	}
	
	/// <summary>
	/// The placeholder of a prefab that the resources hold, or a blank one named after the
	/// prefab when it was not loaded.
	/// </summary>
	protected GameObject LoadPrefab(string prefabName)
	{
		RsPrefab	rsPrefab	= resource.GetRsPrefab(prefabName);
		GameObject	prefab		= (rsPrefab != null) ? rsPrefab.GetGameObject() : null;
		if (prefab == null)
		{
			string name = prefabName ?? string.Empty;
			prefab = new GameObject(name.Substring(name.LastIndexOf('/') + 1));
		}
		return prefab;
	}
	
	// ---- render target ----
	
	public virtual void SetRenderTarget(int renderTarget, bool children = false)
	{
		f_renderTarget = renderTarget;
		SetLayer(gameObject, renderTarget, false);
		if (renderObject != null)
		{
			SetLayer(renderObject, renderTarget, children);
		}
	}
	public void SetRenderTarget(RenderTarget renderTarget, bool children = false)
	{
		SetRenderTarget((int)renderTarget, children);
	}
	public void SetRenderTarget(Graphic.RenderTarget renderTarget, bool children = false)
	{
		SetRenderTarget((int)renderTarget, children);
	}
	public int GetRenderTarget()
	{
		return f_renderTarget;
	}
	
	// ---- show ----
	
	public virtual void Show()
	{
		f_shown = true;
		if (renderObject != null)
		{
			renderObject.SetActive(true);
		}
	}
	public virtual void Hide()
	{
		f_shown = false;
		if (renderObject != null)
		{
			renderObject.SetActive(false);
		}
	}
	public virtual bool IsShown()
	{
		return f_shown;
	}
	
	// ---- colour ----
	
	public virtual void SetColor(Color color)
	{
		colorValue = color;
		ApplyColor(GetRootPartsInfo());
	}
	public virtual Color GetColor()
	{
		return colorValue;
	}
	public virtual void SetAlpha(float alpha)
	{
		Color color = colorValue;
		color.a = alpha;
		colorValue = color;
		ApplyColor(GetRootPartsInfo());
	}
	public virtual float GetAlpha()
	{
		return colorValue.a;
	}
}

}
