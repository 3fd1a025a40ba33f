using System.Collections.Generic;
using UnityEngine;

namespace Evlelia
{

/// <summary>
/// A screen or window made from a menu prefab: its parts are NGUI labels, buttons and sliders
/// named in the prefab. A part named as text gets a label, a part named as a button gets a
/// collider, a UIButton and the listeners that record its presses; so a blank placeholder prefab
/// grows the parts its screen names.
/// </summary>
public class MenuSprite : Sprite
{
	/// <summary>
	/// What a button went through since the last frame; Decided means clicked.
	/// </summary>
	public enum ButtonStatus
	{
		Normal,
		Touched,
		Downed,
		Repeated,
		Decided,
		DoubleClicked,
		Canceled,
		Invalided,
	}
	
	public enum AlignmentType
	{
		Left,
		Center,
		Right,
	}
	
	public enum TextFilterMode
	{
		Point,
		Bilinear,
		Trilinear,
	}
	
	/// <summary>
	/// The overlapping cameras of Main, by the layer each one draws.
	/// </summary>
	public enum Renderer
	{
		Base		= 10,
		HR			= 11,
		Overlap		= 12,
		Transition	= 13,
		Overlap2	= 14,
		Overlap3	= 15,
	}
	
	protected string			f_prefabName		= string.Empty;
	protected bool				f_buttonEnabled		= true;
	protected TextFilterMode	f_textFilterMode	= TextFilterMode.Bilinear;
	protected AlignmentType		f_textAlignment		= AlignmentType.Left;
	protected int				f_depth				= 0;
	protected string			f_animationName		= string.Empty;
	
	public override void OnLateUpdate()
	{
		base.OnLateUpdate();
		// Button events arrive between frames, so what they record is read through the updates
		// of the next frame and cleared here, after them.
		foreach (PartsInfo info in f_partsInfos)
		{
			if (info.gameObject != null)
			{
				UIButtonListener listener = info.gameObject.GetComponent<UIButtonListener>();
				if (listener != null)
				{
					listener.UpdateListener();
				}
			}
		}
	}
	
	/// <summary>
	/// Puts the prefab's placeholder in place of what was shown; the buttons that the prefab
	/// holds are set up at once.
	/// </summary>
	public virtual void SetData(string prefabName)
	{
		f_prefabName = prefabName;
		SetRenderObject(LoadPrefab(prefabName));
		foreach (UIButton button in renderObject.GetComponentsInChildren<UIButton>(true))
		{
			GetButtonParts(button.gameObject.name, null);
		}
		SetTextFilterMode(f_textFilterMode);
	}
	
	public string GetPrefabName()
	{
		return f_prefabName;
	}
	
	public void SetRenderTarget(Renderer renderer, bool children = false)
	{
		SetRenderTarget((int)renderer, children);
	}
	
	// ---- text ----
	
	protected UILabel GetLabel(PartsInfo info)
	{
		GameObject target = (info == f_rootPartsInfo) ? GetRenderObject() : info.gameObject;
		UILabel label = target.GetComponent<UILabel>();
		if (label == null)
		{
			label = target.AddComponent<UILabel>();
			label.alignment = ToAlignment(f_textAlignment);
			label.color = (info == f_rootPartsInfo) ? colorValue : info.color * colorValue;
		}
		return label;
	}
	
