/*
 * Wraps a Unity AudioClip as a resource; the clip is set once and returned unchanged.
 */
using UnityEngine;

namespace Evlelia
{

/// <summary>
/// A loaded sound.
/// </summary>
public class RsSound : RsResource
{
	private AudioClip	f_audioClip;
	
	public RsSound(AudioClip audioClip)
	{
		f_audioClip = audioClip;
	}
	
	public AudioClip GetAudioClip()
	{
		return f_audioClip;
	}
}

}
