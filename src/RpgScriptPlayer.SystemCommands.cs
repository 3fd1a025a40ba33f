/*
 * Implements the system-level commands of the RPG script interpreter, covering sound, script
 * variables, flags, items, fades, skip state, signals and debug setup. Each Command_ method reads
 * its arguments from f_data.paramList, usually resolving them through GetVariableValue, and
 * returns results to script variables through MathCommand with COMMAND_PARAM_SET. A command that
 * clears f_commandRunning finishes on the call it runs. Wait-style commands set f_loopEnded and
 * leave f_commandRunning as it was, so they are meant to be called again, and they use
 * f_commandTime to tell the first call from later ones. f_skipped suppresses most sound and fade
 * work and lets waits end at once, while game state is read and written through Work and Data.
 */
using UnityEngine;
using System;

namespace Evlelia
{
	/// <summary>
	/// RPGスクリプトを実行するクラスです。
	/// </summary>
	public partial class RpgScriptPlayer : Task
	{
		/// <summary>
		/// イベント終了を待ちます。
		/// </summary>
		private void Command_EventWait()
		{
			// Setting f_loopEnded while leaving f_commandRunning alone holds the script on this
			// command. It finishes only when both are cleared, which happens once no event is
			// playing or when Work.game is null.
			f_loopEnded = true;

			if( Work.game != null )
			{
				if( Work.game.IsEventPlaying() == false )
				{
					// イベントが再生中でないならループを強制的に抜ける
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
			else
			{
				// イベントが再生中でないならループを強制的に抜ける
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}

		/// <summary>
		/// イベント再生中かどうかに応じて、変数に問い合わせます。
		/// </summary>
		private void Command_EventPlayingCheck()
		{
			// Finishes at once. The result is 1 while Work.game reports an event playing, and 0
			// otherwise, including when Work.game is null.
			f_commandRunning = false;

			int value = 0;

			if( Work.game != null )
			{
				value = ( Work.game.IsEventPlaying() ) ? 1 : 0;
			}
			
			// paramList[0] is the number of the variable that receives the result, not a value, so
			// it is passed raw rather than through GetVariableValue.
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], value );
		}

		/// <summary>
		/// テキストを読み込みます。
		/// </summary>
		private void Command_TextLoad()
		{
			f_commandRunning = false;

			// The text ID may come from a variable, and the text is loaded into the script
			// currently selected by f_scriptNo.
			int id = GetVariableValue( f_data.paramList[ 0 ] );
			f_scripts[ f_scriptNo ].LoadText( id );
		}

		/// <summary>
		/// デバッグ出力を有効にします。
		/// </summary>
		private void Command_DebugPrintEnable()
		{
			f_commandRunning = false;
			f_debugPrintEnabled = true;
		}

		/// <summary>
		/// デバッグ出力を無効にします。
		/// </summary>
		private void Command_DebugPrintDisable()
		{
			f_commandRunning = false;
			f_debugPrintEnabled = false;
		}

		/// <summary>
		/// 扉が開かれているかどうかに応じて、変数に問い合わせます。
		/// </summary>
		private void Command_DoorOpenedCheck()
		{
			f_commandRunning = false;

			// The null check short-circuits, so without a game the variable gets 0 and
			// IsDoorOpened is never called.
			int value = ( Work.game != null && Work.game.IsDoorOpened() ) ? 1 : 0;
			
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], value );
		}

