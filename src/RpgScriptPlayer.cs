/*
 * Runs a phase-driven script player task whose capacity limits, per-call-level storage and static
 * state shared by every instance are declared here. OnAwake clears the static globals and
 * temporary party arrays once for the whole process, then calls Reset to rebuild this instance's
 * per-call arrays. Each OnUpdate dispatches on the current phase, handing PHASE_PLAY to _Play and
 * PHASE_IDLE to _Idle. _Idle calls Reset again, but only on the first update after the phase is
 * entered.
 */
using UnityEngine;
using System;

namespace Evlelia
{
	public partial class RpgScriptPlayer : Task
	{
		/// <summary>
		/// Each index below SCRIPT_CALL_MAX is one call level, and the same index is used across
		/// f_scripts, f_localVariables, f_strings and f_scriptArgs.
		/// </summary>
		private const int SCRIPT_CALL_MAX = 8;
		private const int SCRIPT_PLAYER_MAX = 4;
		private const int GLOBAL_VARIABLE_MAX = 64;
		private const int LOCAL_VARIABLE_MAX = 64;
		private const int STRING_MAX = 4;
		private const int SCRIPT_ARGS_MAX = 3;
		/// <summary>
		/// Sizes f_returnAddresses, which Reset fills with -1 and indexes through
		/// f_returnAddressIndex.
		/// </summary>
		private const int RETURN_ADDRESS_MAX = 16;

		/// <summary>
		/// Starting value for f_mapChipEffectID, which each instance copies when it is created.
		/// </summary>
		private const int MAP_CHIP_EFFECT_START_ID = 790000;
		public MapChipEffect.Type[] MapChipEffectInfos = {
			MapChipEffect.Type.None
			, MapChipEffect.Type.None
			, MapChipEffect.Type.Grass
			, MapChipEffect.Type.Grass
			, MapChipEffect.Type.GlassBreak_1
			, MapChipEffect.Type.GlassBreak_2
			, MapChipEffect.Type.Water2
			, MapChipEffect.Type.Water2
			, MapChipEffect.Type.Bee
			, MapChipEffect.Type.Bee
			, MapChipEffect.Type.RollingStone_1
			, MapChipEffect.Type.RollingStone_1
			, MapChipEffect.Type.RollingStone_2
			, MapChipEffect.Type.RollingStone_2
			, MapChipEffect.Type.RollingStone_3
			, MapChipEffect.Type.RollingStone_3
			, MapChipEffect.Type.MoveWall_1
			, MapChipEffect.Type.MoveWall_1
			, MapChipEffect.Type.Movegimmick_1
			, MapChipEffect.Type.Movegimmick_1
			, MapChipEffect.Type.Movegimmick_2
			, MapChipEffect.Type.Movegimmick_2
			, MapChipEffect.Type.Light_09
			, MapChipEffect.Type.Light_09
			, MapChipEffect.Type.Light_19
			, MapChipEffect.Type.Light_19
			, MapChipEffect.Type.Map_Yawn_1
			, MapChipEffect.Type.Map_Yawn_1
			, MapChipEffect.Type.Map_Yawn_2
			, MapChipEffect.Type.Map_Yawn_2
			, MapChipEffect.Type.Map_Bakarant_1
			, MapChipEffect.Type.Map_Bakarant_1
			, MapChipEffect.Type.DamageAttack_7
			, MapChipEffect.Type.DamageAttack_7
			, MapChipEffect.Type.DamageBakarant_2
			, MapChipEffect.Type.DamageBakarant_2
			, MapChipEffect.Type.DamageBakarant_3
			, MapChipEffect.Type.DamageBakarant_3
			, MapChipEffect.Type.Map_Yawn_3
			, MapChipEffect.Type.Map_Yawn_3
			, MapChipEffect.Type.DamagePlant_3
			, MapChipEffect.Type.DamagePlant_3
			, MapChipEffect.Type.SpeedLine_1
			, MapChipEffect.Type.SpeedLine_1
			, MapChipEffect.Type.Map_Bakarant_2
			, MapChipEffect.Type.Map_Bakarant_2
			, MapChipEffect.Type.Light_18
			, MapChipEffect.Type.Light_18
			, MapChipEffect.Type.Map_Bakarant_3
			, MapChipEffect.Type.Map_Bakarant_3
			, MapChipEffect.Type.SweatRerere
			, MapChipEffect.Type.SweatRerere
			, MapChipEffect.Type.MapGas
			, MapChipEffect.Type.MapGas
			, MapChipEffect.Type.DamageAttack_7_EV
			, MapChipEffect.Type.DamageAttack_7_EV
			, MapChipEffect.Type.Map_Fountain_1
			, MapChipEffect.Type.Map_Fountain_1
			, MapChipEffect.Type.Map_Fountain_2
			, MapChipEffect.Type.Map_Fountain_2
			, MapChipEffect.Type.Map_Hidden_1
			, MapChipEffect.Type.Map_Hidden_1
			, MapChipEffect.Type.Map_Hidden_2
			, MapChipEffect.Type.Map_Hidden_2
			, MapChipEffect.Type.Map_Waterfall_1
			, MapChipEffect.Type.Map_Waterfall_1
			, MapChipEffect.Type.DamageBlood_2
			, MapChipEffect.Type.DamageBlood_2
		};

