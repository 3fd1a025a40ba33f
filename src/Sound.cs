/*
 * Central audio manager: one Sound instance, created in a static field, owns three groups. Stream
 * has two StreamSound channels, and Effect and Voice have ten WaveSound channels each. Each group
 * checks the channel index, then forwards play, stop, pause, volume, pitch and priority calls to
 * that channel. Callers pass a resource name or an index into the table set with SetSoundName;
 * names are resolved through resource and the clip goes to the channel. Sound itself manages only
 * system volume: it zeroes all three groups while device music plays, or for a countdown after a
 * suspend, and restores the volumes it saved beforehand.
 */
using UnityEngine;
using System;
using LitJson;

namespace Evlelia
{
	public class Sound : Object
	{
		/// <summary>
		/// The instance is made when the class is first used, by creating a GameObject and adding
		/// this component to it; GetInstance returns that object.
		/// </summary>
		private static Sound f_instance 
			= new GameObject ("Sound").AddComponent (typeof(Sound)) as Sound;
		
		public static Sound GetInstance ()
		{
			return f_instance;
		}

		private Sound ()
		{
		}
		
		//ストリーマ
		public Stream stream;
		//サウンドエフェクト
		public Effect effect;
		//ボイス
		public Voice voice;

		/// <summary>
		/// Length of the mute after a suspend, counted in OnLateUpdate calls: OnSuspend sets the
		/// countdown to this value and each OnLateUpdate takes one off.
		/// </summary>
		private const int FORCE_MUTE_TIME = 30;

		/// <summary>
		/// Builds one child GameObject per group and parents it to this object; each group's
		/// OnAwake then creates its own channel objects.
		/// </summary>
		public override void OnAwake ()
		{
			SetName ("Sound");
			
			GameObject streamObject = new GameObject ();
			stream = streamObject.AddComponent (typeof(Stream)) as Stream;
			stream.SetParent (this);
			
			GameObject effectObject = new GameObject ();
			effect = effectObject.AddComponent (typeof(Effect)) as Effect;
			effect.SetParent (this);
			
			GameObject voiceObject = new GameObject ();
			voice = voiceObject.AddComponent (typeof(Voice)) as Voice;
			voice.SetParent (this);
		}

		/// <summary>
		/// f_musicPlaying holds the device music state seen on the last OnUpdate, which is how
		/// start and stop are detected as edges; f_forceMuteTime is the countdown set by OnSuspend.
		/// </summary>
		private bool f_musicPlaying;
		private int f_forceMuteTime;

		/// <summary>
		/// Edge-triggered on the device's music state: volumes are zeroed once when it starts, and
		/// restored once when it stops. The saved values share storage with OnSuspend, so they are
		/// saved only when no mute after a suspend is running.
		/// </summary>
		public override void OnUpdate ()
		{
			if (UtilityPlugin.IsMusicPlaying () && !f_musicPlaying) {
				f_musicPlaying = true;
				// Example: after a suspend the countdown is 30 and the volumes saved earlier are
				// still held, so music starting now skips the save; the countdown then ends
				// without restoring, and the music stopping restores those earlier values.
				if (f_forceMuteTime <= 0) {
					f_tempStreamVolume = stream.GetSystemVolume ();
					f_tempEffectVolume = effect.GetSystemVolume ();
					f_tempVoiceVolume = voice.GetSystemVolume ();
				}
				stream.SetSystemVolume (0.0f);
				effect.SetSystemVolume (0.0f);
				voice.SetSystemVolume (0.0f);
			}
			if (!UtilityPlugin.IsMusicPlaying () && f_musicPlaying) {
				f_musicPlaying = false;
				stream.SetSystemVolume (f_tempStreamVolume);
				effect.SetSystemVolume (f_tempEffectVolume);
				voice.SetSystemVolume (f_tempVoiceVolume);
			}
		}

		/// <summary>
		/// Restores the saved system volumes exactly once, on the frame the countdown reaches zero,
		/// unless device music plays, whose stop restores them; while it is above zero every group
		/// stays at zero.
		/// </summary>
		public override void OnLateUpdate ()
		{
			if (f_forceMuteTime > 0) {
				// The decrement comes first, so a countdown of 30 reaches zero on the thirtieth
				// call, which restores volumes; from then on the outer check skips this block.
				if (--f_forceMuteTime <= 0 && !f_musicPlaying) {
					stream.SetSystemVolume (f_tempStreamVolume);
					effect.SetSystemVolume (f_tempEffectVolume);
					voice.SetSystemVolume (f_tempVoiceVolume);
				}
			}
		}