		/// <summary>
		/// システムパラメータを取得します。
		/// </summary>
		private void Command_SystemParamGet()
		{
			f_commandRunning = false;

			// paramList[0] is resolved to a parameter type, while paramList[1] names the
			// destination variable.
			int paramType = GetVariableValue( f_data.paramList[ 0 ] );
			int paramValue = Data.GetSystemParam( paramType );

			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 1 ], paramValue );
		}

		/// <summary>
		/// ストアのアイテムが購入済みかどうかに応じて、変数に問い合わせます。
		/// </summary>
		private void Command_StoreItemPurchasedCheck()
		{
			f_commandRunning = false;

			int serialNo = GetVariableValue( f_data.paramList[ 0 ] );
			// The serial number indexes shopItemPurchaseds directly, so it must lie within that
			// array's bounds.
			int value = Work.playData.shopItemPurchaseds[ serialNo ] ? 1 : 0;
			
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 1 ], value );
		}

		/// <summary>
		/// 防御力UPが有効かどうかに応じて、変数に問い合わせます。
		/// </summary>
		private void Command_DefenseUpEnabledCheck()
		{
			f_commandRunning = false;

			// The variable receives 1 when play-data flag 13 is set and 0 otherwise.
			int value = Work.playData.IsFlagSet( 13 ) ? 1 : 0;
			
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], value );
		}

		/// <summary>
		/// フレームレートを、設定した値に設定します。
		/// </summary>
		private void Command_FpsSet()
		{
			f_commandRunning = false;

			// The resolved value is assigned as-is to Unity's target frame rate in frames per
			// second, where -1 means the platform default.
			Application.targetFrameRate = GetVariableValue( f_data.paramList[ 0 ] );
		}

		/// <summary>
		/// ゲームが一時停止中かどうかを、変数に取得します。
		/// </summary>
		private void Command_GamePauseCheck()
		{
			f_commandRunning = false;

			bool pauseFlag = false;
			// Only pause group G is consulted, so pauses in other groups leave the result at 0.
			if( Task.CheckPause( Task.PauseGroup.G ) )
			{
				pauseFlag = true;
			}

			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], pauseFlag ? 1 : 0 );
		}

		/// <summary>
		/// スキップ状態を設定する。
		/// </summary>
		private void Command_Skip()
		{
			f_commandRunning = false;

			// The raw parameter is compared with 1 without going through GetVariableValue, so only
			// a literal 1 turns skipping on and any other value turns it off.
			f_skipped = f_data.paramList[ 0 ] == 1;
		}
		
		/// <summary>
		/// スキップ状態かどうかを調べる。
		/// </summary>
		private void Command_SkipCheck()
		{
			f_commandRunning = false;

			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], ( f_skipped ) ? 1 : 0 );
		}
		
		/// <summary>
		/// スキップを可能にする
		/// </summary>
		private void Command_SkipEnable()
		{
			f_loopEnded = true;

			// The command spans two calls: the first, with f_commandTime 0, computes the skip
			// permission, and the second clears both flags to finish.
			if( f_commandTime == 0 )
			{
				// With no parameter the running script's own ID is used, so a bare SkipEnable asks
				// CanSkipEnabled about the current script.
				int id = ( f_data.paramList.Count > 0 ) ? GetVariableValue( f_data.paramList[ 0 ] ) : f_scripts[ f_scriptNo ].GetID();
				f_skipEnabled = CanSkipEnabled( id );
			}
			else if( f_commandTime == 1 )
			{
				// メニューが開くまで、ていうか１フレーム待つ
				f_commandRunning = false;
				f_loopEnded = false;
			}
		}
		
		/// <summary>
		/// スキップを不可能にする
		/// </summary>
		private void Command_SkipDisable()
		{
			f_loopEnded = true;

			// Uses the same two-call pattern as SkipEnable.
			if( f_commandTime == 0 )
			{
				// The menu is closed only while not skipping, but f_skipEnabled is cleared and
				// CancelSkip runs in every case.
				if( f_skipped == false )
				{
					Work.skipMenu.Close();
				}
				
				f_skipEnabled = false;
				CancelSkip();
			}
			else if( f_commandTime == 1 )
			{
				// メニューが閉じるまで、ていうか１フレーム待つ
				f_commandRunning = false;
				f_loopEnded = false;
			}
		}
		
		/// <summary>
		/// BGMを演奏する
		/// </summary>
		private void Command_BgmPlay()
		{
			f_commandRunning = false;

			int bgmID = GetVariableValue( f_data.paramList[ 0 ] );
			// Optional parameters default to: fade -1, loop on, volume 100, pitch 100, delay
			// 0, not forced.
			int fadeSpeed = ( f_data.paramList.Count > 1 ) ? GetVariableValue( f_data.paramList[ 1 ] ) : -1;
			int loopFlag = ( f_data.paramList.Count > 2 ) ? GetVariableValue( f_data.paramList[ 2 ] ) : 1;
			int volume = ( f_data.paramList.Count > 3 ) ? GetVariableValue( f_data.paramList[ 3 ] ) : 100;
			int pitch = ( f_data.paramList.Count > 4 ) ? GetVariableValue( f_data.paramList[ 4 ] ) : 100;
			int delayFrames = ( f_data.paramList.Count > 5 ) ? GetVariableValue( f_data.paramList[ 5 ] ) : 0;
			int force = ( f_data.paramList.Count > 6 ) ? GetVariableValue( f_data.paramList[ 6 ] ) : 0;

			// While skipping, the BGM is left untouched unless parameter 6 is 1. The same force
			// value also decides below how the previous track is stopped.
			if(( f_skipped == false ) || ( force == 1 ))
			{
				int soundID = Data.ToSoundNo( bgmID );
				// Playback restarts only when a different sound is requested or the channel has
				// gone silent, so requesting the track already playing keeps it running without a
				// restart.
				if( soundID != Work.playBgmNo || sound.stream.IsPlaying( Work.streamSoundChannel ) == false )
				{
					if( force == 1 )
					{
						// Forced playback stops every stream channel with no fade. Otherwise only
						// the current channel stops, with a fixed 1.0 second fade.
						sound.stream.StopAll( 0.0f, SoundObject.FadeMode.OutStop );
					}
					else if( sound.stream.IsPlaying( Work.streamSoundChannel ) )
					{
						sound.stream.Stop( Work.streamSoundChannel, 1.0f, SoundObject.FadeMode.OutStop );
					}
					
					// Recorded so the same-track check above recognises this track next time. The
					// channel returned by Play replaces the old one for later stop, volume and
					// pitch commands. The default fade of -1 maps to 0 seconds in ToSoundFadeTime.
					Work.playBgmNo = soundID;
					// delayFrames is counted in frames at 30 per second, so 15 gives 0.5 seconds.
					Work.streamSoundChannel = sound.stream.Play( soundID, ( loopFlag == 1 ), ToSoundFadeTime( fadeSpeed ), (float)delayFrames * ( 1.0f / 30.0f ), 0.0f );
					// Volume and pitch are percentages: 100 gives 1.0, 50 gives 0.5 and 150 gives
					// 1.5.
					sound.stream.SetVolume( Work.streamSoundChannel, (float)volume * 0.01f, 0.0f );
					sound.stream.SetPitch( Work.streamSoundChannel, (float)pitch * 0.01f );
				}
			}
		}
		
		/// <summary>
		/// BGMを停止する
		/// </summary>
		private void Command_BgmStop()
		{
			f_commandRunning = false;
			
			// The stop fade applies only if something is playing, but playBgmNo is reset to -1
			// regardless, so BgmPlay's same-track check no longer matches the previous track.
			if( sound.stream.IsPlaying( Work.streamSoundChannel ) )
			{
				// The default fade code 1 maps to 1.0 second through ToSoundFadeTime.
				int fadeTime = ( f_data.paramList.Count > 0 ) ? GetVariableValue( f_data.paramList[ 0 ] ) : 1;

				sound.stream.Stop( Work.streamSoundChannel, ToSoundFadeTime( fadeTime ), SoundObject.FadeMode.OutStop );
			}

			Work.playBgmNo = -1;
		}
		
		/// <summary>
		/// BGMの音量を設定する
		/// </summary>
		private void Command_BgmVolumeSet()
		{
			f_commandRunning = false;

			int volume = GetVariableValue( f_data.paramList[ 0 ] );
			// Percent volume as in BgmPlay, applied to whichever stream channel BgmPlay last
			// stored.
			sound.stream.SetVolume( Work.streamSoundChannel, (float)volume * 0.01f, 0.0f );
		}
		
		/// <summary>
		/// BGMのピッチを設定する
		/// </summary>
		private void Command_BgmPitchSet()
		{
			f_commandRunning = false;

			int pitch = GetVariableValue( f_data.paramList[ 0 ] );
			sound.stream.SetPitch( Work.streamSoundChannel, (float)pitch * 0.01f );
		}
		
		/// <summary>
		/// BGMの演奏終了を待つ
		/// </summary>
		private void Command_BgmPlayWait()
		{
			// While skipping, the command finishes on its first call, clears playBgmNo and cuts
			// the stream without a fade.
			if( f_skipped == false )
			{
				f_loopEnded = true;

				// With -1 the command waits until the stream stops. With a value such as 90 it
				// finishes once f_commandTime reaches 90 or the stream stops earlier, and a
				// still-playing stream is then cut with no fade.
				if( f_commandTime == 0 )
				{
					// Read only on the first call and kept in f_bgmPlayTime, because later calls
					// compare it with f_commandTime. The default -1 means no time limit.
					f_bgmPlayTime = ( f_data.paramList.Count > 0 ) ? GetVariableValue( f_data.paramList[ 0 ] ) : -1;
				}

				//	時間制
				if( ( f_bgmPlayTime == -1 && sound.stream.IsPlaying( Work.streamSoundChannel ) == false ) ||
				    ( f_bgmPlayTime != -1 && ( f_bgmPlayTime <= f_commandTime || sound.stream.IsPlaying( Work.streamSoundChannel ) == false ) ) )
				{
					// 停止
					if( sound.stream.IsPlaying( Work.streamSoundChannel ) )
					{
						sound.stream.Stop( Work.streamSoundChannel, 0.0f, SoundObject.FadeMode.OutStop );
					}

					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
			else
			{
				f_loopEnded = false;
				f_commandRunning = false;
				Work.playBgmNo = -1;

				if( sound.stream.IsPlaying( Work.streamSoundChannel ) )
				{
					sound.stream.Stop( Work.streamSoundChannel, 0.0f, SoundObject.FadeMode.OutStop );
				}
			}
		}
		
		/// <summary>
		/// BGM演奏中かどうかを変数に取得する
		/// </summary>
		private void Command_BgmPlayingCheck()
		{
			f_commandRunning = false;
			
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], ( sound.stream.IsPlaying( Work.streamSoundChannel ) ? 1 : 0 ) );
		}
		
		/// <summary>
		/// SEを演奏する
		/// </summary>
		private void Command_SePlay()
		{
			// Plays a sound-effect channel and can report that channel to a script variable, so
			// later SeStop, SeVolumeSet, SePitchSet and SePlayWait commands can address it.
			f_commandRunning = false;

			int seID = GetVariableValue( f_data.paramList[ 0 ] );
			int fadeTime = ( f_data.paramList.Count > 1 ) ? GetVariableValue( f_data.paramList[ 1 ] ) : -1;
			int loop = ( f_data.paramList.Count > 2 ) ? GetVariableValue( f_data.paramList[ 2 ] ) : 0;
			int volume = ( f_data.paramList.Count > 3 ) ? GetVariableValue( f_data.paramList[ 3 ] ) : 100;
			int pitch = ( f_data.paramList.Count > 4 ) ? GetVariableValue( f_data.paramList[ 4 ] ) : 100;
			// Parameter 5 is taken raw because it is the number of the variable that receives the
			// channel. -1 means no variable.
			int channel = ( f_data.paramList.Count > 5 ) ? f_data.paramList[ 5 ] : -1;
			int force = ( f_data.paramList.Count > 6 ) ? GetVariableValue( f_data.paramList[ 6 ] ) : 0;

			if(( f_skipped == false ) || ( force == 1 ))
			{
				Sound.Effect.Channel soundChannel = Sound.Effect.Channel.Error;
				// A negative loop count plays with looping on. Otherwise PlayRepeat gets loop - 1,
				// so the default 0 passes -1 and a loop of 3 passes 2.
				if( loop < 0 )
				{
					soundChannel = sound.effect.Play( Data.ToSoundNo( seID ), true, ToSoundFadeTime( fadeTime ) );
				}
				else
				{
					soundChannel = sound.effect.PlayRepeat( Data.ToSoundNo( seID ), loop - 1, ToSoundFadeTime( fadeTime ) );
				}
				// Volume and pitch go to the channel that Play or PlayRepeat returned, and the
				// channel's numeric value is then stored through MathCommand.
				sound.effect.SetVolume( soundChannel, (float)volume * 0.01f, 0.0f );
				sound.effect.SetPitch( soundChannel, (float)pitch * 0.01f );
				if( channel != -1 )
				{
					MathCommand( RpgScript.COMMAND_PARAM_SET, channel, (int)soundChannel );
				}
			}
			else
			{
				// While skipping without force, the variable named by parameter 5 receives -1 in
				// place of a channel number.
				MathCommand( RpgScript.COMMAND_PARAM_SET, channel, -1 );
			}
		}
		
		/// <summary>
		/// SEをワンショットで演奏する。
		/// </summary>
		private void Command_SePlayOneShot()
		{
			f_commandRunning = false;

			// No channel is kept from PlayOneShot, and there is no force option, so while skipping
			// nothing is played.
			if( f_skipped == false )
			{
				int seID = GetVariableValue( f_data.paramList[ 0 ] );
				int volume = ( f_data.paramList.Count > 1 ) ? GetVariableValue( f_data.paramList[ 1 ] ) : 100;

				sound.effect.PlayOneShot( Data.ToSoundNo( seID ), (float)volume * 0.01f );
			}
		}
		
		/// <summary>
		/// SE演奏を止める。
		/// </summary>
		private void Command_SeStop()
		{
			f_commandRunning = false;

			// The channel number usually comes from a variable filled by SePlay and is cast back
			// to Sound.Effect.Channel. The default fade -1 gives 0 seconds.
			int channel = GetVariableValue( f_data.paramList[ 0 ] );
			int fadetime = ( f_data.paramList.Count > 1 ) ? GetVariableValue( f_data.paramList[ 1 ] ) : -1;

			sound.effect.Stop( (Sound.Effect.Channel)channel, ToSoundFadeTime( fadetime ), SoundObject.FadeMode.OutStop );
		}
		
		/// <summary>
		/// SEの音量を設定する
		/// </summary>
		private void Command_SeVolumeSet()
		{
			f_commandRunning = false;

			int channel = GetVariableValue( f_data.paramList[ 0 ] );
			int volume = GetVariableValue( f_data.paramList[ 1 ] );
			sound.effect.SetVolume( (Sound.Effect.Channel)channel, (float)volume * 0.01f, 0.0f );
		}
		
		/// <summary>
		/// SEのピッチを設定する
		/// </summary>
		private void Command_SePitchSet()
		{
			f_commandRunning = false;

			int channel = GetVariableValue( f_data.paramList[ 0 ] );
			int pitch = GetVariableValue( f_data.paramList[ 1 ] );
			sound.effect.SetPitch( (Sound.Effect.Channel)channel, (float)pitch * 0.01f );
		}
		
		/// <summary>
		/// SEの演奏終了を待つ
		/// </summary>
		private void Command_SePlayWait()
		{
			// The channel variable is re-read on every call while waiting. Skipping ends the wait
			// at once and stops that channel without a fade.
			if( f_skipped == false )
			{
				f_loopEnded = true;
				
				if( sound.effect.IsPlaying( (Sound.Effect.Channel)GetVariableValue( f_data.paramList[ 0 ] ) ) == false )
				{
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
			else
			{
				f_loopEnded = false;
				f_commandRunning = false;
				sound.effect.Stop( (Sound.Effect.Channel)GetVariableValue( f_data.paramList[ 0 ] ), 0.0f, SoundObject.FadeMode.OutStop );
			}
		}
		
		/// <summary>
		/// SE演奏中かどうかを変数に取得する
		/// </summary>
		private void Command_SePlayingCheck()
		{
			f_commandRunning = false;
			
			// Parameter 0 holds a channel number and parameter 1 names the variable that receives
			// 1 or 0.
			Sound.Effect.Channel channel = (Sound.Effect.Channel)GetVariableValue( f_data.paramList[ 0 ] );
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 1 ], ( sound.effect.IsPlaying( channel ) ? 1 : 0 ) );
		}
		
		/// <summary>
		/// ジングルを演奏する
		/// </summary>
		private void Command_JinglePlay()
		{
			// Uses the same parameter layout, looping rule and channel reporting as SePlay, and
			// runs through the same effect player and Data.ToSoundNo conversion.
			f_commandRunning = false;

			int bgmID = GetVariableValue( f_data.paramList[ 0 ] );
			int fadeTime = ( f_data.paramList.Count > 1 ) ? GetVariableValue( f_data.paramList[ 1 ] ) : -1;
			int loop = ( f_data.paramList.Count > 2 ) ? GetVariableValue( f_data.paramList[ 2 ] ) : 0;
			int volume = ( f_data.paramList.Count > 3 ) ? GetVariableValue( f_data.paramList[ 3 ] ) : 100;
			int pitch = ( f_data.paramList.Count > 4 ) ? GetVariableValue( f_data.paramList[ 4 ] ) : 100;
			int channel = ( f_data.paramList.Count > 5 ) ? f_data.paramList[ 5 ] : -1;
			int force = ( f_data.paramList.Count > 6 ) ? GetVariableValue( f_data.paramList[ 6 ] ) : 0;

			if(( f_skipped == false ) || ( force == 1 ))
			{
				Sound.Effect.Channel soundChannel = Sound.Effect.Channel.Error;
				if( loop < 0 )
				{
					soundChannel = sound.effect.Play( Data.ToSoundNo( bgmID ), true, ToSoundFadeTime( fadeTime ) );
				}
				else
				{
					soundChannel = sound.effect.PlayRepeat( Data.ToSoundNo( bgmID ), loop - 1, ToSoundFadeTime( fadeTime ) );
				}
				sound.effect.SetVolume( soundChannel, (float)volume * 0.01f, 0.0f );
				sound.effect.SetPitch( soundChannel, (float)pitch * 0.01f );
				if( channel != -1 )
				{
					MathCommand( RpgScript.COMMAND_PARAM_SET, channel, (int)soundChannel );
				}
			}
			else
			{
				MathCommand( RpgScript.COMMAND_PARAM_SET, channel, -1 );
			}
		}
		
		/// <summary>
		/// ジングル演奏を止める。
		/// </summary>
		private void Command_JingleStop()
		{
			f_commandRunning = false;

			int channel = GetVariableValue( f_data.paramList[ 0 ] );
			int fadetime = ( f_data.paramList.Count > 1 ) ? GetVariableValue( f_data.paramList[ 1 ] ) : -1;

			// Stops the jingle channel the same way SeStop stops an effect channel.
			sound.effect.Stop( (Sound.Effect.Channel)channel, ToSoundFadeTime( fadetime ), SoundObject.FadeMode.OutStop );
		}
		
		/// <summary>
		/// ジングルの音量を設定する
		/// </summary>
		private void Command_JingleVolumeSet()
		{
			f_commandRunning = false;

			int channel = GetVariableValue( f_data.paramList[ 0 ] );
			int volume = GetVariableValue( f_data.paramList[ 1 ] );
			sound.effect.SetVolume( (Sound.Effect.Channel)channel, (float)volume * 0.01f, 0.0f );
		}
		
		/// <summary>
		/// ジングルのピッチを設定する
		/// </summary>
		private void Command_JinglePitchSet()
		{
			f_commandRunning = false;

			int channel = GetVariableValue( f_data.paramList[ 0 ] );
			int pitch = GetVariableValue( f_data.paramList[ 1 ] );
			sound.effect.SetPitch( (Sound.Effect.Channel)channel, (float)pitch * 0.01f );
		}
		
		/// <summary>
		/// ジングルの演奏終了を待つ
		/// </summary>
		private void Command_JinglePlayWait()
		{
			// Waits exactly as SePlayWait does, since jingles live on effect channels.
			if( f_skipped == false )
			{
				f_loopEnded = true;
				
				if( sound.effect.IsPlaying( (Sound.Effect.Channel)GetVariableValue( f_data.paramList[ 0 ] ) ) == false )
				{
					f_loopEnded = false;
					f_commandRunning = false;
				}
			}
			else
			{
				f_loopEnded = false;
				f_commandRunning = false;
				sound.effect.Stop( (Sound.Effect.Channel)GetVariableValue( f_data.paramList[ 0 ] ), 0.0f, SoundObject.FadeMode.OutStop );
			}
		}
		
		/// <summary>
		/// ジングル演奏中かどうかを変数に取得する
		/// </summary>
		private void Command_JinglePlayingCheck()
		{
			f_commandRunning = false;
			
			Sound.Effect.Channel channel = (Sound.Effect.Channel)GetVariableValue( f_data.paramList[ 0 ] );
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 1 ], ( sound.effect.IsPlaying( channel ) ? 1 : 0 ) );
		}

		/// <summary>
		/// フェード速度を時間に変換する。
		/// </summary>
		private float ToSoundFadeTime( int fadeSpeed )
		{
			// Maps script fade-speed codes to seconds: 0 gives 2.0, 1 gives 1.0, 2 gives 0.5 and 3
			// gives 5.0. Any other value, including the -1 default used by the sound commands,
			// falls through to 0.
			float fadetime = 0;

			switch( fadeSpeed )
			{
			case 0:	fadetime = 2.0f;	break;
			case 1:	fadetime = 1.0f;	break;
			case 2: fadetime = 0.5f;	break;
			case 3: fadetime = 5.0f;	break;
			}

			return fadetime;
		}
		
		/// <summary>
		/// 汎用シグナルを設定する
		/// </summary>
		private void Command_SignalSet()
		{
			f_commandRunning = false;
			
			// The resolved number is cast to Signal and handed to SetSignal. SignalGet and
			// SignalResetWait later read the result from f_signal.
			SetSignal( (Signal)GetVariableValue( f_data.paramList[ 0 ] ) );
		}
		
		/// <summary>
		/// 汎用シグナルを取得する
		/// </summary>
		private void Command_SignalGet()
		{
			f_commandRunning = false;
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], (int)f_signal );
		}
		
		/// <summary>
		/// 汎用シグナルをリセットする
		/// </summary>
		private void Command_SignalReset()
		{
			f_commandRunning = false;
			SetSignal( Signal.None );
		}
		
		/// <summary>
		/// 汎用シグナルのリセット待ちをする
		/// </summary>
		private void Command_SignalResetWait()
		{
			// Holds the script until f_signal becomes Signal.None again, for example through
			// SignalReset.
			f_loopEnded = true;
			if( f_signal == Signal.None )
			{
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}
		
		/// <summary>
		/// デバッグログ
		/// </summary>
		private void Command_DebugLog()
		{
			// Finishes immediately and writes nothing.
			f_commandRunning = false;
		}

		/// <summary>
		/// デバッグ用のストーリーフラグを再現する
		/// </summary>
		private void Command_DebugStoryFlagCheck()
		{
			f_commandRunning = false;

			// Runs only when a debug script play is requested; otherwise the command finishes with
			// no effect.
			if( Work.debugScriptPlayRequest )
			{
				// Flags 1000 to 1499 and 1600 up to FLAG_NUM - 1 are cleared, while flags 0 to 999
				// and 1500 to 1599 keep their values.
				StoryEventInfo storyEventInfo = Data.GetStoryEventInfo( Work.debugEventID );

				// フラグをリセットする。ストーリーフラグのみ
				for( int flagNo = 1000; flagNo < 1500; flagNo++ )
				{
					Work.playData.ResetFlag( flagNo );
				}
				for( int flagNo = 1600; flagNo < Define.FLAG_NUM; flagNo++ )
				{
					Work.playData.ResetFlag( flagNo );
				}

				// 指定したフラグを立てる
				foreach( int define in storyEventInfo.debugFlagList )
				{
					// Each list entry is a flag define that is mapped to a flag number, and
					// defines with no FlagInfo are skipped.
					FlagInfo flagInfo = Data.GetFlagInfoByDefine( define );
					if( flagInfo != null )
					{
						Work.playData.SetFlag( flagInfo.no );
					}
				}
			}
		}
		
		/// <summary>
		/// デバッグ用のストーリーメンバーを再現する
		/// </summary>
		private void Command_DebugStoryMemberCheck()
		{
			f_commandRunning = false;

			if( Work.debugScriptPlayRequest )
			{
				// All party slots are cleared first, so slots beyond the debug list stay at
				// Character.Type.None.
				for( int i = 0; i < Define.PARTY_MEMBER_NUM; i++ )
				{
					Work.playData.partyMemberTypes[ i ] = Character.Type.None;
				}

				StoryEventInfo storyEventInfo = Data.GetStoryEventInfo( Work.debugEventID );
				int memberTypeCount = storyEventInfo.debugMemberList.Count;

				// The first list entry becomes the player and the rest fill party slots from 0. A
				// list of three sets the player from entry 0 and slots 0 and 1 from entries 1 and
				// 2. An empty list falls back to a fixed player type.
				if( memberTypeCount > 0 )
				{
					Work.playData.playerCharacterType = Data.GetCharacterInfo( storyEventInfo.debugMemberList[ 0 ] ).type;

					for( int i = 1; i < memberTypeCount; i++ )
					{
						Work.playData.partyMemberTypes[ i - 1 ] = Data.GetCharacterInfo( storyEventInfo.debugMemberList[ i ] ).type;
					}
				}
				else
				{
					Work.playData.playerCharacterType = Character.Type.Bakabon;
				}
			}
		}

		/// <summary>
		/// デバッグ用のストーリーイベントを実行する
		/// </summary>
		private void Command_DebugStoryEventCheck()
		{
			f_commandRunning = false;

			if( Work.debugScriptPlayRequest )
			{
				// プレイヤーを該当するイベントの場所へ移動する
				MapData.Event[] events = Work.stage.GetEvent();
				
				// The loop does not stop at a match, so when several events match, the player ends
				// at the last one.
				int eventCount = events.Length;
				bool eventNotFound = true;

				for( int i = 0; i < eventCount; i++ )
				{
					MapData.Event.Type eventType = events[ i ].type;
					
					switch( eventType )
					{
					case MapData.Event.Type.Character:
						{
							// Character events are matched by their script ID, not by their event
							// ID.
							CharacterEventInfo characterEventInfo = Data.GetCharacterEventInfo( events[ i ].ID );
							
							if( characterEventInfo != null && characterEventInfo.scriptID == Work.debugEventID )
							{
								// Chip numbers run row by row, so adding or subtracting the map
								// width moves one row and adding or subtracting 1 moves one
								// column. With width 20 and chip 45, the candidates are 65, 44, 46
								// and 25 in that order.
								Size mapSize = Work.stage.GetMapSize( Stage.Layer.FloorAndWall );
								for( int direction = 0; direction < 4; direction++ )
								{
									int chipNo = events[ i ].chipNo;

									switch( direction )
									{
									case 0: chipNo += mapSize.w; break;
									case 1: chipNo -= 1; break;
									case 2: chipNo += 1; break;
									case 3: chipNo -= mapSize.w; break;
									}

									// The player goes to the first candidate that is not
									// Unmovable. The break leaves only the direction loop.
									if( Work.stage.GetMapChip( chipNo, Stage.Layer.FloorAndWall ).movableDirection != MapChip.MovableDirection.Unmovable )
									{
										CharacterInfo characterInfo = Data.GetCharacterInfo( characterEventInfo.characterID );
										// An existing character of that type is reused; otherwise
										// one is created and typed. Either way it is placed on the
										// event chip, slowed to speed 2.0 and given the event's
										// script.
										Character character = GetCharacter( characterInfo.type );
										if( character == null )
										{
											character = CreateCharacter();
											character.SetType( characterInfo.type );
											character.SetPosition( 0.0f, 0.0f, Define.Z_CHARACTER );
											character.SetPositionByMapChipNo( events[ i ].chipNo );
										}

										character.SetPositionByMapChipNo( events[ i ].chipNo );
										character.SetMoveSpeed( 2.0f );
										character.SetScriptID( characterEventInfo.scriptID );

										Work.player.SetPositionByMapChipNo( chipNo );
										Work.game.SetViewPositionOfStage( Work.player.GetPosition(), true );
										eventNotFound = false;
										break;
									}
								}
							}
							break;
						}
					default:
						{
							// Other event types match when their own ID equals the debug event ID,
							// and the player is then put on the event chip itself.
							if( events[ i ].ID == Work.debugEventID )
							{
								Work.player.SetPositionByMapChipNo( events[ i ].chipNo );
								Work.game.SetViewPositionOfStage( Work.player.GetPosition(), true );
								eventNotFound = false;
							}
							break;
						}
					}
				}

				// Set after the search whether or not a match was found.
				Work.playData.eventRestTime = int.MaxValue;

				if( eventNotFound )
				{
					// The missing event ID is kept in systemErrorOption1 alongside the error code.
					Work.systemError = SystemError.NotFoundEventID;
					Work.systemErrorOption1 = Work.debugEventID;
				}

				// A fade-in of 15 starts only when the transition reports blank, so a screen that
				// is already visible is not faded again.
				if( Work.transition.IsBlank() )
				{
					// フェードインする
					Work.transition.FadeIn( 15 );
				}
			}
		}

		/// <summary>
		/// 変数変更コマンドを実行する。
		/// </summary>
		public void Command_ParamMath()
		{
			// The command's own ID selects the operation in MathCommand, so this one handler
			// serves the set, add, subtract, multiply, divide and modulo commands. paramList[0] is
			// the target variable and paramList[1] is the operand, resolved through
			// GetVariableValue.
			f_commandRunning = false;

			// 変数変更
			MathCommand( f_data.ID, f_data.paramList[ 0 ], GetVariableValue( f_data.paramList[ 1 ] ) );
		}

		/// <summary>
		/// 数値演算をする。
		/// </summary>
		private void MathCommand( int command, int paramNo, int v )
		{
			// The target's current value is read first, so adding 5 to a variable holding 7 stores
			// 12. An unrecognised command leaves the value as read and writes it back unchanged.
			int paramValue = GetVariableValue( paramNo );

			switch( command )
			{
			case RpgScript.COMMAND_PARAM_SET:	paramValue  = v;		break;
			case RpgScript.COMMAND_PARAM_ADD:	paramValue += v;		break;
			case RpgScript.COMMAND_PARAM_SUB:	paramValue -= v;		break;
			case RpgScript.COMMAND_PARAM_MUL:	paramValue *= v;		break;
			case RpgScript.COMMAND_PARAM_DIV:	paramValue /= v;		break;
			case RpgScript.COMMAND_PARAM_MOD:	paramValue %= v;		break;
			}

			// A local number is reduced by LOCAL_VARIABLE_START_ID and indexed in the current
			// script's array, and a global number by GLOBAL_VARIABLE_START_ID. For example,
			// LOCAL_VARIABLE_START_ID + 2 writes index 2. Numbers in neither range are not
			// written.
			if( IsLocalVariable( paramNo ) )
			{
				f_localVariables[ f_scriptNo ][ paramNo - RpgScript.LOCAL_VARIABLE_START_ID ] = paramValue;
			}
			else if( IsGlobalVariable( paramNo ) )
			{
				f_globalVariables[ paramNo - RpgScript.GLOBAL_VARIABLE_START_ID ] = paramValue;
			}
		}

		/// <summary>
		/// パラメータを計算する。
		/// </summary>
		private void Command_ParamCalc()
		{
			f_commandRunning = false;
			
			// The formula is rebuilt as text and evaluated by Calc. The result bypasses
			// MathCommand but is stored under the same local and global rule.
			string recoverdFormula = RecoverFormula( f_data );

			int result = Calc( recoverdFormula );
			
			int paramNo = f_data.paramList[ 0 ];
			if( IsLocalVariable( paramNo ) )
			{
				f_localVariables[ f_scriptNo ][ paramNo - RpgScript.LOCAL_VARIABLE_START_ID ] = result;
			}
			else if( IsGlobalVariable( paramNo ) )
			{
				f_globalVariables[ paramNo - RpgScript.GLOBAL_VARIABLE_START_ID ] = result;
			}
		}

		/// <summary>
		/// 数式を復元する
		/// </summary>
		private string RecoverFormula( RpgScript.Data data )
		{
			string formula = string.Empty;
			// Index 0 is the destination variable, so the formula text starts at index 1.
			for( int i = 1; i < data.paramList.Count; i++ )
			{
				switch( data.paramList[ i ] )
				{
				case RpgScript.CALC_SYMBOL_ADD_ID:	formula += "+";	break;
				case RpgScript.CALC_SYMBOL_SUB_ID:	formula += "-";	break;
				case RpgScript.CALC_SYMBOL_MUL_ID:	formula += "*";	break;
				case RpgScript.CALC_SYMBOL_DIV_ID:	formula += "/";	break;
				case RpgScript.CALC_SYMBOL_PL_ID:	formula += "(";	break;
				case RpgScript.CALC_SYMBOL_PR_ID:	formula += ")";	break;
				// Any non-symbol value is appended as decimal digits without being resolved, so
				// the parameters 5, ADD, 3 give the text 5+3.
				default:			formula += data.paramList[ i ];	break;
				}
			}

			return formula;
		}

		/// <summary>
		/// パラメータを乱数にする。
		/// </summary>
		private void Command_ParamRand()
		{
			f_commandRunning = false;

			// Without the optional parameters the range defaults to 0 and int.MaxValue. The
			// maximum is passed to Random.NextInt before the minimum.
			int max = ( f_data.paramList.Count > 1 ) ? GetVariableValue( f_data.paramList[ 1 ] ) : int.MaxValue;
			int min = ( f_data.paramList.Count > 2 ) ? GetVariableValue( f_data.paramList[ 2 ] ) : 0;
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], Random.NextInt( max, min ) );
		}
		
		/// <summary>
		/// 返り番地を取り置く
		/// </summary>
		private void PushReturnAddress( int address )
		{
			// あまり考えたくないが、大量に参照されたときのために上限を決めています
			if( f_returnAddressIndex < RETURN_ADDRESS_MAX )
			{
				// f_returnAddressIndex points at the next free slot. Once RETURN_ADDRESS_MAX
				// addresses are stored, further pushes are dropped and reported through
				// DebugError.
				f_returnAddresses[ f_returnAddressIndex ] = address;
				f_returnAddressIndex++;
			}
			else
			{
				DebugError( "it has exceeded the upper limit" );
			}
		}
		
		/// <summary>
		/// 返り番地を使う
		/// </summary>
		private int PopReturnAddress()
		{
			// Decrementing first makes the index point at the last pushed address. With nothing
			// pushed it becomes negative and -1 is returned.
			f_returnAddressIndex--;
			if( f_returnAddressIndex >= 0 )
			{
				return f_returnAddresses[ f_returnAddressIndex ];
			}
			else
			{
				return -1;
			}
		}
		
		/// <summary>
		/// フラグを立てる
		/// </summary>
		private void Command_FlagSet()
		{
			f_commandRunning = false;

			// The flag is named by a define value, which GetFlagInfoByDefine maps to the flag
			// number that play data uses.
			int flagDefine = GetVariableValue( f_data.paramList[ 0 ] );

			FlagInfo flagInfo = Data.GetFlagInfoByDefine( flagDefine );
			Work.playData.SetFlag( flagInfo.no );
		}

		/// <summary>
		/// フラグを下ろす
		/// </summary>
		private void Command_FlagReset()
		{
			f_commandRunning = false;

			int flagDefine = GetVariableValue( f_data.paramList[ 0 ] );

			FlagInfo flagInfo = Data.GetFlagInfoByDefine( flagDefine );
			Work.playData.ResetFlag( flagInfo.no );
		}
		
		/// <summary>
		/// フラグの結果を取得する
		/// </summary>
		private void Command_FlagGet()
		{
			f_commandRunning = false;
			
			int flagDefine = GetVariableValue( f_data.paramList[ 0 ] );
			
			FlagInfo flagInfo = Data.GetFlagInfoByDefine( flagDefine );

			// The flag define comes from parameter 0, and parameter 1 names the variable that
			// receives 1 or 0.
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 1 ], ( Work.playData.IsFlagSet( flagInfo.no ) ? 1 : 0 ) );
		}
		
		/// <summary>
		/// マップに行くフラグを立てる
		/// </summary>
		private void Command_FlagSetFromMapID()
		{
			f_commandRunning = false;
			
			int mapID = GetVariableValue( f_data.paramList[ 0 ] );
			
			MapInfo mapInfo = Data.GetMapInfo( mapID );
			
			// Map-entered flags form a block starting at FLAG_MAP_ENTERED_START, one per map
			// serial number, so map serial 4 sets FLAG_MAP_ENTERED_START + 4.
			Work.playData.SetFlag( Define.FLAG_MAP_ENTERED_START + mapInfo.serialNo );
		}
		
		/// <summary>
		/// アイテム名を得る
		/// </summary>
		private void Command_ItemNameGet()
		{
			f_commandRunning = false;
			
			int serialNo = GetVariableValue( f_data.paramList[ 0 ] );
			int stringNo = GetVariableValue( f_data.paramList[ 1 ] );

			ItemInfo itemInfo = Data.GetItemInfoBySerialNo( serialNo );
			
			// Once flag FLAG_ITEM_000_CHECKED + serialNo is set, name2 replaces name. The chosen
			// string goes into slot stringNo of the current script's string table.
			string name = ( Work.playData.IsFlagSet( Define.FLAG_ITEM_000_CHECKED + serialNo ) ) ? itemInfo.name2 : itemInfo.name;
			f_strings[ f_scriptNo ][ stringNo ] = name;
		}
		
		/// <summary>
		/// 登場キャラクター名を得る
		/// </summary>
		private void Command_CharacterNameGet()
		{
			f_commandRunning = false;
			
			Character.Type type = (Character.Type)GetVariableValue( f_data.paramList[ 0 ] );
			int stringNo = GetVariableValue( f_data.paramList[ 1 ] );
			
			// The numeric value of the character type doubles as the serial number for the lookup.
			CharacterInfo characterInfo = Data.GetCharacterInfoBySerialNo( (int)type );

			f_strings[ f_scriptNo ][ stringNo ] = characterInfo.name;
		}
		
		/// <summary>
		/// プレイ時間を取得する
		/// </summary>
		private void Command_PlayTimeGet()
		{
			f_commandRunning = false;
			
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], Work.playData.playTime );
		}
		
		/// <summary>
		/// イベント残り時間をセットする
		/// </summary>
		private void Command_EventRestTimeSet()
		{
			f_commandRunning = false;
			
			// Replaces the rest time with the resolved value. EventRestTimeGet returns it later
			// unless other code changes it in between.
			Work.playData.eventRestTime = GetVariableValue( f_data.paramList[ 0 ] );
		}
		
		/// <summary>
		/// イベント残り時間を取得する
		/// </summary>
		private void Command_EventRestTimeGet()
		{
			f_commandRunning = false;

			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], Work.playData.eventRestTime );
		}
		
		/// <summary>
		/// イベント残り時間の更新を有効にする
		/// </summary>
		private void Command_EventRestTimeUpdateEnable()
		{
			f_commandRunning = false;
			
			// Only the flag is set here; the updating itself is left to code that reads
			// eventRestTimeUpdateEnabled.
			Work.eventRestTimeUpdateEnabled = true;
		}
		
		/// <summary>
		/// イベント残り時間の更新を無効にする
		/// </summary>
		private void Command_EventRestTimeUpdateDisable()
		{
			f_commandRunning = false;
			
			Work.eventRestTimeUpdateEnabled = false;
		}

		/// <summary>
		/// 画面をフェードインする
		/// </summary>
		private void Command_FadeIn()
		{
			// The first call starts the transition, and later calls poll IsPlaying, so the command
			// spans at least two calls. While skipping it finishes at once without fading.
			if( f_skipped == false )
			{
				f_loopEnded = true;
				if( f_commandTime == 0 )
				{
					// The defaults are normal speed and black, and FadeSpeedToTime and
					// ColorNoToColor turn the codes into a duration and a color.
					int fadeSpeed = ( f_data.paramList.Count > 0 ) ? GetVariableValue( f_data.paramList[ 0 ] ) : RpgScript.DEFINE_FADE_SPEED_NORMAL;
					int colorNo = ( f_data.paramList.Count > 1 ) ? GetVariableValue( f_data.paramList[ 1 ] ) : RpgScript.DEFINE_COLOR_BLACK;
					Work.transition.FadeIn( FadeSpeedToTime( fadeSpeed ), ColorNoToColor( colorNo ) );
				}
				else
				{
					if( Work.transition.IsPlaying() == false )
					{
						f_loopEnded = false;
						f_commandRunning = false;
					}
				}
			}
			else
			{
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}

		/// <summary>
		/// 画面をフェードアウトする
		/// </summary>
		private void Command_FadeOut()
		{
			if( f_skipped == false )
			{
				f_loopEnded = true;

				// Follows the same first-call start and later-call polling as FadeIn, but with
				// FadeOut.
				if( f_commandTime == 0 )
				{
					int fadeSpeed = ( f_data.paramList.Count > 0 ) ? GetVariableValue( f_data.paramList[ 0 ] ) : RpgScript.DEFINE_FADE_SPEED_NORMAL;
					int colorNo = ( f_data.paramList.Count > 1 ) ? GetVariableValue( f_data.paramList[ 1 ] ) : RpgScript.DEFINE_COLOR_BLACK;
					Work.transition.FadeOut( FadeSpeedToTime( fadeSpeed ), ColorNoToColor( colorNo ) );
				}
				else
				{
					if( Work.transition.IsPlaying() == false )
					{
						f_loopEnded = false;
						f_commandRunning = false;
					}
				}
			}
			else
			{
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}

		private Color ColorNoToColor( int colorNo )
		{
			// Unknown color numbers return the default Color, which in Unity has all four
			// components at zero.
			Color color = new Color();

			switch( colorNo )
			{
			case RpgScript.DEFINE_COLOR_BLACK:
				{
					color = Color.black;
					break;
				}
			case RpgScript.DEFINE_COLOR_WHITE:
				{
					color = Color.white;
					break;
				}
			case RpgScript.DEFINE_COLOR_POISON_GAS:
				{
					color = Convert.ToColor( 220, 220, 0, 255 );
					break;
				}
			case RpgScript.DEFINE_COLOR_ALERT:
				{
					color = Convert.ToColor( 255, 0, 0, 255 );
					break;
				}
			case RpgScript.DEFINE_COLOR_SWITCH_BLUE:
				{
					color = Convert.ToColor( 0, 0, 256, 255 );
					break;
				}
			case RpgScript.DEFINE_COLOR_SWITCH_RED_AND_BLUE:
				{
					color = Convert.ToColor( 0, 64, 256, 255 );
					break;
				}
			case RpgScript.DEFINE_COLOR_LIGHT_OFF:
				{
					color = Convert.ToColor( 64, 64, 64, 255 );
					break;
				}
			}

			return color;
		}

		private int FadeSpeedToTime( int fadeSpeed )
		{
			// Fast gives 8, normal 15 and slow 30, in the units the transition's FadeIn and
			// FadeOut accept. Unknown codes give 0.
			int time = 0;

			switch( fadeSpeed )
			{
			case RpgScript.DEFINE_FADE_SPEED_FAST:		{ time = 8; break; }
			case RpgScript.DEFINE_FADE_SPEED_NORMAL:		{ time = 15; break; }
			case RpgScript.DEFINE_FADE_SPEED_SLOW:		{ time = 30; break; }
			}

			return time;
		}
		
		/// <summary>
		/// アイテムを追加する
		/// </summary>
		private void Command_ItemAdd()
		{
			f_commandRunning = false;
			
			if( Work.game != null )
			{
				// The requested count is multiplied by itemInfo.num, so adding 2 of an item whose
				// num is 5 puts 10 in the bag. Nothing happens when Work.game is null.
				int serialNo = GetVariableValue( f_data.paramList[ 0 ] );
				int num = GetVariableValue( f_data.paramList[ 1 ] );

				ItemInfo itemInfo = Data.GetItemInfoBySerialNo( serialNo );

				Work.game.AddItemToBag( serialNo, num * itemInfo.num );
			}
		}
		
		/// <summary>
		/// アイテムを削除する
		/// </summary>
		private void Command_ItemRemove()
		{
			f_commandRunning = false;
			
			if( Work.game != null )
			{
				int serialNo = GetVariableValue( f_data.paramList[ 0 ] );
				int num = GetVariableValue( f_data.paramList[ 1 ] );

				ItemInfo itemInfo = Data.GetItemInfoBySerialNo( serialNo );
				// Applies the same multiplication as ItemAdd, so removing 2 of an item whose num
				// is 5 takes away 10.
				Work.game.RemoveItemFromBag( serialNo, num * itemInfo.num );
			}
		}
		
		/// <summary>
		/// アイテムをトレーの位置指定で削除する
		/// </summary>
		private void Command_ItemRemoveByTrayNo()
		{
			f_commandRunning = false;
			
			if( Work.game != null )
			{
				int itemType = GetVariableValue( f_data.paramList[ 0 ] );
				int num = GetVariableValue( f_data.paramList[ 1 ] );
				int trayNo =  GetVariableValue( f_data.paramList[ 2 ] );
				
				// Removal happens only if the tray at trayNo holds the given item type; on a
				// mismatch the command does nothing.
				if( Work.belongingsInBag[ trayNo ].itemType == itemType )
				{
					ItemInfo itemInfo = Data.GetItemInfoBySerialNo( itemType );
					Work.game.RemoveItemFromBagByTrayNo( trayNo, num * itemInfo.num );
				}
			}
		}
		
		/// <summary>
		/// アイテムのカテゴリを取得する
		/// </summary>
		private void Command_ItemCategoryGet()
		{
			f_commandRunning = false;
			
			int serialNo = GetVariableValue( f_data.paramList[ 0 ] );
			
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 1 ], (int)Data.GetItemInfoBySerialNo( serialNo ).category );
		}
		
		/// <summary>
		/// アイテムの取得後のスクリプトIDを取得する
		/// </summary>
		private void Command_ItemAfterObtainScriptIDGet()
		{
			f_commandRunning = false;
			
			int serialNo = GetVariableValue( f_data.paramList[ 0 ] );

			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 1 ], Data.GetItemInfoBySerialNo( serialNo ).afterObtainScripID );
		}
		
		/// <summary>
		/// アイテムを所持しているかどうかを調べる
		/// </summary>
		private void Command_ItemBelongingCheck()
		{
			f_commandRunning = false;
			
			if( Work.game != null )
			{
				int itemType = GetVariableValue( f_data.paramList[ 0 ] );
				int itemNum = GetVariableValue( f_data.paramList[ 1 ] );
				
				// Map and document items are checked first and answered from their own had-flags
				// at the list index, ignoring itemNum. For example, index 3 in mapItemTypeList
				// reads FLAG_MAP_00_HAD + 3. Only other items go to HaveItemInBelonging, and
				// without a game the variable is not written.
				int listIndex = 0;
				listIndex = Work.mapItemTypeList.IndexOf( itemType );
				if( listIndex != -1 )
				{
					MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 2 ], Work.playData.IsFlagSet( Define.FLAG_MAP_00_HAD + listIndex ) ? 1 : 0 );
					return;
				}
				
				listIndex = Work.documentItemTypeList.IndexOf( itemType );
				if( listIndex != -1 )
				{
					MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 2 ], Work.playData.IsFlagSet( Define.FLAG_DOCUMENT_00_HAD + listIndex ) ? 1 : 0 );
					return;
				}

				MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 2 ], Work.game.HaveItemInBelonging( itemType, itemNum ) ? 1 : 0 );
			}
		}
		
		/// <summary>
		/// アイテムを所持制限に達しているかどうかを調べる
		/// </summary>
		private void Command_ItemFullOfBelongingCheck()
		{
			f_commandRunning = false;
			
			// Work.game must be set before this runs.
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], Work.game.IsFullItemOfBag() ? 1 : 0 );
		}
		
		/// <summary>
		/// バッグに追加可能かどうかを調べる
		/// </summary>
		private void Command_ItemAddToBagCheck()
		{
			f_commandRunning = false;
			
			int itemType = GetVariableValue( f_data.paramList[ 0 ] );
			int itemNum = GetVariableValue( f_data.paramList[ 1 ] );

			// Work.game must also be set here. Parameters 0 and 1 are the item type and count, and
			// parameter 2 names the variable that receives 1 or 0.
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 2 ], Work.game.CanAddItemToBag( itemType, itemNum ) ? 1 : 0 );
		}
		
		/// <summary>
		/// アイテムを取得する
		/// </summary>
		private void Command_ItemObtain()
		{
			f_commandRunning = false;
			
			int eventID = GetVariableValue( f_data.paramList[ 0 ] );
			
			ItemEventInfo itemEventInfo = Data.GetItemEventInfo( eventID );
			// Obtaining an item only sets the item event's flag; the bag is not changed here.
			Work.playData.SetFlag( itemEventInfo.flagNo );
		}
		
		/// <summary>
		/// アイテムを取得したのかどうかを変数に格納する
		/// </summary>
		private void Command_ItemObtainedCheck()
		{
			f_commandRunning = false;
			
			int eventID = GetVariableValue( f_data.paramList[ 0 ] );
			
			ItemEventInfo itemEventInfo = Data.GetItemEventInfo( eventID );
			
			// An event ID with no ItemEventInfo leaves the destination variable unchanged.
			if( itemEventInfo != null )
			{
				MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 1 ], Work.playData.IsFlagSet( itemEventInfo.flagNo ) ? 1 : 0 );
			}
		}
		
		/// <summary>
		/// マップIDを取得する
		/// </summary>
		private void Command_MapIDGet()
		{
			f_commandRunning = false;
			
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], Work.playData.currentMapID );
		}
		
		/// <summary>
		/// マップIDを記録する
		/// </summary>
		private void Command_LastMapIDSet()
		{
			f_commandRunning = false;
			
			int mapID = GetVariableValue( f_data.paramList[ 0 ] );
			
			// Stored in play data so that LastMapIDGet can read it back later.
			Work.playData.lastMapID = mapID;
		}
		
		/// <summary>
		/// 記録したマップIDを取得する
		/// </summary>
		private void Command_LastMapIDGet()
		{
			f_commandRunning = false;
			
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 0 ], Work.playData.lastMapID );
		}
		
		/// <summary>
		/// 薬草の回復力を取得する
		/// </summary>
		private void Command_MedicineHealPointGet()
		{
			f_commandRunning = false;
			
			int serialNo = GetVariableValue( f_data.paramList[ 0 ] );
			// Two lookups are chained: serial number to item ID, then item ID to medicine info.
			// The recovery value goes into the variable named by parameter 1.
			MedicineInfo info = Data.GetMedicineInfo( Data.GetItemInfoBySerialNo( serialNo ).ID );
			
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[ 1 ], info.recoveryLifePoint );
		}
	}
}
