/*
 * Channel type that Effect and Voice create; it differs from SoundObject only in its name.
 */
using UnityEngine;

namespace Evlelia
{
	public class WaveSound : SoundObject
	{
		public override void OnAwake ()
		{
			SetName ("WaveSound");
		}
	}
}