		/// <summary>
		/// Zeroes all three groups and sets the countdown to the full length again, so a second
		/// suspend inside the window lengthens the mute; OnLateUpdate restores the volumes when the
		/// countdown runs out.
		/// </summary>
		public override void OnSuspend ()
		{
			// Only save the volumes when no mute is already running; a second suspend inside the
			// window, or one while device music plays, would otherwise save zeros and restore
			// silence.
			if (f_forceMuteTime <= 0 && !f_musicPlaying) {
				f_tempStreamVolume = stream.GetSystemVolume ();
				f_tempEffectVolume = effect.GetSystemVolume ();
				f_tempVoiceVolume = voice.GetSystemVolume ();
			}

			stream.SetSystemVolume (0.0f);
			effect.SetSystemVolume (0.0f);
			voice.SetSystemVolume (0.0f);

			f_forceMuteTime = FORCE_MUTE_TIME;
		}

		/// <summary>
		/// Volumes saved before a mute; they start at 1.0, so a restore that happens before any
		/// save sets full volume.
		/// </summary>
		private float f_tempStreamVolume = 1.0f;
		private float f_tempEffectVolume = 1.0f;
		private float f_tempVoiceVolume = 1.0f;
		
		private UnityEngine.Camera f_targetCamera;
		/// <summary>
		/// Table for the Play overloads that take an index; while it is null those overloads return
		/// Error and play nothing.
		/// </summary>
		private string[] f_soundNames;

		public void SetTargetCamera (UnityEngine.Camera targetCamera)
		{
			f_targetCamera = targetCamera;
		}

		public UnityEngine.Camera GetTargetCamera ()
		{
			return f_targetCamera;
		}

		/// <summary>
		/// Stores the array reference itself, so later changes to the caller's array show up in
		/// lookups.
		/// </summary>
		public void SetSoundName (string[] soundNames)
		{
			f_soundNames = soundNames;
		}

		/// <summary>
		/// Group of two StreamSound channels, A and B, that share a master and a system volume.
		/// </summary>
		public class Stream : Object
		{
			/// <summary>
			/// Error (-1) passed as a channel means "pick a free one", and returned it means no
			/// channel was used; Num is the channel count and the bound that every index check
			/// uses.
			/// </summary>
			public enum Channel
			{
				Error = -1,
				A,
				B,
				Num
			}

			/// <summary>
			/// OnAwake replaces this array with one sized by Channel.Num.
			/// </summary>
			private StreamSound[] f_streamSounds = new StreamSound[2];
			private float f_masterVolume = 1.0f;
			private float f_systemVolume = 1.0f;

			public override void OnAwake ()
			{
				SetName ("Stream");
				SetDebugLogGroup (DebugLogGroup.Sound);
				
				f_streamSounds = new StreamSound[(int)Sound.Stream.Channel.Num];
				for (int i = 0; i < (int)Sound.Stream.Channel.Num; i++) {
					GameObject gameObject = new GameObject ();
					f_streamSounds [i] = gameObject.AddComponent (typeof(StreamSound)) as StreamSound;
					f_streamSounds [i].SetParent (this);
				}
			}

			/// <summary>
			/// loop true becomes repeatCount -1, which makes the channel loop without end; false
			/// becomes 0, a single play.
			/// </summary>
			public Channel Play (string soundName, bool loop = false, float fadeTime = 0.0f, float delayTime = 0.0f, float startOffset = 0.0f, Channel channel = Channel.Error)
			{
				return PlayRepeat (soundName, loop ? -1 : 0, fadeTime, delayTime, startOffset, channel);
			}

			public Channel Play (int soundNo, bool loop = false, float fadeTime = 0.0f, float delayTime = 0.0f, float startOffset = 0.0f, Channel channel = Channel.Error)
			{
				// Finds the Sound component on the parent object to read its name table; the index
				// is used on that table as given.
				Sound sound = GetParent ().GetComponent (typeof(Sound)) as Sound;
				if (sound != null && sound.f_soundNames != null) {
					return Play (sound.f_soundNames [soundNo], loop, fadeTime, delayTime, startOffset, channel);
				}

				return Channel.Error;
			}

