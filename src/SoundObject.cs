/*
 * Base for one playback channel that wraps a single AudioSource added in OnStart; until then,
 * every call that touches the source does nothing. Play, Stop and SetVolume mostly record state
 * such as delay, repeat count and fade endpoints. OnLateUpdate then advances the delay, restarts
 * the clip for finite repeats, steps linear fades and refreshes the cached playing flag. The
 * volume sent to the source is the product of four factors, each with its own setter, so a group
 * can scale or mute every channel without touching any channel's own volume.
 */
using UnityEngine;

namespace Evlelia
{
	public abstract class SoundObject : Object
	{
		public const int SOUND_PRIORITY_DEFAULT = 128;

		public enum FadeMode
		{
			None,
			In,
			Out,
			OutStop
		}

		public override void OnAwake ()
		{
			SetName ("SoundObject");
		}

		public override void OnStart ()
		{
			f_audio = gameObject.AddComponent (typeof(AudioSource)) as AudioSource;
			f_audioSourceAdded = true;

			Init ();
		}

		public override void OnLateUpdate ()
		{
			// While a delay is pending, the early return also holds back repeats and fades. Once
			// it ends, the elapsed time is reset so a fade-in starts counting from when playback
			// begins.
			if (f_delayTime > 0.0f) {
				if ((f_lapsedTime += Time.deltaTime) < f_delayTime) {
					return;
				}

				f_lapsedTime = 0.0f;
				f_delayTime = 0.0f;
				f_audio.Play ();
			}

			// A finite repeat count restarts the clip one update after the cached flag shows it
			// stopped; repeatCount 2 gives three plays in total.
			if (f_repeatCount > 0 && !f_paused && !IsPlaying ()) {
				f_repeatCount--;
				f_audio.Play ();
			}

			switch (f_fadeMode) {
			case FadeMode.In:
				if ((f_lapsedTime += Time.deltaTime) < f_fadeTime) {
					// Linear ramp: start 0, end 1, fadeTime 2 and 0.5 s elapsed give volume 0.25.
					SetVolume (f_fadeStartVolume + (f_fadeEndVolume - f_fadeStartVolume) / f_fadeTime * f_lapsedTime);
				} else {
					SetVolume (f_fadeEndVolume);
					f_fadeMode = FadeMode.None;
				}
				break;
				
			case FadeMode.Out:
			case FadeMode.OutStop:
				if ((f_lapsedTime += Time.deltaTime) < f_fadeTime) {
					SetVolume (f_fadeStartVolume - (f_fadeStartVolume - f_fadeEndVolume) / f_fadeTime * f_lapsedTime);
				} else {
					// OutStop also stops the source; plain Out only lowers the volume and keeps
					// playing.
					if (f_fadeMode == FadeMode.OutStop) {
						Stop (0.0f, FadeMode.OutStop);
					}

					SetVolume (f_fadeEndVolume);
					f_fadeMode = FadeMode.None;
				}
				break;
			}

			// While suspended, f_playing keeps its value from before the suspend, so IsPlaying and
			// free-channel searches see that state.
			if (!f_suspend) {
				f_playing = f_audio.isPlaying;
			}
		}

		public override void OnResume ()
		{
			f_suspend = false;
		}

		public override void OnSuspend ()
		{
			f_suspend = true;
		}

		//既存の情報をクリアする
		public void Init ()
		{
			// Resets the source to defaults; if a target camera is set, the distance range follows
			// its clip planes.
			if (!f_audioSourceAdded) {
				return;
			}

			f_audio.clip = null;
			f_audio.volume = 1.0f;
			f_audio.pitch = 1.0f;
			f_audio.loop = false;
			f_audio.priority = SOUND_PRIORITY_DEFAULT;
			f_audio.panLevel = 0;
			f_audio.pan = 0;

			UnityEngine.Camera camera = sound.GetTargetCamera ();
			if (camera != null) {
				f_audio.minDistance = camera.nearClipPlane;
				f_audio.maxDistance = camera.farClipPlane;
			}

			UpdateVolume ();
		}

		//再生
		public virtual void Play (AudioClip audioClip, int repeatCount = 0, float fadeTime = 0.0f, float delayTime = 0.0f, float startOffset = 0.0f)
		{
			if (!f_audioSourceAdded) {
				return;
			}

			SetName (audioClip.name);
			// The volume is set to 1.0 before the fade endpoint is read, so a fade-in always ends
			// at 1.0.
			SetVolume (1.0f);
			SetPitch (1.0f);
			SetPriority (SOUND_PRIORITY_DEFAULT);

			f_repeatCount = repeatCount;

			if (fadeTime > 0.0f) {
				f_fadeMode = FadeMode.In;
				f_fadeStartVolume = 0.0f;
				f_fadeEndVolume = GetVolume ();
				f_lapsedTime = 0.0f;
				f_fadeTime = fadeTime;
				SetVolume (0.0f);
			} else {
				f_fadeMode = FadeMode.None;
				f_fadeTime = 0.0f;
			}

			f_playing = true;
			f_delayTime = delayTime;
			f_audio.clip = audioClip;
			// A negative count loops through the AudioSource; positive counts are replayed from
			// OnLateUpdate.
			f_audio.loop = repeatCount < 0;
			f_audio.time = startOffset;

			if (f_delayTime <= 0.0f) {
				f_audio.Play ();
			}
		}