		private const int TOUCH_WAIT_TIME = 10;

		/// <summary>
		/// OnUpdate handles only these two phase values, so any other phase number does nothing on
		/// an update.
		/// </summary>
		private const int PHASE_IDLE = 0;
		private const int PHASE_PLAY = 1;

		private RpgScript.Data f_data;

		private int f_scriptNo;
		private int f_commandIndex;
		private int f_commandTime;
		private int f_returnAddressIndex;

		private bool f_ifBranched;
		private int f_selectCaseValue;
		private bool f_selectCaseBranched;
		private bool f_loopEnded;
		private bool f_commandRunning;

		private bool f_playing;
		private bool f_skipEnabled = true;
		private bool f_skipped;

		private int f_messageNo;
		private int f_messageIndex;
		private int f_touchWaitTime;

		private int f_targetEnemyID;

		/// <summary>
		/// Because it is static, the first instance to wake clears the global variables and
		/// temporary party arrays, and later instances keep whatever values are already there.
		/// </summary>
		private static bool f_initGlobalParams = false;
		private static int[] f_globalVariables = new int[GLOBAL_VARIABLE_MAX];

		/// <summary>
		/// The inner arrays of the three jagged per-level arrays below start as null and are only
		/// allocated in Reset, so Reset must run before any of them is indexed.
		/// </summary>
		private RpgScriptPlayer[] f_scriptPlayers = new RpgScriptPlayer[SCRIPT_PLAYER_MAX];
		private RpgScript[] f_scripts = new RpgScript[SCRIPT_CALL_MAX];
		private int[][] f_localVariables = new int[SCRIPT_CALL_MAX][];
		private string[][] f_strings = new string[SCRIPT_CALL_MAX][];
		private int[][] f_scriptArgs = new int[SCRIPT_CALL_MAX][];

		private int[] f_returnAddresses = new int[RETURN_ADDRESS_MAX];
		private int[] f_tempArgs = new int[SCRIPT_ARGS_MAX];

		private int[] f_messageReplaceStringNos = new int[STRING_MAX];
		/// <summary>
		/// -1 is the initial value and is not reassigned anywhere in this code.
		/// </summary>
		private int f_lastMessageIndex = -1;
		private int f_selectMenuAddress = -1;

		private static EventPicture f_eventPicture = null;
		private static MgPartsFit f_mgPartsFit = null;
		private static MgNumericInput f_mgNumericInput = null;
		private static MgAlphabeticInput f_mgAlphabeticInput = null;
		private static Credit f_credit = null;
		private static ScrollBg f_scrollBg = null;

