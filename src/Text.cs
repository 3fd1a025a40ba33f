/*
 * Displays a string through a TextMesh taken from a font prefab. SetString creates the prefab
 * instance on first use or when the font name changes, binds the nested FontObject to its TextMesh
 * and Renderer, and, when the string differs, pushes the text and re-applies the cached color,
 * size, style, alignment, line space and center point. The setters keep their own fields so values
 * survive a rebind, and FontObject turns each property into a no-op or a default while nothing is
 * bound.
 */
using System;
using UnityEngine;

namespace Evlelia
{
public class Text : Sprite
{
	public enum FontStyle
	{
		Normal,
		Bold,
		Italic,
		BoldAndItalic,
	}

	public enum Alignment
	{
		Left,
		Center,
		Right,
	}

	protected TextMesh f_textMesh = null;
	protected FontStyle f_fontStyle = FontStyle.Normal;
	protected Alignment f_alignment = Alignment.Left;
	protected string f_fontName = string.Empty;
	/// <summary>
	/// Unscaled size; the mesh gets this times scaleY, floored.
	/// </summary>
	protected float f_fontSize = 32;
	protected string f_text = string.Empty;
	/// <summary>
	/// Created in OnAwake, so SetString and the setters need OnAwake to have run first.
	/// </summary>
	protected FontObject f_fontObject;
	protected float f_lineSpace = 1.0f;
	protected Vector2 f_textAreaSize = new Vector2(0, 0);

public Text() : base()
{
}

public override void OnAwake()
{
	base.OnAwake();

	SetName("Text");
	f_fontObject = new FontObject();
}

/// <summary>
/// A null or empty font name falls back to systemConfig.fontDefaultFileName.
/// </summary>
public virtual void SetString(string text, CenterPoint centerPoint = CenterPoint.LeftTop, string fontName = null)
{
	if (string.IsNullOrEmpty(fontName) == true)
	{
		fontName = systemConfig.fontDefaultFileName;
	}

	// Set only when a new prefab instance was created, so binding and render-target setup run once
	// per instance.
	bool bindObject = false;
	// First call: instantiate the font prefab at this transform and parent it here; a missing
	// prefab leaves renderObject null and logs a warning unless the name is empty.
	if (renderObject == null)
	{
		RsPrefab rsPrefab = resource.GetRsPrefab(fontName);
		GameObject prefab = (rsPrefab != null) ? rsPrefab.GetGameObject() : null;
		if (prefab != null)
		{
			f_fontName = fontName;
			renderObject = UnityEngine.Object.Instantiate(prefab, transform.position, transform.rotation) as GameObject;
			renderObject.transform.parent = transform;
			bindObject = true;
		}
		else if (string.IsNullOrEmpty(fontName) == false)
		{
			DebugWarning("[WARNING] File is not loaded! <" + fontName + ">");
		}
	}
	else
	{
		// A different font replaces the instance: the old one is destroyed first, then the new
		// prefab is loaded as above.
		if (f_fontName != fontName)
		{
			UnityEngine.Object.Destroy(renderObject);
			renderObject = null;

			RsPrefab rsPrefab = resource.GetRsPrefab(fontName);
			GameObject prefab = (rsPrefab != null) ? rsPrefab.GetGameObject() : null;
			if (prefab != null)
			{
				f_fontName = fontName;
				renderObject = UnityEngine.Object.Instantiate(prefab, transform.position, transform.rotation) as GameObject;
				renderObject.transform.parent = transform;
				bindObject = true;
			}
			else if (string.IsNullOrEmpty(fontName) == false)
			{
				DebugWarning("[WARNING] File is not loaded! <" + fontName + ">");
			}
		}
	}

	// A new instance is bound, named after the font and given the current render target.
	if (bindObject == true)
	{
		f_fontObject.BindObject(renderObject);
		renderObject.name = f_fontName;
		SetRenderTarget(f_renderTarget, true);
	}

	// Settings are pushed only when the displayed string changes, so a repeat call with the same
	// string changes nothing here; Show or Hide is called to keep the current shown state.
	if (GetString() != text)
	{
		f_text = text;
		f_fontObject.text = text;
		SetColor(colorValue);
		SetAlpha(colorValue.a);
		SetFontSize(f_fontSize);
		SetFontStyle(f_fontStyle);
		SetAlignment(f_alignment);
		SetLineSpace(f_lineSpace);
		SetCenterPoint(centerPoint);

		if (IsShown() == true)
		{
			Show();
		}
		else
		{
			Hide();
		}
	}
}

/// <summary>
/// Looks the string up by line in a text resource; a missing file passes null on as the text.
/// </summary>
public virtual void SetString(string fileName, int lineNo, CenterPoint centerPoint = CenterPoint.LeftTop, string fontName = null)
{
	RsText rsText = resource.GetRsText(fileName);
	string text = (rsText != null) ? rsText.GetText(lineNo) : null;
	SetString(text, centerPoint, fontName);
}

/// <summary>
/// Reads from the mesh, so it is null while nothing is bound.
/// </summary>
public string GetString()
{
	return f_fontObject.text;
}

public override void SetColor(Color color)
{
	colorValue = color;
	f_fontObject.color = colorValue;
}

public override Color GetColor()
{
	return colorValue;
}

public virtual void SetFontSize(float size)
{
	f_fontSize = size;
	// Size 32 with scaleY 1.5 gives 48; with scaleY 0.7, 22.4 floors to 22.
	f_fontObject.size = (int)UnityEngine.Mathf.Floor(f_fontSize * scaleY);
}

public virtual float GetFontSize()
{
	return f_fontSize;
}

public virtual void SetFontStyle(FontStyle style)
{
	f_fontStyle = style;
	f_fontObject.style = f_fontStyle;
}

public virtual FontStyle GetFontStyle()
{
	return f_fontStyle;
}

public virtual void SetAlignment(Alignment alignment)
{
	f_alignment = alignment;
	f_fontObject.aligment = f_alignment;
}

public virtual Alignment GetAlignment()
{
	return f_alignment;
}

/// <summary>
/// Stores the area and re-applies the current center point.
/// </summary>
public virtual void SetTextArea(float width, float height)
{
	f_textAreaSize.Set(width, height);
	SetCenterPoint(f_centerPoint);
}

public virtual void SetCenterPoint(CenterPoint centerPoint)
{
	f_centerPoint = centerPoint;
	f_fontObject.centerPoint = centerPoint;
}

public virtual CenterPoint GetCenterPoint()
{
	return f_centerPoint;
}

public virtual void SetLineSpace(float lineSpace)
{
	f_lineSpace = lineSpace;
	f_fontObject.lineSpace = lineSpace;
}

public virtual float GetLineSpace()
{
	return f_lineSpace;
}

/// <summary>
/// Wraps one TextMesh and the Renderer on the same object; getters return defaults and setters do
/// nothing until BindObject finds a TextMesh.
/// </summary>
public class FontObject
{
	protected TextMesh f_textMesh = null;
	protected Renderer f_renderer = null;

public FontObject()
{
}

/// <summary>
/// The Renderer is looked up only when a TextMesh exists, so a prefab without one leaves both null.
/// </summary>
public virtual void BindObject(GameObject gameObject)
{
	f_textMesh = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
	if (f_textMesh != null)
	{
		f_renderer = f_textMesh.GetComponent(typeof(Renderer)) as Renderer;
	}
}

public virtual string text
{
	get
	{
		if (f_textMesh != null)
		{
			return f_textMesh.text;
		}

		return null;
	}
	set
	{
		if (f_textMesh != null)
		{
			f_textMesh.text = value;
		}
	}
}

/// <summary>
/// Needs both mesh and renderer and reads white without them; Renderer.material gives this renderer
/// its own material instance.
/// </summary>
public virtual Color color
{
	get
	{
		if (f_textMesh != null && f_renderer != null)
		{
			return f_renderer.material.color;
		}

		return Color.white;
	}
	set
	{
		if (f_textMesh != null && f_renderer != null)
		{
			f_renderer.material.color = value;
		}
	}
}

/// <summary>
/// The four styles map one to one with Unity's FontStyle; anything else reads Normal.
/// </summary>
public virtual FontStyle style
{
	get
	{
		if (f_textMesh != null)
		{
			switch (f_textMesh.fontStyle)
			{
				case UnityEngine.FontStyle.Normal:		return FontStyle.Normal;
				case UnityEngine.FontStyle.Bold:		return FontStyle.Bold;
				case UnityEngine.FontStyle.Italic:		return FontStyle.Italic;
				case UnityEngine.FontStyle.BoldAndItalic:	return FontStyle.BoldAndItalic;
			}
		}
		return FontStyle.Normal;
	}
	set
	{
		if (f_textMesh != null)
		{
			switch (value)
			{
				case FontStyle.Normal:			f_textMesh.fontStyle = UnityEngine.FontStyle.Normal; break;
				case FontStyle.Bold:			f_textMesh.fontStyle = UnityEngine.FontStyle.Bold; break;
				case FontStyle.Italic:			f_textMesh.fontStyle = UnityEngine.FontStyle.Italic; break;
				case FontStyle.BoldAndItalic:	f_textMesh.fontStyle = UnityEngine.FontStyle.BoldAndItalic; break;
			}
		}
	}
}

public virtual int size
{
	get
	{
		if (f_textMesh != null)
		{
			return f_textMesh.fontSize;
		}

		return 0;
	}
	set
	{
		if (f_textMesh != null)
		{
			f_textMesh.fontSize	= value;
		}
	}
}

public virtual float lineSpace
{
	get
	{
		if (f_textMesh != null)
		{
			return f_textMesh.lineSpacing;
		}

		return 0.0f;
	}
	set
	{
		if (f_textMesh != null)
		{
			f_textMesh.lineSpacing = value;
		}
	}
}

/// <summary>
/// The three alignments map directly to TextAlignment; anything else reads Left.
/// </summary>
public virtual Alignment aligment
{
	get
	{
		if (f_textMesh != null)
		{
			switch (f_textMesh.alignment)
			{
				case TextAlignment.Left:	return Alignment.Left;
				case TextAlignment.Center:  return Alignment.Center;
				case TextAlignment.Right:	return Alignment.Right;
			}
		}
		return Alignment.Left;
	}
	set
	{
		if (f_textMesh != null)
		{
			switch (value)
			{
				case Alignment.Left:	f_textMesh.alignment = TextAlignment.Left; break;
				case Alignment.Center:  f_textMesh.alignment = TextAlignment.Center; break;
				case Alignment.Right:	f_textMesh.alignment = TextAlignment.Right; break;
			}
		}
	}
}

/// <summary>
/// Each of the nine center points maps to the TextAnchor at the same corner or edge, e.g. Top to
/// UpperCenter; unbound reads LeftTop.
/// </summary>
public virtual CenterPoint centerPoint
{
	get
	{
		if (f_textMesh != null)
		{
			switch (f_textMesh.anchor)
			{
				case TextAnchor.UpperLeft:		return CenterPoint.LeftTop;
				case TextAnchor.UpperCenter:	return CenterPoint.Top;
				case TextAnchor.UpperRight:		return CenterPoint.RightTop;
				case TextAnchor.MiddleLeft:		return CenterPoint.Left;
				case TextAnchor.MiddleCenter:	return CenterPoint.Center;
				case TextAnchor.MiddleRight:	return CenterPoint.Right;
				case TextAnchor.LowerLeft:		return CenterPoint.LeftBottom;
				case TextAnchor.LowerCenter:	return CenterPoint.Bottom;
				case TextAnchor.LowerRight:		return CenterPoint.RightBottom;
			}
		}
		return CenterPoint.LeftTop;
	}
	set
	{
		if (f_textMesh != null)
		{
			switch (value)
			{
				case CenterPoint.LeftTop:		f_textMesh.anchor = TextAnchor.UpperLeft; break;
				case CenterPoint.Top:			f_textMesh.anchor = TextAnchor.UpperCenter; break;
				case CenterPoint.RightTop:		f_textMesh.anchor = TextAnchor.UpperRight; break;
				case CenterPoint.Left:			f_textMesh.anchor = TextAnchor.MiddleLeft; break;
				case CenterPoint.Center:		f_textMesh.anchor = TextAnchor.MiddleCenter; break;
				case CenterPoint.Right:			f_textMesh.anchor = TextAnchor.MiddleRight; break;
				case CenterPoint.LeftBottom:	f_textMesh.anchor = TextAnchor.LowerLeft; break;
				case CenterPoint.Bottom:		f_textMesh.anchor = TextAnchor.LowerCenter; break;
				case CenterPoint.RightBottom:	f_textMesh.anchor = TextAnchor.LowerRight; break;
			}
		}
	}
}

/// <summary>
/// Toggles the renderer only; reads false while unbound.
/// </summary>
public virtual bool visible
{
	get
	{
		if (f_textMesh != null && f_renderer != null)
		{
			return f_renderer.enabled;
		}
		return false;
	}
	set
	{
		if (f_textMesh != null && f_renderer != null)
		{
			f_renderer.enabled = value;
		}
	}
}
}
}
}
