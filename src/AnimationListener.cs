/*
 * Records animation callbacks as state that other code polls: a playing flag that is true between
 * start and finish, and the last integer a receiver event passed in. OnTriggerToTarget turns one
 * string into Animator triggers on named descendants of this object.
 */
using System;
using UnityEngine;

namespace Evlelia
{
	[AddComponentMenu("Custom/Evlelia/AnimationListener")]
	public class AnimationListener : Object
	{
		bool f_playing = false;
		/// <summary>
		/// -1 means nothing received since the last reset, so a real parameter of -1 looks the same
		/// as none.
		/// </summary>
		int f_receiveParam = -1;

		public AnimationListener()
		{
		}

		public void OnAnimationStart()
		{
			f_playing = true;
		}

		public void OnAnimationFinish()
		{
			f_playing = false;
		}

		public void OnAnimationReceiver(int param)
		{
			f_receiveParam = param;
		}

		public bool IsPlaying()
		{
			return f_playing;
		}

		public int GetReceiveParam()
		{
			return f_receiveParam;
		}

		public void InitReceiveParam()
		{
			f_receiveParam = -1;
		}

		public void OnTriggerToTarget(string target)
		{
			// Entries are "name:state" pairs separated by commas; for example "Door:Open,Lamp:On"
			// sets trigger Open on descendant Door and trigger On on Lamp.
			string[] targets = target.Split(',');

			foreach (string t in targets) {
				int number = t.IndexOf(":");
				// Requiring an index above 0 skips entries with no colon and entries whose name
				// part is empty.
				if (number > 0) {
					string name = t.Substring(0, number);
					string state = t.Substring(number + 1);
					GameObject child = FindChildObject(name, gameObject);
					if (child != null) {
						Animator animator = child.GetComponent<Animator>();
						if (animator != null) {
							animator.SetTrigger(state);
						}
					}
				}
			}
		}

		/// <summary>
		/// The first object of that name under parent, at any depth; null when there is none.
		/// </summary>
		private static GameObject FindChildObject(string name, GameObject parent)
		{
			// Passing true includes inactive objects, and the parent itself is in the result, so
			// it is excluded by the check below.
			foreach (Transform child in parent.GetComponentsInChildren<Transform>(true)) {
				if (child.gameObject != parent && child.name == name) {
					return child.gameObject;
				}
			}
			return null;
		}
	}
}
