/*
 * Channel type that Stream creates; it differs from SoundObject only in its name.
 */
using UnityEngine;

namespace Evlelia
{
	public class StreamSound : SoundObject
	{
		public override void OnAwake ()
		{
			SetName ("StreamSound");
		}
	}
}
