// Stand-in for the Unity engine: audio clips and sources (silent; play state and position follow frame time).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		int m_samples;
		int m_frequency = 44100;

		AudioClip() { }

		public float length { get { return m_frequency > 0 ? (float)m_samples / m_frequency : 0f; } }
		public int samples { get { return m_samples; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) { return Create(name, lengthSamples, channels, frequency, stream); }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, m_samples = lengthSamples, m_frequency = frequency };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_playing;
		float m_time;
		float m_volume = 1f;
		List<float> m_oneShots = new List<float>();

		public AudioClip clip { get; set; }
		public float volume { get { return m_volume; } set { m_volume = Mathf.Clamp01(value); } }
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public int priority { get; set; } = 128;
		public float panLevel { get; set; } = 1f;
		public float pan { get; set; }
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;

		public float time
		{
			get { return m_time; }
			set { m_time = clip != null ? Mathf.Clamp(value, 0f, clip.length) : 0f; }
		}

		/// <summary>True while the clip (or a one-shot) has time left; a silent clip ends on the next frame unless it loops.</summary>
		public bool isPlaying { get { return m_live && (m_playing || m_oneShots.Count > 0); } }

		internal override void OnCloned()
		{
			base.OnCloned();
			m_playing = false;
			m_oneShots = new List<float>();
		}

		/// <summary>Plays from the current time (kept by Pause, reset by Stop and at the end).</summary>
		public void Play()
		{
			if (!m_live)
			{
				Debug.LogWarning("Can not play a disabled audio source");
				return;
			}
			if (clip == null) return;
			m_playing = true;
		}

		public void Stop()
		{
			m_playing = false;
			m_time = 0f;
			m_oneShots.Clear();
		}

		public void Pause() { m_playing = false; }

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

		/// <summary>
		/// The volumeScale argument is ignored here; in Unity it scales the volume of that
		/// one-shot.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (!m_live || clip == null) return;
			m_oneShots.Add(clip.length);
		}

		internal void Advance(float seconds)
		{
			if (!m_live) return;
			// Negative pitch still moves time forward here, whereas Unity plays the clip
			// backwards.
			float step = seconds * System.Math.Abs(pitch);
			if (m_playing)
			{
				float length = clip != null ? clip.length : 0f;
				m_time += step;
				if (m_time >= length)
				{
					if (!loop) { m_playing = false; m_time = 0f; }
					else m_time = length > 0f ? m_time % length : 0f;
				}
			}
			for (int i = m_oneShots.Count - 1; i >= 0; i--)
			{
				m_oneShots[i] -= step;
				if (m_oneShots[i] <= 0f) m_oneShots.RemoveAt(i);
			}
		}

		/// <summary>
		/// Enabling never starts playback here; Unity's source starts its clip on awake when
		/// playOnAwake, which is on by default, is set.
		/// </summary>
		internal override void OnLiveChanged(bool live)
		{
			if (!live) Stop();
		}
	}
}
