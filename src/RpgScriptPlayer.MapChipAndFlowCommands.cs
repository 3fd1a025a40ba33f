/*
 * Carries out the script commands for map chips, map chip effects, stage BGM and ambient sound,
 * stage lighting, waits, If/ElseIf/Else and SelectCase branching, Goto/Gosub, script calls and
 * child script players. Each handler reads its operands from f_data.paramList, usually resolving
 * them through GetVariableValue, and stores results in script variables with MathCommand and
 * COMMAND_PARAM_SET. Most handlers clear f_commandRunning on entry. The wait handlers set
 * f_loopEnded each tick and clear both flags only once their condition holds or f_skipped is set.
 * The branch and flow handlers move f_commandIndex and f_data through f_scripts[f_scriptNo], while
 * calls and returns share a return-address stack and the per-level f_scriptArgs.
 */
using UnityEngine;

namespace Evlelia {
public partial class RpgScriptPlayer : Task {
	// ------------
	void Command_MapChipGet() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			// The layer operand is a plain number cast to Stage.Layer. The cell index below is
			// row-major: with a map width of 20, x = 3 and y = 2 give 2 * 20 + 3 = 43.
			Stage.Layer layer = (Stage.Layer)GetVariableValue( f_data.paramList[0] );
			int x = GetVariableValue( f_data.paramList[1] );
			int y = GetVariableValue( f_data.paramList[2] );
			
