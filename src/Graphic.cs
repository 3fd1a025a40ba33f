using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evlelia
{

/// <summary>
/// Makes and removes the sprites and the UI cameras. A sprite sits under its parent object, or
/// under the "Graphic" object when it has none.
/// </summary>
public class Graphic
{
	/// <summary>
	/// Render targets are the layers that the cameras of Main draw.
	/// </summary>
	public enum RenderTarget
	{
		Field		= 8,
		A			= 10,
		Base		= 10,
		HR			= 11,
		Header		= 12,
		Transition	= 13,
		HR2			= 14,
		Debug		= 15,
	}
	
	private const string ROOT_NAME = "Graphic";
	
	private static Graphic f_instance = null;
	
	private GameObject		f_root		= null;
	private List<Sprite>	f_sprites	= new List<Sprite>();
	private List<Camera>	f_cameras	= new List<Camera>();
	
	public static Graphic GetInstance()
	{
		if (f_instance == null)
		{
			f_instance = new Graphic();
		}
		return f_instance;
	}
	
	private GameObject GetRoot()
	{
		if (f_root == null)
		{
			f_root = new GameObject(ROOT_NAME);
		}
		return f_root;
	}
	
	/// <summary>
	/// A new sprite of the type (Sprite or a class derived from it) on a GameObject of its own.
	/// </summary>
	public Sprite AddSprite(Type type, Object parent = null)
	{
		GameObject spriteObject = new GameObject(type.Name);
		spriteObject.transform.SetParent((parent != null) ? parent.transform : GetRoot().transform, false);
		Sprite sprite = spriteObject.AddComponent(type) as Sprite;
		f_sprites.RemoveAll(c => c == null);
		f_sprites.Add(sprite);
		return sprite;
	}
	
	public MenuSprite AddMenuSprite(Type type, Object parent = null)
	{
		return AddSprite(type, parent) as MenuSprite;
	}
	
	/// <summary>
	/// Destroys the sprite and its GameObject at the end of the frame.
	/// </summary>
	public void RemoveSprite(Sprite sprite)
	{
		if (sprite == null)
		{
			return;
		}
		f_sprites.Remove(sprite);
		UnityEngine.Object.Destroy(sprite.gameObject);
	}
	
	public void RemoveMenuSprite(MenuSprite sprite)
	{
		RemoveSprite(sprite);
	}
	
	public List<Sprite> GetSprites()
	{
		f_sprites.RemoveAll(c => c == null);
		return new List<Sprite>(f_sprites);
	}
	
	/// <summary>
	/// Sets up the camera for the UI, or a new one on its own GameObject when none is given: it
	/// gets NGUI's event camera, so that the buttons it draws can be pressed.
	/// </summary>
	public Camera AddUICamera(Camera camera = null, Object parent = null)
	{
		if (camera == null)
		{
			GameObject cameraObject = new GameObject("Camera");
			cameraObject.transform.SetParent((parent != null) ? parent.transform : GetRoot().transform, false);
			camera = cameraObject.AddComponent<Camera>();
		}
		else if (parent != null)
		{
			camera.transform.SetParent(parent.transform, false);
		}
		camera.GetCameraOfUnityEngine();
		if (camera.GetComponent<UICamera>() == null)
		{
			camera.gameObject.AddComponent<UICamera>();
		}
		f_cameras.RemoveAll(c => c == null);
		f_cameras.Add(camera);
		return camera;
	}
	
	public List<Camera> GetUICameras()
	{
		f_cameras.RemoveAll(c => c == null);
		return new List<Camera>(f_cameras);
	}
	
	/// <summary>
	/// What the screen shows, in scene order: the text of every shown label that has any and the
	/// name of every shown button.
	/// </summary>
	public static List<string> Dump()
	{
		List<string> lines = new List<string>();
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			Transform root = (Transform)o;
			if (root.parent == null)
			{
				Dump(root, lines);
			}
		}
		return lines;
	}
	
	private static void Dump(Transform target, List<string> lines)
	{
		GameObject targetObject = target.gameObject;
		if (!targetObject.activeInHierarchy)
		{
			return;
		}
		UILabel label = targetObject.GetComponent<UILabel>();
		if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
		{
			lines.Add(label.text);
		}
		TextMesh textMesh = targetObject.GetComponent<TextMesh>();
		if (textMesh != null && !string.IsNullOrEmpty(textMesh.text))
		{
			UnityEngine.Renderer renderer = targetObject.GetComponent<UnityEngine.Renderer>();
			if (renderer == null || renderer.enabled)
			{
				lines.Add(textMesh.text);
			}
		}
		if (targetObject.GetComponent<UIButton>() != null)
		{
			lines.Add(targetObject.name);
		}
		for (int i = 0; i < target.childCount; i++)
		{
			Dump(target.GetChild(i), lines);
		}
	}
}

}
