using UnityEngine;

namespace Evlelia
{

/// <summary>
/// A menu sprite drawn with a round hole cut out of it (the dark around a lit stage): the hole's
/// centre, radius and soft edge are kept here and given to the material of the drawn object.
/// </summary>
public class PinHoleMenuSprite : MenuSprite
{
	public const int TWEEN_TYPE_PINHOLE_SIZE = 1000;
	
	protected const string SHADER_PROPERTY_PINHOLE_POSITION		= "_PinHolePosition";
	protected const string SHADER_PROPERTY_PINHOLE_SIZE			= "_PinHoleSize";
	protected const string SHADER_PROPERTY_PINHOLE_BLUR_THICK	= "_PinHoleBlurThick";
	
	protected Vector2	f_pinHolePosition	= Vector2.zero;
	protected float		f_pinHoleSize		= 0.0f;
	protected float		f_pinHoleBlurThick	= 0.0f;
	
	protected override System.Type GetTweenListenerType()
	{
		return typeof(PinHoleTweenListener);
	}
	
	public virtual void SetPinHolePosition(float x, float y)
	{
		f_pinHolePosition.Set(x, y);
		UpdateShader();
	}
	public Vector2 GetPinHolePosition()
	{
		return f_pinHolePosition;
	}
	
	public virtual void SetPinHoleSize(float size)
	{
		f_pinHoleSize = size;
		UpdateShader();
	}
	public float GetPinHoleSize()
	{
		return f_pinHoleSize;
	}
	
	public virtual void SetPinHoleBlurThick(float blurThick)
	{
		f_pinHoleBlurThick = blurThick;
		UpdateShader();
	}
	public float GetPinHoleBlurThick()
	{
		return f_pinHoleBlurThick;
	}
	
	/// <summary>
	/// Moves the hole's size over frames; the size is stepped through the part's listener.
	/// </summary>
	public virtual void MovePinHoleSize(float size, int time, Mathf.InterpolationMode mode = Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType loopType = Mathf.InterpolationLoopType.None, int delay = 0)
	{
		PartsInfo info = GetRootPartsInfo();
		info.tweenListener.CancelTween(TWEEN_TYPE_PINHOLE_SIZE);
		if (time <= 0 && delay <= 0)
		{
			SetPinHoleSize(size);
			return;
		}
		Tween.TweenInfo tweenInfo = new Tween.TweenInfo();
		tweenInfo.SetParamOfValueTo(size, f_pinHoleSize, time, mode, loopType, delay,
			"OnTweenEventStart", TWEEN_TYPE_PINHOLE_SIZE, "OnTweenPinHoleSizeEventUpdate", info.gameObject,
			"OnTweenEventComplete", TWEEN_TYPE_PINHOLE_SIZE);
		info.tweenListener.StartTween(TWEEN_TYPE_PINHOLE_SIZE);
		Tween.PlayValueTo(info.gameObject, tweenInfo);
	}
	public bool IsPinHoleSizeMoving()
	{
		return IsMoving(TWEEN_TYPE_PINHOLE_SIZE, null, null);
	}
	
	public virtual void OnTweenPinHoleSizeEventUpdate(float value, PartsInfo partsInfo)
	{
		SetPinHoleSize(value);
	}
	
	/// <summary>
	/// Gives the hole to every material of the drawn object whose shader takes it.
	/// </summary>
	public virtual void UpdateShader()
	{
		if (renderObject == null)
		{
			return;
		}
		foreach (UnityEngine.Renderer renderer in renderObject.GetComponentsInChildren<UnityEngine.Renderer>())
		{
			Material material = renderer.material;
			if (material == null)
			{
				continue;
			}
			if (material.HasProperty(SHADER_PROPERTY_PINHOLE_POSITION))
			{
				material.SetVector(SHADER_PROPERTY_PINHOLE_POSITION, new Vector4(f_pinHolePosition.x, f_pinHolePosition.y, 0.0f, 0.0f));
			}
			if (material.HasProperty(SHADER_PROPERTY_PINHOLE_SIZE))
			{
				material.SetFloat(SHADER_PROPERTY_PINHOLE_SIZE, f_pinHoleSize);
			}
			if (material.HasProperty(SHADER_PROPERTY_PINHOLE_BLUR_THICK))
			{
				material.SetFloat(SHADER_PROPERTY_PINHOLE_BLUR_THICK, f_pinHoleBlurThick);
			}
		}
	}
}

}