			/// <summary>
			/// Returns the channel used, or Error when every channel is busy. A name that resource
			/// cannot find logs an error and plays nothing, but the chosen channel is still
			/// returned.
			/// </summary>
			public Channel PlayRepeat (string soundName, int repeatCount = 0, float fadeTime = 0.0f, float delayTime = 0.0f, float startOffset = 0.0f, Channel channel = Channel.Error)
			{
				if (channel == Channel.Error) {
					channel = GetUnusedSoundChannel ();
				}
				
				// Filters out Error when no channel was free; explicit out-of-range values are
				// ignored the same way.
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					RsSound rsSound = resource.GetRsSound (soundName);
					if (rsSound != null) {
						f_streamSounds [(int)channel].Play (rsSound.GetAudioClip (), repeatCount, fadeTime, delayTime, startOffset);
					} else {
						DebugError ("[ERROR] File is not loaded! <" + soundName + ">");
					}
				}

				return channel;
			}
			
			/// <summary>
			/// Returns the lowest-index channel whose IsPlaying is false; for example, with A
			/// playing and B idle it returns B.
			/// </summary>
			private Channel GetUnusedSoundChannel ()
			{
				for (int i = 0, size = (int)Channel.Num; i < size; i++) {
					if (!f_streamSounds [i].IsPlaying ()) {
						return (Channel)i;
					}
				}
				
				return Channel.Error;
			}