			TiledMap	map = Work.stage.GetTiledMap( layer );
			MapChip		mapChip = map.GetMapChip( y * map.GetMapSize().w + x );
			// The chip's imageNo is written into the variable named by the fourth operand.
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[3], mapChip.imageNo ); 
		}
	}
	
	void Command_MapChipShow() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			Stage.Layer layer = (Stage.Layer)GetVariableValue( f_data.paramList[0] );
			int x = GetVariableValue( f_data.paramList[1] );
			int y = GetVariableValue( f_data.paramList[2] );
			
			TiledMap	map = Work.stage.GetTiledMap( layer );
			// The cell index is built as in Command_MapChipGet, so the same x, y pair addresses
			// the same chip.
			map.ShowMapChip( y * map.GetMapSize().w + x );
		}
	}
	
	void Command_MapChipHide() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			Stage.Layer layer = (Stage.Layer)GetVariableValue( f_data.paramList[0] );
			int x = GetVariableValue( f_data.paramList[1] );
			int y = GetVariableValue( f_data.paramList[2] );
			
			TiledMap	map = Work.stage.GetTiledMap( layer );
			map.HideMapChip( y * map.GetMapSize().w + x );
		}
	}
	
	void Command_SpecifiedMapChipNoAdd() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			Stage.Layer layer = (Stage.Layer)GetVariableValue( f_data.paramList[0] );
			int addNo = GetVariableValue( f_data.paramList[1] );
			// Every operand after the layer and the add amount is an image number to match. These
			// are compared as raw values without GetVariableValue.
			int num = f_data.paramList.Count - 2;

			TiledMap map = Work.stage.GetTiledMap( layer );
			
			int size = map.GetMapSize().w * map.GetMapSize().h;
			// Each cell is visited once. The break below stops the inner loop after the first
			// match, so a chip only ever gets addNo added one time. For example, with addNo 10 and
			// match list 5, 15, a chip at 5 becomes 15 and is not raised again to 25.
			for ( int i = 0; i < size; i ++ ) {
				MapChip	chip = map.GetMapChip( i );
				
				for ( int j = 0; j < num; j ++ ) {
					if ( chip.imageNo == f_data.paramList[ j + 2 ] ) {
						map.SetMapChipImage( i, chip.imageNo + addNo );
						break;
					}
				}
			}
		}
	}
	
	void Command_MapChipEffectEntry() {
		f_commandRunning = false;
		
		if ( !f_skipped ) {
			if ( Work.stage != null ) {
				int	typeNo = GetVariableValue( f_data.paramList[0] );
				int intensity = GetVariableValue( f_data.paramList[1] );
				int num = GetVariableValue( f_data.paramList[2] );
				// Operands 3 and 4 are optional. Delay defaults to 0 and size to 390000, which the
				// call below divides by 100 to get 3900.0.
				int delay = f_data.paramList.Count > 3 ? GetVariableValue( f_data.paramList[3] ) : 0;
				int size = f_data.paramList.Count > 4 ? GetVariableValue( f_data.paramList[4] ) : 390000;
				
				// The effect info is taken from slot typeNo * 2 plus an offset from
				// Random.NextInt(1, 0). Intensity and num are scaled by 1/100, so 150 becomes 1.5.
				MapChipEffect effect = Work.stage.EntryMapChipEffect( MapChipEffectInfos[ typeNo * 2 + Random.NextInt( 1, 0 ) ], (float)intensity / 100.0f, (float)num / 100.0f, (float)size / 100.0f, delay, true );
				
				// A sixth operand asks for an ID. The effect gets the current f_mapChipEffectID,
				// that number goes into the named variable, and the counter then advances, so IDs
				// handed out in a row are consecutive.
				if ( f_data.paramList.Count > 5 ) {
					effect.SetUniqueID( f_mapChipEffectID );
					MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[5], f_mapChipEffectID );
					f_mapChipEffectID++;
				}
			}
		}
	}
	
	void Command_MapChipEffectEntryOnMapChip() {
		f_commandRunning = false;
		
		if ( !f_skipped ) {
			if ( Work.stage != null ) {
				int	typeNo = GetVariableValue( f_data.paramList[0] );
				int x = GetVariableValue( f_data.paramList[1] );
				int y = GetVariableValue( f_data.paramList[2] );
				int delay = f_data.paramList.Count > 3 ? GetVariableValue( f_data.paramList[3] ) : 0;
				int size = f_data.paramList.Count > 4 ? GetVariableValue( f_data.paramList[4] ) : 390000;
				
				// Unlike Command_MapChipEffectEntry, x and y are passed unscaled in the two
				// position slots, and the last argument is true.
				MapChipEffect effect = Work.stage.EntryMapChipEffect( MapChipEffectInfos[ typeNo * 2 + Random.NextInt( 1, 0 ) ], (float)x, (float)y, (float)size / 100.0f, delay, true );
				
				if ( f_data.paramList.Count > 5 ) {
					effect.SetUniqueID( f_mapChipEffectID );
					MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[5], f_mapChipEffectID );
					f_mapChipEffectID++;
				}
			}
		}
	}
	
	void Command_MapChipEffectEntryOnScreen() {
		f_commandRunning = false;
		
		if ( !f_skipped ) {
			if ( Work.stage != null ) {
				int	typeNo = GetVariableValue( f_data.paramList[0] );
				int x = GetVariableValue( f_data.paramList[1] );
				int y = GetVariableValue( f_data.paramList[2] );
				int delay = f_data.paramList.Count > 3 ? GetVariableValue( f_data.paramList[3] ) : 0;
				int size = f_data.paramList.Count > 4 ? GetVariableValue( f_data.paramList[4] ) : 390000;
				
				// Here x and y are divided by 100 (250 becomes 2.5), and the last argument is
				// false, which sets this call apart from the on-map variant.
				MapChipEffect effect = Work.stage.EntryMapChipEffect( MapChipEffectInfos[ typeNo * 2 + Random.NextInt( 1, 0 ) ], (float)x / 100.0f, (float)y / 100.0f, (float)size / 100.0f, delay, false );
				
				if ( f_data.paramList.Count > 5 ) {
					effect.SetUniqueID( f_mapChipEffectID );
					MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[5], f_mapChipEffectID );
					f_mapChipEffectID++;
				}
			}
		}
	}
	
	void Command_MapChipEffectRemove() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			// Unlike the ID and type variants below, this call takes no operand.
			Work.stage.RemoveMapChipEffect();
		}
	}
	
	// ユニークIDでマップチップエフェクトを削除（改造スクリプト用）
	void Command_MapChipEffectRemoveByEffectID() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			int	id = GetVariableValue( f_data.paramList[0] );
			
			// The ID is the number a prior entry command stored in its sixth-operand variable.
			Work.stage.RemoveMapChipEffectByUniqueID( id );
		}
	}
	
	void Command_MapChipEffectRemoveByEffectType() {
		f_commandRunning = false;
	
		if ( Work.stage != null ) {
			int	typeNo = GetVariableValue( f_data.paramList[0] );
			
			// Only the entry at typeNo * 2 is passed, with no random offset added.
			Work.stage.RemoveMapChipEffectByType( MapChipEffectInfos[ typeNo * 2 ] );
		}
	}
	
	void Command_MapChipEffectSetToSameEffect() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			int from = GetVariableValue( f_data.paramList[0] );
			int to = GetVariableValue( f_data.paramList[1] );
			
			// The loop covers Stage.Layer values 0 through 3. Every chip on those layers whose
			// effectType equals from is changed to to.
			for ( int i = 0; i < 4; i++ ) {
				TiledMap map = Work.stage.GetTiledMap( (Stage.Layer)i );
			
				MapChip[]	mapChips = map.GetMapChips();
				foreach( MapChip mapChip in mapChips ) {
					if ( mapChip.effectType == from ) {
						mapChip.effectType = to;
					}
				}
			}
		}
	}
	
	void Command_MapChipSoundSetToSameSound() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			// Both operands go through Data.ToSoundNo before they are compared, so the script
			// gives numbers in the form that function accepts, not raw soundNo values.
			int from = Data.ToSoundNo( GetVariableValue( f_data.paramList[0] ) );
			int to = Data.ToSoundNo( GetVariableValue( f_data.paramList[1] ) );
			
			for ( int i = 0; i < 4; i++ ) {
				TiledMap map = Work.stage.GetTiledMap( (Stage.Layer)i );
			
				MapChip[]	mapChips = map.GetMapChips();
				foreach( MapChip mapChip in mapChips ) {
					if ( mapChip.soundNo == from ) {
						mapChip.soundNo = to;
					}
				}
			}
		}
	}
	
	void Command_MovableTypeSet() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			int	x = GetVariableValue( f_data.paramList[0] );
			int y = GetVariableValue( f_data.paramList[1] );
			
			MapChip.MovableDirection mov = (MapChip.MovableDirection)GetVariableValue( f_data.paramList[2] );
			
			// The movable direction is written to the same cell on all four layers.
			// Command_MovableTypeGet reads it back from FloorAndWall only.
			for ( int i = 0; i < 4; i++ ) {
				TiledMap	map = Work.stage.GetTiledMap( (Stage.Layer)i );
				MapChip		mapChip = map.GetMapChip( y * map.GetMapSize().w + x );
				mapChip.movableDirection = mov;
			}
		}
	}
	
	void Command_MovableTypeGet() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			int	x = GetVariableValue( f_data.paramList[0] );
			int y = GetVariableValue( f_data.paramList[1] );
			
			TiledMap	map = Work.stage.GetTiledMap( Stage.Layer.FloorAndWall );
			MapChip		mapChip = map.GetMapChip( y * map.GetMapSize().w + x );
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[2], (int)mapChip.movableDirection );
		}
	}
	
	void Command_StageBgmPlay() {
		f_commandRunning = false;
		
		// マップのBGMを再生する
		// スクリプトではステージBGMとしてBGMの大分類を管理する
		if ( f_stageBgmPlay ) {
			if ( Work.stage != null ) {
				MapInfo	mapInfo = Data.GetMapInfo( Work.stage.GetMapNo() );
				
				int bgmNo = mapInfo.bgmNo;
				// If the map's BGM number matches Work.playBgmNo, the track keeps playing and only
				// its volume is set again in the else branch.
				if ( bgmNo != Work.playBgmNo ) {
					if ( sound.stream.IsPlaying( Work.streamSoundChannel ) ) {
						// The current stream is faded out with a 1.0 argument before the channel
						// is dropped.
						sound.stream.Stop( Work.streamSoundChannel, 1.0f, SoundObject.FadeMode.OutStop );
					}
				
					// The channel is reset to Error first, so a negative bgmNo leaves nothing
					// playing and no stale channel.
					Work.streamSoundChannel = Sound.Stream.Channel.Error;
					if ( bgmNo >= 0 ) {
						Work.streamSoundChannel = sound.stream.Play( mapInfo.bgmNo, true, 0.0f, 0.0f, 0.0f, Sound.Stream.Channel.Error );
						
						// bgmVolume is scaled by 0.01, so 100 becomes 1.0 and 50 becomes 0.5.
						sound.stream.SetVolume( Work.streamSoundChannel, mapInfo.bgmVolume * 0.01f, 0.0f ); 
					}
					
					// The number is recorded even when it is negative, so calling this again on
					// the same map does not stop and restart anything.
					Work.playBgmNo = bgmNo;
					
				}
				else {
					sound.stream.SetVolume( Work.streamSoundChannel, mapInfo.bgmVolume * 0.01f, 0.0f ); 
				}
			}
		}
	}
	
	void Command_StageBgmStop() {
		f_commandRunning = false;
		
		// After this, the next Command_StageBgmPlay finds a different number (unless the map's
		// bgmNo is 255) and starts playback again.
		Work.playBgmNo = 255;
		
		if ( sound.stream.IsPlaying( Work.streamSoundChannel ) ) {
			sound.stream.Stop( Work.streamSoundChannel, 1.0f, SoundObject.FadeMode.OutStop );
		}
		
		Work.streamSoundChannel = Sound.Stream.Channel.Error;
	}
	
	void Command_StageBgmVolumeSet() {
		f_commandRunning = false;
		int vol = GetVariableValue( f_data.paramList[0] );
		
		// The volume operand is a percentage scaled by 0.01. It goes to whichever channel
		// Work.streamSoundChannel holds, which is Error after a stop.
		sound.stream.SetVolume( Work.streamSoundChannel, vol * 0.01f, 0.0f );
	}
	
	void Command_StageBgmPlayEnable() {
		f_commandRunning = false;
		f_stageBgmPlay = true;
	}
	
	void Command_StageBgmPlayDisable() {
		f_commandRunning = false;
		f_stageBgmPlay = false;
	}
	
	void Command_StageEnvironmentalSoundPlay() {
		f_commandRunning = false;
		
		// マップの環境音を再生する
		// スクリプトではステージ環境音として環境音の大分類を管理する
		if ( f_stageEnvironmentalSoundPlay ) {
			if ( Work.stage != null ) {
				MapInfo	mapInfo = Data.GetMapInfo( Work.stage.GetMapNo() );
				
				int environmentalNo = mapInfo.environmentalSoundNo;
				if ( environmentalNo != Work.playEnvSoundNo ) {
					if ( sound.effect.IsPlaying( Work.envSoundChannel ) ) {
						sound.effect.Stop( Work.envSoundChannel, 1.0f, SoundObject.FadeMode.OutStop );
					}
				
					Work.envSoundChannel = Sound.Effect.Channel.Error;
					if ( environmentalNo >= 0 ) {
						Work.envSoundChannel = sound.effect.Play( mapInfo.environmentalSoundNo, true, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error );
						sound.effect.SetVolume( Work.envSoundChannel, mapInfo.environmentalSoundVolume * 0.01f, 0.0f ); 
					}
					
					Work.playEnvSoundNo = environmentalNo;
				}
				else {
					sound.effect.SetVolume( Work.envSoundChannel, mapInfo.environmentalSoundVolume * 0.01f, 0.0f ); 
				}
			}
		}
	}
	
	void Command_StageEnvironmentalSoundStop() {
		f_commandRunning = false;
		
		// Like Command_StageBgmStop, this makes the next Command_StageEnvironmentalSoundPlay start
		// the map's sound again.
		Work.playEnvSoundNo = 255;
		
		if ( sound.effect.IsPlaying( Work.envSoundChannel ) ) {
			sound.effect.Stop( Work.envSoundChannel, 1.0f, SoundObject.FadeMode.OutStop );
		}
		
		Work.envSoundChannel = Sound.Effect.Channel.Error;
	}
	
	void Command_StageEnvironmentalSoundVolumeSet() {
		f_commandRunning = false;
		int vol = GetVariableValue( f_data.paramList[0] );
		
		sound.effect.SetVolume( Work.envSoundChannel, vol * 0.01f, 0.0f );
	}
	
	void Command_StageEnvironmentalSoundPlayEnable() {
		f_commandRunning = false;
		f_stageEnvironmentalSoundPlay = true;
	}
	
	void Command_StageEnvironmentalSoundPlayDisable() {
		f_commandRunning = false;
		f_stageEnvironmentalSoundPlay = false;
	}
	
	void Command_StageLightPeripheralSetting() {
		f_commandRunning = false;
		
		// The map's color values are passed through unchanged. Alpha is multiplied by about 1/255,
		// so 255 gives 1.0 and 128 about 0.502. Size is scaled by 0.01.
		if ( Work.stage != null && Work.stageLight != null ) {
			MapInfo	mapInfo = Data.GetMapInfo( Work.stage.GetMapNo() );

			Work.stageLight.SetPeripheralColor( mapInfo.stageLightColorR, mapInfo.stageLightColorG, mapInfo.stageLightColorB );
			Work.stageLight.SetPeripheralAlpha( (float)mapInfo.stageLightAlpha * 0.00392156862745098f );
			Work.stageLight.SetPeripheralSize( (float)mapInfo.stageLightSize * 0.01f );
		}
	}

	void Command_MapSizeGet() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			TiledMap	map = Work.stage.GetTiledMap( Stage.Layer.FloorAndWall );
			// The width and height of the FloorAndWall layer go into the first and second operand
			// variables.
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], map.GetMapSize().w );
			MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], map.GetMapSize().h );
		}
	}
	
	void Command_TypeWriterShow() {
		f_commandRunning = false;
		
		if ( Work.stage != null ) {
			Work.stage.ShowTypeWriter();
		}
	}
	
	void Command_StageLightAmbientColorSet() {
		f_commandRunning = false;
		
		if ( Work.stageLight != null ) {
			int colorNo = GetVariableValue( f_data.paramList[0] );
			
			UnityEngine.Color	c = ColorNoToColor( colorNo );
			
			// Each Color channel is multiplied by 255 and truncated, so 1.0 gives 255 and 0.5
			// gives 127.
			Work.stageLight.SetAmbientColor( (int)(c.r * 255.0f), (int)(c.g * 255.0f), (int)(c.b * 255.0f) );
		}
	}
	
	void Command_StageLightAmbientAlphaSet() {
		f_commandRunning = false;
		
		if ( Work.stageLight != null ) {
			int alpha = GetVariableValue( f_data.paramList[0] );
			
			// Multiplying by about 1/255 turns a script alpha of 255 into 1.0 and 51 into 0.2.
			Work.stageLight.SetAmbientAlpha( (float)alpha * 0.00392156862745098f );
		}
	}
	
	void Command_StageLightAmbientShow() {
		f_commandRunning = false;
		
		if ( Work.stageLight != null ) {
			Work.stageLight.ShowAmbient();
		}
	}
	
	void Command_StageLightAmbientHide() {
		f_commandRunning = false;
		
		if ( Work.stageLight != null ) {
			Work.stageLight.HideAmbient();
		}
	}
	
	void Command_StageLightAmbientAlphaMove() {
		f_commandRunning = false;
		
		if ( Work.stageLight != null ) {
			int alpha = GetVariableValue( f_data.paramList[0] );
			int duration = GetVariableValue( f_data.paramList[1] );
			
			// Operands 2 and 3 are optional. Without them the move uses Linear and no looping.
			Mathf.InterpolationMode interpolationMode =  f_data.paramList.Count > 2 ? ToInterpolationMode( GetVariableValue( f_data.paramList[2] ) ) : Mathf.InterpolationMode.Linear;
			Mathf.InterpolationLoopType interpolationLoopType = f_data.paramList.Count > 3 ? ToInterpolationLoopType( GetVariableValue( f_data.paramList[3] ) ) : Mathf.InterpolationLoopType.None;
			// The target alpha is scaled as in Command_StageLightAmbientAlphaSet. Duration is
			// passed through unconverted.
			Work.stageLight.MoveAmbientAlpha( (float)alpha * 0.00392156862745098f, duration, interpolationMode, interpolationLoopType );
		}
	}
	
	/// <summary>
	/// Maps a script interpolation number to Mathf.InterpolationMode. Any number without a case,
	/// such as a negative or anything above 30, falls back to Linear.
	/// </summary>
	Mathf.InterpolationMode ToInterpolationMode( int modeNo ) {
		
		Mathf.InterpolationMode	interpolationMode = Mathf.InterpolationMode.Linear;
		
		switch( modeNo ) {
		case 0:
			interpolationMode = Mathf.InterpolationMode.Linear;
			break;
		
		case 1:
			interpolationMode = Mathf.InterpolationMode.Add;
			break;
		
		case 2:
			interpolationMode = Mathf.InterpolationMode.Sub;
			break;
		
		case 3:
			interpolationMode = Mathf.InterpolationMode.Spring;
			break;
		
		case 4:
			interpolationMode = Mathf.InterpolationMode.Add;
			break;
		
		case 5:
			interpolationMode = Mathf.InterpolationMode.Sub;
			break;
		
		case 6:
			interpolationMode = Mathf.InterpolationMode.InOutQuad;
			break;
		
		case 7:
			interpolationMode = Mathf.InterpolationMode.InCubic;
			break;
		
		case 8:
			interpolationMode = Mathf.InterpolationMode.OutCubic;
			break;
		
		case 9:
			interpolationMode = Mathf.InterpolationMode.InOutCubic;
			break;
		
		case 10:
			interpolationMode = Mathf.InterpolationMode.InQuart;
			break;
		
		case 11:
			interpolationMode = Mathf.InterpolationMode.OutQuart;
			break;
		
		case 12:
			interpolationMode = Mathf.InterpolationMode.InOutQuart;
			break;
		
		case 13:
			interpolationMode = Mathf.InterpolationMode.InQuint;
			break;
		
		case 14:
			interpolationMode = Mathf.InterpolationMode.OutQuint;
			break;
		
		case 15:
			interpolationMode = Mathf.InterpolationMode.InOutQuint;
			break;
		
		case 16:
			interpolationMode = Mathf.InterpolationMode.InSine;
			break;
		
		case 17:
			interpolationMode = Mathf.InterpolationMode.OutSine;
			break;
		
		case 18:
			interpolationMode = Mathf.InterpolationMode.InOutSine;
			break;
		
		case 19:
			interpolationMode = Mathf.InterpolationMode.InExpo;
			break;
		
		case 20:
			interpolationMode = Mathf.InterpolationMode.OutExpo;
			break;
		
		case 21:
			interpolationMode = Mathf.InterpolationMode.InOutExpo;
			break;
		
		case 22:
			interpolationMode = Mathf.InterpolationMode.InCirc;
			break;
		
		case 23:
			interpolationMode = Mathf.InterpolationMode.OutCirc;
			break;
		
		case 24:
			interpolationMode = Mathf.InterpolationMode.InOutCirc;
			break;
		
		case 25:
			interpolationMode = Mathf.InterpolationMode.InBounce;
			break;
		
		case 26:
			interpolationMode = Mathf.InterpolationMode.OutBounce;
			break;
		
		case 27:
			interpolationMode = Mathf.InterpolationMode.InBack;
			break;
		
		case 28:
			interpolationMode = Mathf.InterpolationMode.OutBack;
			break;
		
		case 29:
			interpolationMode = Mathf.InterpolationMode.InOutBack;
			break;
		
		case 30:
			interpolationMode = Mathf.InterpolationMode.OutElastic;
			break;
		}
		
		return interpolationMode;
	}
	
	/// <summary>
	/// Any loop number other than the three RpgScript constants gives None.
	/// </summary>
	Mathf.InterpolationLoopType ToInterpolationLoopType( int loopTypeNo ) {
		
		Mathf.InterpolationLoopType	interpolationLoopType = Mathf.InterpolationLoopType.None;
		
		switch( loopTypeNo ) {
		case RpgScript.DEFINE_INTERPOLATION_LOOP_TYPE_NONE:
			interpolationLoopType = Mathf.InterpolationLoopType.None;
			break;
		
		case RpgScript.DEFINE_INTERPOLATION_LOOP_TYPE_LOOP:
			interpolationLoopType = Mathf.InterpolationLoopType.Loop;
			break;
		
		case RpgScript.DEFINE_INTERPOLATION_LOOP_TYPE_PING_PONG:
			interpolationLoopType = Mathf.InterpolationLoopType.PingPong;
			break;
		}
		
		return interpolationLoopType;
	}
	
	void Command_StageLightAmbientAlphaMoveWait() {
		// f_loopEnded is set on every tick while the ambient alpha is moving. Both flags are
		// cleared on the first tick it is not.
		f_loopEnded = true;
		
		if ( !Work.stageLight.IsAmbientAlphaMoving() ) {
			f_loopEnded = false;
			f_commandRunning = false;
		}
	}
	
	void Command_StageLightAmbientAlphaMoveCheck() {
		f_commandRunning = false;
		
		// Writes 1 while the ambient alpha is moving and 0 otherwise. This lets a script poll
		// instead of blocking the way the wait command does.
		MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], Work.stageLight.IsAmbientAlphaMoving() ? 1 : 0 );
	}
	
	void Command_StageLightPeripheralColorSet() {
		f_commandRunning = false;
		
		if ( Work.stageLight != null ) {
			int colorNo = GetVariableValue( f_data.paramList[0] );
			
			UnityEngine.Color	c = ColorNoToColor( colorNo );
			
			Work.stageLight.SetPeripheralColor( (int)(c.r * 255.0f), (int)(c.g * 255.0f), (int)(c.b * 255.0f) );
		}
	}
	
	void Command_StageLightPeripheralAlphaSet() {
		f_commandRunning = false;
		
		if ( Work.stageLight != null ) {
			int alpha = GetVariableValue( f_data.paramList[0] );
			
			Work.stageLight.SetPeripheralAlpha( (float)alpha * 0.00392156862745098f );
		}
	}
	
	void Command_StageLightPeripheralShow() {
		f_commandRunning = false;
		
		if ( Work.stageLight != null ) {
			Work.stageLight.ShowPeripheral();
		}
	}
	
	void Command_StageLightPeripheralHide() {
		f_commandRunning = false;
		
		if ( Work.stageLight != null ) {
			Work.stageLight.HidePeripheral();
		}
	}
	
	void Command_StageLightPeripheralAlphaMove() {
		f_commandRunning = false;
		
		if ( Work.stageLight != null ) {
			int alpha = GetVariableValue( f_data.paramList[0] );
			int duration = GetVariableValue( f_data.paramList[1] );
			
			Mathf.InterpolationMode interpolationMode = f_data.paramList.Count > 2 ? ToInterpolationMode( GetVariableValue( f_data.paramList[2] ) ) : Mathf.InterpolationMode.Linear;
			Mathf.InterpolationLoopType interpolationLoopType =  f_data.paramList.Count > 3 ? ToInterpolationLoopType( GetVariableValue( f_data.paramList[3] ) ) : Mathf.InterpolationLoopType.None;
			// The optional operands and scaling match Command_StageLightAmbientAlphaMove.
			Work.stageLight.MovePeripheralAlpha( (float)alpha * 0.00392156862745098f, duration, interpolationMode, interpolationLoopType );
		}
	}
	
	void Command_StageLightPeripheralAlphaMoveWait() {
		f_loopEnded = true;
		
		// Polls like Command_StageLightAmbientAlphaMoveWait, but checks the peripheral alpha
		// instead.
		if ( !Work.stageLight.IsPeripheralAlphaMoving() ) {
			f_loopEnded = false;
			f_commandRunning = false;
		}
	}
	
	void Command_StageLightPeripheralAlphaMovingCheck() {
		f_commandRunning = false;
		
		MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], Work.stageLight.IsPeripheralAlphaMoving() ? 1 : 0 );
	}
	
	void Command_StageLightPeripheralSizeSet() {
		f_commandRunning = false;
		
		if ( Work.stageLight != null ) {
			int size = GetVariableValue( f_data.paramList[0] );
			
			// Size is a percentage: 150 becomes 1.5.
			Work.stageLight.SetPeripheralSize( (float)size * 0.01f );
		}
	}
	
	void Command_Exit() {
		f_commandRunning = false;
		
		// f_loopEnded is set along with Stop so that nothing further runs in this pass.
		f_loopEnded = true;
		Stop();
	}
	
	// ------------
	void Command_TimeWait() {
		if ( !f_skipped ) {
			f_loopEnded = true;
		
			// On the first tick the operand is resolved and written back into paramList[0]. Later
			// ticks then compare f_commandTime with that number directly. For example, a variable
			// holding 60 ends the wait once f_commandTime reaches 60.
			if ( f_commandTime == 0 ) {
				int time = GetVariableValue( f_data.paramList[0] );
				f_data.paramList[0] = time;
			}
			
			if ( f_commandTime >= f_data.paramList[0] ) {
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}
		else {
			// When skipping, the wait ends at once whatever its operand.
			f_loopEnded = false;
			f_commandRunning = false;
		}
	}
	
	void Command_TouchWait() {
		if ( !f_skipped ) {
			f_loopEnded = true;
		
			// タッチかボタンを押すか、なのだが、ボタンを拾いやすいように[3ds操作マニュアル]の通り押しっぱなしでもイイ事にしておく
			if ( input.touchPanel.GetTouchStatus( 0 ) == TouchPanel.TouchStatus.Ended || input.joypad.IsButtonDown( Joypad.Button.A ) || input.joypad.IsAnyButtonDown() ) {
				f_loopEnded = false;
				f_commandRunning = false;
			}
		}
		else {
			// As in Command_TimeWait, skipping ends the wait without checking for input.
			f_loopEnded = false;
			f_commandRunning = false;
		}
	}
	
	// ------------
	void Command_If() {
		f_commandRunning = false;
		
		bool	isBranch = false;
		
		if ( f_data.ID == RpgScript.COMMAND_IF ) {	// If文
			// Only a real If sets f_ifBranched. ElseIf and Else read the value it left.
			f_ifBranched = true;
		}
		// The Else command only checks whether the earlier If already took a branch, so no
		// values are compared here.
		if ( f_data.ID != RpgScript.COMMAND_ELSE ) {	// 直前のIfが成立してるかのチェックだけの、Elseの時は、直接値の比較はしない
			if ( f_ifBranched == true ) {
				// Operand 1 is the comparison operator constant and is used raw. The two sides are
				// resolved through GetVariableValue.
				isBranch = Comparison( GetVariableValue( f_data.paramList[0] ) , f_data.paramList[1], GetVariableValue( f_data.paramList[2] ) );
			}
		}
	
		// If、またはElseIfが成立しなかった時は、対応するCase、ElseIf、EndIfのコマンド段階まで進める
		if ( !isBranch ) {
			// The scan reads forward with f_commandIndex++, so f_commandIndex ends up just past
			// the command it stops on, and f_data holds that command. nestNum skips inner If
			// blocks. For example, false If, If, EndIf, EndIf goes to nestNum 1, then back to 0,
			// then stops at the outer EndIf.
			int		nestNum = 0;
			bool	isEnd = false;
			while( true ) {
				f_data = f_scripts[ f_scriptNo ].GetData( f_commandIndex++ );
			
				switch ( f_data.ID ) {
				case RpgScript.COMMAND_IF:	// Ifネスト
					nestNum ++;
					break;
				
				case RpgScript.COMMAND_ELSEIF:	// ElseIf
					if ( nestNum == 0 ) {
						// Setting this re-runs Command_If on the ElseIf, so its condition
						// is tested.
						f_commandRunning = true;
						isEnd = true;
					}
					break;
				
				case RpgScript.COMMAND_ENDIF:	// EndIf
					if ( nestNum == 0 ) {
						isEnd = true;
					}
					// When the matching EndIf is at level 0, nestNum drops to -1, but the loop
					// exits right after, so the value is unused.
					nestNum --;
					break;
				
				case RpgScript.COMMAND_ELSE:	// Else
					// An Else stops the scan only while f_ifBranched is true, and the
					// commands after it run as the branch body.
					if ( f_ifBranched && nestNum == 0 ) {
						isEnd = true;
					}
					break;
				}
			
				if ( isEnd ) {
					break;
				}
			}
		}
	}
	
	// 変数と指定した数値を比較。
	bool Comparison( int leftNum , int operators, int rightNum ) {
		bool	isBranch = false; 
		
		switch( operators ) {
		case RpgScript.COMPARISON_SYMBOL_EQ:	// ==
			if ( leftNum == rightNum ) {
				isBranch = true;
			}
			break;
		
		case RpgScript.COMPARISON_SYMBOL_NE:	// !=
			if ( leftNum != rightNum ) {
				isBranch = true;
			}
			break;
		
		case RpgScript.COMPARISON_SYMBOL_LT:	// <
			if ( leftNum < rightNum ) {
				isBranch = true;
			}
			break;
		
		case RpgScript.COMPARISON_SYMBOL_LE:	// <=
			if ( leftNum <= rightNum ) {
				isBranch = true;
			}
			break;
		
		case RpgScript.COMPARISON_SYMBOL_GT:	// >
			if ( leftNum > rightNum ) {
				isBranch = true;
			}
			break;
		
		case RpgScript.COMPARISON_SYMBOL_GE:	// >=
			if ( leftNum >= rightNum ) {
				isBranch = true;
			}
			break;
		}
		
		return isBranch;
	}
	
	void Command_SelectCase() {
		// The test value is resolved once and kept in f_selectCaseValue, which the later Case
		// commands compare against.
		f_selectCaseValue = GetVariableValue( f_data.paramList[0] );
		f_selectCaseBranched = true;
	
		// SelectCase分のコマンドポインタ移動
		bool	scanning = true;
		// The scan goes to the first Case, CaseIs, CaseTo or CaseElse with no nesting count,
		// leaving f_data on that command. f_commandRunning is not changed here.
		while( scanning ) {
			f_data = f_scripts[ f_scriptNo ].GetData( f_commandIndex++ );
		
			switch ( f_data.ID ) {
			case RpgScript.COMMAND_CASE:
			case RpgScript.COMMAND_CASE_IS:
			case RpgScript.COMMAND_CASE_TO:
			case RpgScript.COMMAND_CASE_ELSE:
				scanning = false;
				break;
			}
		}
	}

	void Command_Case() {
		f_commandRunning = false;
		
		bool	isBranch = false;
		if ( f_selectCaseBranched == true ) {
			switch( f_data.ID ) {
			case RpgScript.COMMAND_CASE:
				// Plain Case matches if any operand equals the value. Operands are compared raw,
				// not through GetVariableValue.
				foreach( int elem in f_data.paramList ) {
					if ( elem == f_selectCaseValue ) {
						isBranch = true;
						break;
					}
				}
				break;
			
			case RpgScript.COMMAND_CASE_IS:
				// For CaseIs, operand 0 is the operator and operand 1 the resolved right-hand
				// side, so "Is < 10" matches a value of 9.
				isBranch = Comparison( f_selectCaseValue, f_data.paramList[0], GetVariableValue( f_data.paramList[1] ) );
				break;
			
			case RpgScript.COMMAND_CASE_TO:
				int num1 = GetVariableValue( f_data.paramList[0] );
				int num2 = GetVariableValue( f_data.paramList[1] );
				// The range is inclusive: with bounds 3 and 7, the values 3 and 7 both match and 8
				// does not.
				if ( f_selectCaseValue >= num1 && f_selectCaseValue <= num2 ) {
					isBranch = true;
				}
				break;
			}
		}
	
		// 成立しない時は、対応するコマンド段階まで進める
		if ( !isBranch ) {
			// CaseElse, and any other ID not listed, leaves isBranch false and lands here. Nested
			// SelectCase blocks are skipped by nestNum in the same way Command_If skips nested
			// Ifs.
			int		nestNum = 0;
			bool	isEnd = false;
			while( true ) {
				f_data = f_scripts[ f_scriptNo ].GetData( f_commandIndex++ );
			
				switch ( f_data.ID ) {
				case RpgScript.COMMAND_SELECT_CASE:	// SelectCase
					nestNum ++;
					break;
				
				case RpgScript.COMMAND_CASE:
				case RpgScript.COMMAND_CASE_IS:
				case RpgScript.COMMAND_CASE_TO:
					if ( nestNum == 0 ) {
						// As with ElseIf, this leaves f_commandRunning set with f_data on the next
						// Case, so its test is run next.
						f_commandRunning = true;
						isEnd = true;
					}
					break;
				
				case RpgScript.COMMAND_END_SELECT:	// EndSelect
					if ( nestNum == 0 ) {
						isEnd = true;
					}
					nestNum --;
					break;
				
				case RpgScript.COMMAND_CASE_ELSE:
					// CaseElse ends the scan with f_commandRunning still false, so the commands
					// after it become the branch body.
					if ( f_selectCaseBranched && nestNum == 0 ) {
						isEnd = true;
					}
					break;
				}
			
				if ( isEnd ) {
					break;
				}
			}
		}
	}
	
	// ------------
	// ラベルまで飛ばす
	void Command_Goto() {
		f_commandRunning = false;
		
		if ( f_data.ID == RpgScript.COMMAND_GOSUB ) {
			// Only Gosub saves the current f_commandIndex. Command_Return pops it to carry on from
			// there.
			PushReturnAddress( f_commandIndex );	// Gotoの戻りアドレスを登録
		}
		
		// The label operand is looked up raw in the current script and is not resolved through
		// GetVariableValue.
		f_commandIndex = f_scripts[ f_scriptNo ].GetLabelIndex( f_data.paramList[0] );
	}
	
	void Command_Return() {
		
		f_commandRunning = false;
				
		// Used by both Gosub and Call returns, so the stack must be popped in the same order it
		// was pushed.
		f_commandIndex = PopReturnAddress();
	}
	
	// ------------
	// IDで参照するスクリプトに飛ばす。スクリプト切り替え
	void Command_Jump() {
		f_commandRunning = false;
	
		int nextID = GetVariableValue( f_data.paramList[0] );
		
		// Arguments are resolved into f_tempArgs before f_scriptNo changes. Operands the command
		// does not supply become 0: Call id, 7 gives 7, 0, 0 and so on.
		for ( int i = 0; i < SCRIPT_ARGS_MAX; i ++ ) {
			f_tempArgs[i] = f_data.paramList.Count > i + 1 ? GetVariableValue( f_data.paramList[i + 1] ) : 0;
		}
		
		if ( f_data.ID == RpgScript.COMMAND_CALL ) {	// スクリプト引き継ぎ付き
			PushReturnAddress( f_commandIndex );
			// Call keeps the current script, saves the return address and starts the new script
			// one level up. Jump instead stops everything and replaces it.
			f_scriptNo++;
		}
		else {							// スクリプト全体を引き継ぐ
			Stop();
		}
	
		Play( nextID );
		
		// SetArgs writes into f_scriptArgs[f_scriptNo], so the arguments must be copied after Play
		// so they land in the new script's level.
		for ( int i = 0; i < SCRIPT_ARGS_MAX; i ++ ) {
			SetArgs( i, f_tempArgs[i] );
		}
	}
	
	public void SetArgs( int argsNo, int v ) {
		f_scriptArgs[ f_scriptNo ][ argsNo ] = v;
	}
	
	void Command_Back() {
		f_commandRunning = false;
		
		// The current level is cleared before dropping back, and the return address pushed by
		// Command_Jump's Call path is then restored.
		f_scripts[ f_scriptNo ] = null; 
		f_scriptNo--;
	
		f_commandIndex = PopReturnAddress();
	}
	
	// スクリプト2階層目以下だったら戻る、1階層目だったら終了した時の動作
	void Command_BackOrExit() {
		f_commandRunning = false;
		// Level 0 has no caller to return to, so this behaves like Command_Exit there.
		if ( f_scriptNo > 0 ) {
			f_scripts[ f_scriptNo ] = null; 
			f_scriptNo--;
	
			f_commandIndex = PopReturnAddress();
		}
		else {
			f_loopEnded = true;
			Stop();
		}
	}
	
	void Command_ArgsGet() {
		f_commandRunning = false;
		
		for ( int i = 0; i < SCRIPT_ARGS_MAX; i ++ ) {
			// Argument i is copied only if the command has an operand i to receive it. Two
			// operands get arguments 0 and 1.
			if ( f_data.paramList.Count >= i + 1 ) {
				MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[i], f_scriptArgs[ f_scriptNo ][i] );
			}
		}
	}
	
	void Command_ScriptIDGet() {
		f_commandRunning = false;
		
		MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[0], f_scripts[ f_scriptNo ].GetID() );
	}
	
	void Command_ScriptPlay() {
		f_commandRunning = false;
		
		int scriptPlayerNo = GetVariableValue( f_data.paramList[0] );
		int scriptID = GetVariableValue( f_data.paramList[1] );
		
		for ( int i = 0; i < SCRIPT_ARGS_MAX; i ++ ) {
			// Child arguments start at operand 2, after the player slot and script ID, and default
			// to 0.
			f_tempArgs[i] = f_data.paramList.Count > i + 2 ? GetVariableValue( f_data.paramList[i + 2] ) : 0;
		}
		
		// Any player already in the slot is exited and replaced, so each slot holds at most one
		// child.
		if ( f_scriptPlayers[ scriptPlayerNo ] != null ) {
			f_scriptPlayers[ scriptPlayerNo ].Exit();	
			f_scriptPlayers[ scriptPlayerNo ] = null;	
		}
		
		f_scriptPlayers[ scriptPlayerNo ] = AddTask( typeof( RpgScriptPlayer ) ) as RpgScriptPlayer;
		// The child is put in pause group C with false, and then started.
		f_scriptPlayers[ scriptPlayerNo ].SetPauseGroup( PauseGroup.C, false );
		f_scriptPlayers[ scriptPlayerNo ].Play( scriptID );
		
		for ( int i = 0; i < SCRIPT_ARGS_MAX; i ++ ) {
			// The arguments are set after Play, matching the order used in Command_Jump.
			f_scriptPlayers[ scriptPlayerNo ].SetArgs( i, f_tempArgs[i] );
		}
	}
	
	void Command_ScriptStop() {
		f_commandRunning = false;
		
		int scriptPlayerNo = GetVariableValue( f_data.paramList[0] );
		
		if ( f_scriptPlayers[ scriptPlayerNo ] != null ) {
			f_scriptPlayers[ scriptPlayerNo ].Exit();
			f_scriptPlayers[ scriptPlayerNo ] = null;	
		}
	}
	
	void Command_ScriptWait() {
		f_loopEnded = true;
	
		// As in Command_TimeWait, the slot number is resolved on the first tick and stored back
		// into paramList[0].
		if ( f_commandTime == 0 ) {
			int scriptPlayerNo = GetVariableValue( f_data.paramList[0] );
			f_data.paramList[0] = scriptPlayerNo;
		}
		
		// The wait ends on the first tick the child in that slot is no longer playing.
		if ( !f_scriptPlayers[ f_data.paramList[0] ].IsPlaying() ) {
			f_loopEnded = false;
			f_commandRunning = false;
		}
	}
	
	void Command_ScriptPause() {
		f_commandRunning = false;
		
		int scriptPlayerNo = GetVariableValue( f_data.paramList[0] );
		
		if ( f_scriptPlayers[ scriptPlayerNo ] != null ) {
			// The second operand pauses when it equals 1. Any other value passes false.
			f_scriptPlayers[ scriptPlayerNo ].Pause( GetVariableValue( f_data.paramList[1] ) == 1 );
		}
	}
	
	void Command_ScriptPlayingCheck() {
		f_commandRunning = false;
	
		int scriptPlayerNo = GetVariableValue( f_data.paramList[0] );
		
		int playing = 0;
		if ( f_scriptPlayers[ scriptPlayerNo ] != null ) {
			// An empty slot reports 0, the same as a finished one.
			playing = f_scriptPlayers[ scriptPlayerNo ].IsPlaying() ? 1 : 0;
		}
		
		MathCommand( RpgScript.COMMAND_PARAM_SET, f_data.paramList[1], playing );
	}
	
	void Command_EventPlay() {
		f_commandRunning = false;
		
		int eventNo = GetVariableValue( f_data.paramList[0] );
		
		if ( Work.game != null ) {
			// The event number is resolved from its operand and handed to Work.game, if there is
			// one.
			Work.game.PlayEvent( eventNo );
		}
	}
}
}