		private static MapObject f_cameraTarget = null;

		private bool f_debugPrintEnabled = true;

		private int f_mapChipEffectID = MAP_CHIP_EFFECT_START_ID;

		private static Character.Type[] f_tempPartyMemberTypes = new Character.Type[Define.PARTY_MEMBER_NUM];
		private static Direction[] f_tempPartyMemberDirections = new Direction[Define.PARTY_MEMBER_NUM];

		private static Signal f_signal = Signal.None;

		/// <summary>
		/// Starts at -1.
		/// </summary>
		private int f_bgmPlayTime = -1;

		private static bool f_stageBgmPlay = true;
		private static bool f_stageEnvironmentalSoundPlay = true;

		public override void OnAwake()
		{
			SetName( "RpgScriptPlayer" );

			if( f_initGlobalParams == false ) {
				f_initGlobalParams = true;

				for( int i = 0 ; i < GLOBAL_VARIABLE_MAX ; i ++ ) {
					f_globalVariables[i] = 0;
				}
				// PARTY_MEMBER_NUM matches the length of both temporary party arrays; changing one size without
				// the other would overrun.
				for( int i = 0 ; i < Define.PARTY_MEMBER_NUM ; i ++ ) {
					f_tempPartyMemberTypes[i] = Character.Type.None;
					f_tempPartyMemberDirections[i] = Direction.Neutral;
				}
			}

			// Runs on every awake, unlike the static block above, so each instance starts with
			// fresh local storage.
			Reset();
		}

		/// <summary>
		/// Replaces the inner arrays with newly allocated ones rather than clearing the old ones in
		/// place. Playback, message and skip fields are not touched here.
		/// </summary>
		private void Reset()
		{
			for( int i = 0 ; i < SCRIPT_CALL_MAX ; i ++ ) {
				// Each of the 8 levels gets 64 locals, 4 string slots and 3 argument slots, which
				// is 512 locals in all.
				f_localVariables[i] = new int[LOCAL_VARIABLE_MAX];
				for( int j = 0 ; j < LOCAL_VARIABLE_MAX ; j ++ ) {
					f_localVariables[i][j] = 0;
				}
				f_strings[i] = new string[STRING_MAX];
				for( int j = 0 ; j < STRING_MAX ; j ++ ) {
					f_strings[i][j] = null;
				}
				f_scriptArgs[i] = new int[SCRIPT_ARGS_MAX];
				for( int j = 0 ; j < SCRIPT_ARGS_MAX ; j ++ ) {
					f_scriptArgs[i][j] = 0;
				}
			}

			for( int i = 0 ; i < RETURN_ADDRESS_MAX ; i ++ ) {
				// -1 marks a return slot that holds no address.
				f_returnAddresses[i] = -1;
			}

			for( int i = 0 ; i < SCRIPT_ARGS_MAX ; i ++ ) {
				f_tempArgs[i] = 0;
			}

			// After these assignments the player points at command 0 with return depth 0, so the
			// next script starts from its first command.
			f_scriptNo = 0;
			f_commandIndex = 0;
			f_commandTime = 0;
			f_returnAddressIndex = 0;

			f_ifBranched = false;
			f_selectCaseValue = 0;
			f_selectCaseBranched = false;
		}

		public override void OnStart()
		{
		}

		public override void OnUpdate()
		{
			// GetPhase comes from the Task base class.
			switch( GetPhase() ) {
			case PHASE_IDLE :
				_Idle();
				break;

			case PHASE_PLAY :
				_Play();
				break;
			}
		}

		private void _Idle()
		{
			// Phase time 0 holds only on the first idle update, so the reset runs once each time
			// the task enters PHASE_IDLE and not on every frame.
			if( GetPhaseTime() == 0 ) {
				Reset();
				// Reset leaves f_skipped alone, so it is cleared here to stop a skip from carrying
				// into the next script.
				f_skipped = false;
			}
		}
	}
}