	public virtual void SetText(string text, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info != null)
		{
			GetLabel(info).text = text ?? string.Empty;
		}
	}
	public virtual string GetText(string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName, false);
		UILabel label = (info != null) ? info.gameObject.GetComponent<UILabel>() : null;
		return (label != null) ? label.text : string.Empty;
	}
	
	public virtual void SetTextFilterMode(TextFilterMode mode)
	{
		f_textFilterMode = mode;
	}
	public TextFilterMode GetTextFilterMode()
	{
		return f_textFilterMode;
	}
	
	/// <summary>
	/// With no part name, the alignment goes to every label and to labels made later.
	/// </summary>
	public virtual void SetTextAlignment(AlignmentType alignment, string partsName = null, string parentName = null)
	{
		if (string.IsNullOrEmpty(partsName))
		{
			f_textAlignment = alignment;
			if (renderObject != null)
			{
				foreach (UILabel label in renderObject.GetComponentsInChildren<UILabel>(true))
				{
					label.alignment = ToAlignment(alignment);
				}
			}
			return;
		}
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info != null)
		{
			GetLabel(info).alignment = ToAlignment(alignment);
		}
	}
	
	private static NGUIText.Alignment ToAlignment(AlignmentType alignment)
	{
		switch (alignment)
		{
			case AlignmentType.Center:	return NGUIText.Alignment.Center;
			case AlignmentType.Right:	return NGUIText.Alignment.Right;
			default:					return NGUIText.Alignment.Left;
		}
	}
	
	/// <summary>
	/// The number is drawn in digit images in the game; here it is kept as the part's text.
	/// zeroFilled pads to the two digits of a clock.
	/// </summary>
	public virtual void SetNumberValue(int value, AlignmentType alignment, bool zeroFilled, string partsName = null, string parentName = null)
	{
		SetText(zeroFilled ? value.ToString("D2") : value.ToString(), partsName, parentName);
		SetTextAlignment(alignment, partsName, parentName);
	}
	public virtual void SetNumberVolume(int value, string partsName = null, string parentName = null)
	{
		SetText(value.ToString(), partsName, parentName);
	}
	
	// ---- images ----
	
	/// <summary>
	/// Shows the named image of the part's sprite collection on the part.
	/// </summary>
	public virtual void SetSprite(string spriteName, string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName);
		if (info == null)
		{
			return;
		}
		GameObject target = (info == f_rootPartsInfo) ? GetRenderObject() : info.gameObject;
		tk2dBaseSprite sprite = target.GetComponent<tk2dBaseSprite>();
		if (sprite == null)
		{
			sprite = target.AddComponent<tk2dSprite>();
			sprite.color = (info == f_rootPartsInfo) ? colorValue : info.color * colorValue;
		}
		sprite.SetSprite(spriteName);
	}
	public virtual string GetSpriteName(string partsName = null, string parentName = null)
	{
		PartsInfo info = GetPartsInfo(partsName, parentName, false);
		tk2dBaseSprite sprite = (info != null) ? info.gameObject.GetComponent<tk2dBaseSprite>() : null;
		return (sprite != null) ? sprite.CurrentSprite.name : string.Empty;
	}
	
	// ---- depth ----
	
	public virtual void SetDepth(int depth, bool children = false)
	{
		f_depth = depth;
	}
	public int GetDepth()
	{
		return f_depth;
	}
	
	// ---- animation ----
	
	/// <summary>
	/// Starts the named state of the prefab's animator. The placeholders have no animator, so
	/// nothing is left playing.
	/// </summary>
	public virtual void PlayAnimation(string animationName, bool restart = false, string partsName = null, string parentName = null)
	{
		f_animationName = animationName;
		PartsInfo info = GetPartsInfo(partsName, parentName);
		GameObject target = (info == null || info == f_rootPartsInfo) ? GetRenderObject() : info.gameObject;
		Animator animator = target.GetComponent<Animator>();
		if (animator != null)
		{
			animator.Play(animationName);
		}
	}
	public string GetAnimationName()
	{
		return f_animationName;
	}
	
	/// <summary>
	/// True while an animation of the prefab reports that it is playing.
	/// </summary>
	public virtual bool IsAnimating()
	{
		if (renderObject != null)
		{
			foreach (AnimationListener listener in renderObject.GetComponentsInChildren<AnimationListener>())
			{
				if (listener.IsPlaying())
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// The same for one layer of the animator; the placeholders have a single one.
	/// </summary>
	public virtual bool IsAnimating(int layer)
	{
		return IsAnimating();
	}
	public bool IsAnimationPlaying()
	{
		return IsAnimating();
	}
	
	// ---- buttons ----
	
	/// <summary>
	/// The part as a button: made a button when first used as one, enabled as the sprite's
	/// buttons are.
	/// </summary>
	protected PartsInfo GetButtonParts(string partsName, string parentName)
	{
		PartsInfo info = string.IsNullOrEmpty(partsName) ? GetRenderPartsInfo() : GetPartsInfo(partsName, parentName);
		if (info == null || info == f_rootPartsInfo)
		{
			return null;
		}
		GameObject target = info.gameObject;
		if (target.GetComponent<UIButtonListener>() == null)
		{
			if (target.GetComponent<Collider>() == null)
			{
				target.AddComponent<BoxCollider>();
			}
			UIButton button = target.GetComponent<UIButton>();
			if (button == null)
			{
				button = target.AddComponent<UIButton>();
			}
			UIButtonListener listener = target.AddComponent<UIButtonListener>();
			UIButtonKeyCodeListener keyCodeListener = target.GetComponent<UIButtonKeyCodeListener>();
			if (keyCodeListener == null)
			{
				keyCodeListener = target.AddComponent<UIButtonKeyCodeListener>();
			}
			keyCodeListener.uiButton = button;
			keyCodeListener.uiButtonListener = listener;
			Animator animator = target.GetComponent<Animator>();
			if (animator != null)
			{
				listener.SetAnimator(animator);
			}
			ButtonAnimationController animationController = target.GetComponent<ButtonAnimationController>();
			if (animationController != null)
			{
				listener.SetButtonAnimationController(animationController);
			}
			SetButtonEnabled(info, f_buttonEnabled);
		}
		return info;
	}
	
	/// <summary>
	/// The prefab's own object as a part, for a prefab that is a button as a whole.
	/// </summary>
	protected PartsInfo GetRenderPartsInfo()
	{
		GameObject target = GetRenderObject();
		foreach (PartsInfo info in f_partsInfos)
		{
			if (info.gameObject == target)
			{
				return info;
			}
		}
		PartsInfo partsInfo		= new PartsInfo();
		partsInfo.name			= target.name;
		partsInfo.gameObject	= target;
		partsInfo.tweenListener	= AddTweenListener(target, partsInfo);
		f_partsInfos.Add(partsInfo);
		return partsInfo;
	}
	
	protected List<PartsInfo> GetButtonPartsList()
	{
		List<PartsInfo> list = new List<PartsInfo>();
		foreach (PartsInfo info in f_partsInfos)
		{
			if (info.gameObject != null && info.gameObject.GetComponent<UIButtonListener>() != null)
			{
				list.Add(info);
			}
		}
		return list;
	}
	
	protected void SetButtonEnabled(PartsInfo info, bool enabled)
	{
		UIButtonListener listener = info.gameObject.GetComponent<UIButtonListener>();
		UIButton button = info.gameObject.GetComponent<UIButton>();
		if (listener != null)
		{
			if (enabled)
			{
				listener.Enable();
			}
			else
			{
				listener.Disable();
			}
		}
		if (button != null)
		{
			button.isEnabled = enabled;
		}
	}
	
	/// <summary>
	/// With no name, the prefab as a whole is the button. A disabled button takes no press, so it
	/// reports Normal, as an idle menu's buttons do.
	/// </summary>
	public virtual ButtonStatus GetButtonStatus(string buttonName = null, string parentName = null)
	{
		PartsInfo info = GetButtonParts(buttonName, parentName);
		UIButtonListener listener = (info != null) ? info.gameObject.GetComponent<UIButtonListener>() : null;
		if (listener == null)
		{
			return ButtonStatus.Normal;
		}
		if (listener.IsDoubleClicked())
		{
			return ButtonStatus.DoubleClicked;
		}
		if (listener.IsClicked())
		{
			return ButtonStatus.Decided;
		}
		if (listener.IsCanceled())
		{
			return ButtonStatus.Canceled;
		}
		if (listener.IsRepeated())
		{
			return ButtonStatus.Repeated;
		}
		if (listener.IsDowned())
		{
			return ButtonStatus.Downed;
		}
		if (listener.IsPressed())
		{
			return ButtonStatus.Touched;
		}
		return ButtonStatus.Normal;
	}
	
	/// <summary>
	/// Makes the button report the status as if it had been pressed that way.
	/// </summary>
	public virtual void SetButtonStatus(ButtonStatus status, string buttonName, string parentName = null)
	{
		PartsInfo info = GetButtonParts(buttonName, parentName);
		if (info != null)
		{
			info.gameObject.GetComponent<UIButtonListener>().SetStatus(status);
		}
	}
	
	/// <summary>
	/// True while any button of the sprite is held.
	/// </summary>
	public virtual bool IsButtonTouched()
	{
		foreach (PartsInfo info in GetButtonPartsList())
		{
			if (info.gameObject.GetComponent<UIButtonListener>().IsPressed())
			{
				return true;
			}
		}
		return false;
	}
	public virtual bool IsButtonTouched(string buttonName, string parentName = null)
	{
		PartsInfo info = GetButtonParts(buttonName, parentName);
		return info != null && info.gameObject.GetComponent<UIButtonListener>().IsPressed();
	}
	
	public virtual bool IsButtonEnabled(string buttonName, string parentName = null)
	{
		PartsInfo info = GetButtonParts(buttonName, parentName);
		return info != null && info.gameObject.GetComponent<UIButtonListener>().IsEnabled();
	}
	
	/// <summary>
	/// With no name, every button of the sprite, and the buttons made later, are enabled.
	/// </summary>
	public virtual void EnableButton(string buttonName = null, string parentName = null)
	{
		if (string.IsNullOrEmpty(buttonName))
		{
			f_buttonEnabled = true;
			foreach (PartsInfo info in GetButtonPartsList())
			{
				SetButtonEnabled(info, true);
			}
			return;
		}
		PartsInfo parts = GetButtonParts(buttonName, parentName);
		if (parts != null)
		{
			SetButtonEnabled(parts, true);
		}
	}
	public virtual void DisableButton(string buttonName = null, string parentName = null)
	{
		if (string.IsNullOrEmpty(buttonName))
		{
			f_buttonEnabled = false;
			foreach (PartsInfo info in GetButtonPartsList())
			{
				SetButtonEnabled(info, false);
			}
			return;
		}
		PartsInfo parts = GetButtonParts(buttonName, parentName);
		if (parts != null)
		{
			SetButtonEnabled(parts, false);
		}
	}
	public void EnableButtonAll()
	{
		EnableButton();
	}
	public void DisableButtonAll()
	{
		DisableButton();
	}
	
	/// <summary>
	/// The colour the button takes in the given status.
	/// </summary>
	public virtual void SetButtonColor(Color color, ButtonStatus status, string buttonName, string parentName = null)
	{
		PartsInfo info = GetButtonParts(buttonName, parentName);
		if (info == null)
		{
			return;
		}
		UIButton button = info.gameObject.GetComponent<UIButton>();
		switch (status)
		{
			case ButtonStatus.Touched:
			case ButtonStatus.Downed:
			case ButtonStatus.Repeated:
				button.pressed = color;
				break;
			case ButtonStatus.Invalided:
				button.disabledColor = color;
				break;
			default:
				button.defaultColor = color;
				break;
		}
		button.SetState(button.state, true);
	}
	
	/// <summary>
	/// The sound the button plays in the given status.
	/// </summary>
	public virtual void SetButtonSound(string soundName, ButtonStatus status, string buttonName, string parentName = null)
	{
		PartsInfo info = GetButtonParts(buttonName, parentName);
		if (info == null)
		{
			return;
		}
		UIButtonListener listener = info.gameObject.GetComponent<UIButtonListener>();
		switch (status)
		{
			case ButtonStatus.Decided:			listener.SetClickedSound(soundName);		break;
			case ButtonStatus.DoubleClicked:	listener.SetDoubleClickedSound(soundName);	break;
			case ButtonStatus.Repeated:			listener.SetRepeatedSound(soundName);		break;
			case ButtonStatus.Canceled:			listener.SetReleasedSound(soundName);		break;
			default:							listener.SetPressedSound(soundName);		break;
		}
	}
	
	// ---- sliders ----
	
	protected UISlider GetSlider(string sliderName, string parentName)
	{
		PartsInfo info = GetPartsInfo(sliderName, parentName);
		if (info == null || info == f_rootPartsInfo)
		{
			return null;
		}
		UISlider slider = info.gameObject.GetComponent<UISlider>();
		if (slider == null)
		{
			slider = info.gameObject.AddComponent<UISlider>();
			info.gameObject.AddComponent<UISliderListener>();
		}
		return slider;
	}
	
	public virtual void SetSliderValue(float value, string sliderName, string parentName = null)
	{
		UISlider slider = GetSlider(sliderName, parentName);
		if (slider != null)
		{
			slider.value = value;
		}
	}
	public virtual float GetSliderValue(string sliderName, string parentName = null)
	{
		UISlider slider = GetSlider(sliderName, parentName);
		return (slider != null) ? slider.value : 0.0f;
	}
	public virtual bool IsSliderChanged(string sliderName, string parentName = null)
	{
		UISlider slider = GetSlider(sliderName, parentName);
		UISliderListener listener = (slider != null) ? slider.GetComponent<UISliderListener>() : null;
		return listener != null && listener.IsVolumeChanged();
	}
}

}