			/// <summary>
			/// Out-of-range channels are ignored; with a fade time, stopping waits until the
			/// fade-out ends.
			/// </summary>
			public void Stop (Channel channel, float fadeTime = 0.0f, SoundObject.FadeMode fadeMode = SoundObject.FadeMode.OutStop)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_streamSounds [(int)channel].Stop (fadeTime, fadeMode);
				}
			}

			public void StopAll (float fadeTime = 0.0f, SoundObject.FadeMode fadeMode = SoundObject.FadeMode.OutStop)
			{
				for (int i = 0; i < (int)Channel.Num; i++) {
					Stop ((Channel)i, fadeTime, fadeMode);
				}
			}
			
			public bool IsPlaying (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_streamSounds [(int)channel].IsPlaying ();
				}
				
				return false;
			}
			
		
			public void Pause (Channel channel, bool paused)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_streamSounds [(int)channel].Pause (paused);
				}
			}

			public void PauseAll (bool paused)
			{
				for (int i = 0; i < (int)Channel.Num; i++) {
					Pause ((Channel)i, paused);
				}
			}

			public bool IsPausing (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_streamSounds [(int)channel].IsPausing ();
				}
				
				return false;
			}


			//マスターボリュームを設定する
			public void SetMasterVolume (float volume)
			{
				// The value is stored for GetMasterVolume and pushed to every channel, where it is
				// one factor of the final volume.
				f_masterVolume = volume;
				for (int i = 0; i < (int)Channel.Num; i++) {
					f_streamSounds [i].SetMasterVolume (volume);
				}
			}
			
			//マスターボリュームを返す
			public float GetMasterVolume ()
			{
				return f_masterVolume;
			}
			
			//発動ボリュームを設定する
			public void SetSystemVolume (float volume)
			{
				// Sound zeroes and restores this value; the stored copy is what Sound reads back
				// to save before a mute.
				f_systemVolume = volume;
				for (int i = 0; i < (int)Channel.Num; i++) {
					f_streamSounds [i].SetSystemVolume (volume);
				}
			}
			
			//発動ボリュームを返す
			public float GetSystemVolume ()
			{
				return f_systemVolume;
			}
			
			//ボリュームを設定する
			public void SetVolume (Channel channel, float volume, float fadeTime = 0.0f)
			{
				// Sets only this channel's own volume factor, fading over fadeTime seconds when
				// that is above zero.
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_streamSounds [(int)channel].SetVolume (volume, fadeTime);
				}
			}
			
			//ボリュームを返す
			public float GetVolume (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_streamSounds [(int)channel].GetVolume ();
				}
				
				return 0.0f;
			}
			
			//オフセットボリュームを設定する
			public void SetOffsetVolume (Channel channel, float volume)
			{
				// A per-channel factor that Play and PlayOneShot never reset, unlike the channel
				// volume.
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_streamSounds [(int)channel].SetOffsetVolume (volume);
				}
			}
			
			//オフセットボリュームを返す
			public float GetOffsetVolume (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_streamSounds [(int)channel].GetOffsetVolume ();
				}

				return 0.0f;
			}
			
			public void SetPitch (Channel channel, float pitch)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_streamSounds [(int)channel].SetPitch (pitch);
				}
			}
			
			/// <summary>
			/// Pitch, priority and volume getters return 0 for an invalid channel; they do not
			/// return the channel defaults.
			/// </summary>
			public float GetPitch (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_streamSounds [(int)channel].GetPitch ();
				}
				
				return 0.0f;
			}
			
			public void SetPriority (Channel channel, int priority)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_streamSounds [(int)channel].SetPriority (priority);
				}
			}
			
			public int GetPriority (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_streamSounds [(int)channel].GetPriority ();
				}
				
				return 0;
			}
		}
		
		public class Effect : Object
		{
			public enum Channel
			{
				Error = -1,
				A,
				B,
				C,
				D,
				E,
				F,
				G,
				H,
				I,
				OneShot,
				Num
			}

			/// <summary>
			/// Ten entries, one for each Channel value below Num.
			/// </summary>
			private WaveSound[] f_waveSounds = new WaveSound[10];
			private float f_masterVolume = 1.0f;
			private float f_systemVolume = 1.0f;

			public override void OnAwake ()
			{
				SetName ("Effect");
				SetDebugLogGroup (DebugLogGroup.Sound);
				
				for (int i = 0; i < (int)Channel.Num; i++) {
					GameObject gameObject = new GameObject ();
					f_waveSounds [i] = gameObject.AddComponent (typeof(WaveSound)) as WaveSound;
					f_waveSounds [i].SetParent (this);
				}
			}
			
			public Channel Play (string soundName, bool loop = false, float fadeTime = 0.0f, float delayTime = 0.0f, float startOffset = 0.0f, Channel channel = Channel.Error)
			{
				return PlayRepeat (soundName, loop ? -1 : 0, fadeTime, delayTime, startOffset, channel);
			}

			public Channel Play (int soundNo, bool loop = false, float fadeTime = 0.0f, float delayTime = 0.0f, float startOffset = 0.0f, Channel channel = Channel.Error)
			{
				Sound sound = GetParent ().GetComponent (typeof(Sound)) as Sound;
				if (sound != null && sound.f_soundNames != null) {
					return Play (sound.f_soundNames [soundNo], loop, fadeTime, delayTime, startOffset, channel);
				}
				
				return Channel.Error;
			}

			public Channel PlayRepeat (string soundName, int repeatCount = 0, float fadeTime = 0.0f, float delayTime = 0.0f, float startOffset = 0.0f, Channel channel = Channel.Error)
			{
				if (channel == Channel.Error) {
					channel = GetUnusedSoundChannel ();
				}

				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					RsSound rsSound = resource.GetRsSound (soundName);
					if (rsSound != null) {
						f_waveSounds [(int)channel].Play (rsSound.GetAudioClip (), repeatCount, fadeTime, delayTime, startOffset);
					} else {
						DebugError ("[ERROR] File is not loaded! <" + soundName + ">");
					}
				}

				return channel;
			}
			
			/// <summary>
			/// Scans all ten channels in index order and returns the first one that is not playing.
			/// </summary>
			private Channel GetUnusedSoundChannel ()
			{
				for (int i = 0, size = (int)Channel.Num; i < size; i++) {
					if (!f_waveSounds [i].IsPlaying ()) {
						return (Channel)i;
					}
				}

				return Channel.Error;
			}

			/// <summary>
			/// Index form of PlayRepeat; it returns Error when the Sound or its name table is
			/// missing.
			/// </summary>
			public Channel PlayRepeat (int soundNo, int repeatCount = 0, float fadeTime = 0.0f, float delayTime = 0.0f, float startOffset = 0.0f, Channel channel = Channel.Error)
			{
				Sound sound = GetParent ().GetComponent (typeof(Sound)) as Sound;
				if (sound != null && sound.f_soundNames != null) {
					return PlayRepeat (sound.f_soundNames [soundNo], repeatCount, fadeTime, delayTime, startOffset, channel);
				}

				return Channel.Error;
			}

			public void Stop (Channel channel, float fadeTime = 0.0f, SoundObject.FadeMode fadeMode = SoundObject.FadeMode.OutStop)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_waveSounds [(int)channel].Stop (fadeTime, fadeMode);
				}
			}
			
			public void StopAll (float fadeTime = 0.0f, SoundObject.FadeMode fadeMode = SoundObject.FadeMode.OutStop)
			{
				for (int i = 0; i < (int)Channel.Num; i++) {
					Stop ((Channel)i, fadeTime, fadeMode);
				}
			}

			public bool IsPlaying (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_waveSounds [(int)channel].IsPlaying ();
				}
				
				return false;
			}

			public void Pause (Channel channel, bool paused)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_waveSounds [(int)channel].Pause (paused);
				}
			}

			public void PauseAll (bool paused)
			{
				for (int i = 0; i < (int)Channel.Num; i++) {
					Pause ((Channel)i, paused);
				}
			}

			public bool IsPausing (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_waveSounds [(int)channel].IsPausing ();
				}
				
				return false;
			}


			//ワンショットサウンド再生
			public void PlayOneShot (int soundNo, float volume = 1.0f)
			{
				// Does nothing when the Sound component or its name table is missing.
				Sound sound = GetParent ().GetComponent (typeof(Sound)) as Sound;
				if (sound != null && sound.f_soundNames != null) {
					PlayOneShot (sound.f_soundNames [soundNo], volume);
				}
			}

			public void PlayOneShot (string soundName, float volume = 1.0f)
			{
				// Always plays on the OneShot channel, without a free-channel search; volume
				// scales only this clip, on top of the channel's combined volume.
				RsSound rsSound = resource.GetRsSound (soundName);
				if (rsSound != null) {
					f_waveSounds [(int)Channel.OneShot].PlayOneShot (rsSound.GetAudioClip (), volume);
				} else {
					DebugError ("[ERROR] File is not loaded! <" + soundName + ">");
				}
			}
			
			//マスターボリュームを設定する
			public void SetMasterVolume (float volume)
			{
				f_masterVolume = volume;
				for (int i = 0; i < (int)Channel.Num; i++) {
					f_waveSounds [i].SetMasterVolume (volume);
				}
			}
			
			//マスターボリュームを返す
			public float GetMasterVolume ()
			{
				return f_masterVolume;
			}
			
			//発動ボリュームを設定する
			public void SetSystemVolume (float volume)
			{
				f_systemVolume = volume;
				for (int i = 0; i < (int)Channel.Num; i++) {
					f_waveSounds [i].SetSystemVolume (volume);
				}
			}

			//発動ボリュームを返す
			public float GetSystemVolume ()
			{
				return f_systemVolume;
			}
			
			//ボリュームを設定する
			public void SetVolume (Channel channel, float volume, float fadeTime = 0.0f)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_waveSounds [(int)channel].SetVolume (volume, fadeTime);
				}
			}
			
			//ボリュームを返す
			public float GetVolume (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_waveSounds [(int)channel].GetVolume ();
				}
				
				return 0.0f;
			}
			
			//オフセットボリュームを設定する
			public void SetOffsetVolume (Channel channel, float volume)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_waveSounds [(int)channel].SetOffsetVolume (volume);
				}
			}
			
			//オフセットボリュームを返す
			public float GetOffsetVolume (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_waveSounds [(int)channel].GetOffsetVolume ();
				}
				
				return 0.0f;
			}

			public void SetPitch (Channel channel, float pitch)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_waveSounds [(int)channel].SetPitch (pitch);
				}
			}

			public float GetPitch (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_waveSounds [(int)channel].GetPitch ();
				}
				
				return 0.0f;
			}

			public void SetPriority (Channel channel, int priority)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					f_waveSounds [(int)channel].SetPriority (priority);
				}
			}

			public int GetPriority (Channel channel)
			{
				if (0 <= (int)channel && (int)channel < (int)Channel.Num) {
					return f_waveSounds [(int)channel].GetPriority ();
				}
				
				return 0;
			}
		}
		
		/// <summary>
		/// Same ten-channel layout as Effect, but a separate object, so Sound saves and mutes its
		/// system volume on its own.
		/// </summary>
		public class Voice : Effect
		{
			public override void OnAwake ()
			{
				base.OnAwake ();
				SetName ("Voice");
			}
		}
	}
}