		//再生中ならtrue
		public virtual bool IsPlaying ()
		{
			return f_playing;
		}

		//停止
		public virtual void Stop (float fadeTime = 0.0f, FadeMode fadeMode = FadeMode.OutStop)
		{
			if (!f_audioSourceAdded) {
				return;
			}

			// A pending delay is simply cancelled; the clip never started, so the next
			// OnLateUpdate clears f_playing.
			if (f_delayTime > 0.0f) {
				f_delayTime = 0.0f;
			} else if (fadeTime > 0.0f) {
				f_fadeMode = fadeMode;
				f_fadeStartVolume = GetVolume ();
				f_fadeEndVolume = 0.0f;
				f_lapsedTime = 0.0f;
				f_fadeTime = fadeTime;
			} else {
				f_audio.Stop ();
				f_playing = false;
				f_repeatCount = 0;
			}
		}

		//一時停止
		public virtual void Pause (bool paused)
		{
			// Ignored while a delay is pending; resuming only happens when this object paused it.
			if (f_audioSourceAdded && f_delayTime <= 0.0f) {
				if (paused) {
					f_paused = true;
					f_audio.Pause ();
				} else if (f_paused) {
					f_paused = false;
					f_audio.Play ();
				}
			}
		}

		//一時停止中ならtrue
		public virtual bool IsPausing ()
		{
			return f_paused;
		}

		//ワンショットサウンド再生
		public virtual void PlayOneShot (AudioClip audioClip, float volume = 1.0f)
		{
			if (!f_audioSourceAdded) {
				return;
			}

			SetVolume (1.0f);
			SetPitch (1.0f);
			SetPriority (SOUND_PRIORITY_DEFAULT);

			f_audio.PlayOneShot (audioClip, volume);
		}

		//ボリュームを設定する
		public virtual void SetVolume (float volume, float fadeTime = 0.0f)
		{
			if (fadeTime > 0.0f) {
				// Lowering the volume selects Out and any other change selects In; OnLateUpdate
				// applies the ramp, and neither mode stops playback.
				f_fadeMode = (f_volume > volume) ? FadeMode.Out : FadeMode.In;
				f_fadeStartVolume = f_volume;
				f_fadeEndVolume = volume;
				f_lapsedTime = 0.0f;
				f_fadeTime = fadeTime;
			} else {
				f_volume = volume;
				UpdateVolume ();
			}
		}

		//ボリュームを返す
		public virtual float GetVolume ()
		{
			return f_volume;
		}

		//オフセットボリュームを設定する
		public virtual void SetOffsetVolume (float volume)
		{
			f_offsetVolume = volume;
			UpdateVolume ();
		}

		//オフセットボリュームを返す
		public virtual float GetOffsetVolume ()
		{
			return f_offsetVolume;
		}

		//マスターボリュームを設定する
		public virtual void SetMasterVolume (float volume)
		{
			f_masterVolume = volume;
			UpdateVolume ();
		}
		
		//発動ボリュームを設定する
		public virtual void SetSystemVolume (float volume)
		{
			f_systemVolume = volume;
			UpdateVolume ();
		}

		public virtual void UpdateVolume ()
		{
			if (f_audioSourceAdded) {
				// Example: volume 0.5, offset 0.8, master 1 and system 1 give 0.4; a system volume
				// of 0 silences the channel.
				f_audio.volume = f_volume * f_offsetVolume * f_masterVolume * f_systemVolume;
			}
		}

		public virtual void SetPitch (float pitch)
		{
			if (f_audioSourceAdded) {
				f_audio.pitch = pitch;
			}
		}

		/// <summary>
		/// Before OnStart, pitch reads as 1.0 and priority as the default.
		/// </summary>
		public virtual float GetPitch ()
		{
			if (f_audioSourceAdded) {
				return f_audio.pitch;
			}

			return 1.0f;
		}

		public virtual void SetPriority (int priority)
		{
			if (f_audioSourceAdded) {
				f_audio.priority = priority;
			}
		}

		public virtual int GetPriority ()
		{
			if (f_audioSourceAdded) {
				return f_audio.priority;
			}
			
			return SOUND_PRIORITY_DEFAULT;
		}

		protected bool f_paused;//一時停止中ならtrue
		protected bool f_suspend;
		protected bool f_playing;//再生中ならtrue
		protected FadeMode f_fadeMode;//フェードのモード
		protected float f_fadeStartVolume;//フェード開始時の音量
		protected float f_fadeEndVolume;//フェード終了時の音量
		protected float f_fadeTime;//フェード完了までにかかる時間(sec)
		protected float f_delayTime;//発音が遅れる時間(sec)
		protected float f_lapsedTime;//経過時間
		protected float f_volume = 1.0f;
		protected float f_offsetVolume = 1.0f;
		protected float f_masterVolume = 1.0f;
		protected float f_systemVolume = 1.0f;

		protected string f_originalName;//クリア前のオーディオのオリジナルの名前
		protected bool f_forcePaused;//強制的に停止させられているならtrue
		protected bool f_audioSourceAdded;
		protected int f_repeatCount;
		protected AudioSource f_audio;
	}
}
