using System.Collections.Generic;
using UnityEngine;

namespace Evlelia
{

/// <summary>
/// Set on a button in its prefab: which animator state the button plays for each thing that
/// happens to it.
/// </summary>
public class ButtonAnimationController : MonoBehaviour
{
	public enum AnimationTrigger
	{
		Pressed,
		Released,
		Decided,
		DoubleClicked,
	}
	
	[System.Serializable]
	public class AnimationInfo
	{
		public AnimationTrigger	trigger;
		public string			clipName	= string.Empty;
	}
	
	public List<AnimationInfo> animationInfos = new List<AnimationInfo>();
}

}
