/*
 * Runs the game-over sequence as a task whose OnUpdate dispatches each frame on the current phase.
 * OnStart pauses group G, detects a scripted death from three event flags, and, when a save slot
 * is active, marks viewed collection entries, raises that slot's death count and autosaves. The
 * phases then load the telop prefab, play one of two opening timelines, run the game-over script,
 * grant a single continue if none was granted before, and ask whether to continue. The result goes
 * out through an exit code, and _Close restores lighting and character depth before unpausing
 * group A. Dialogs and the shop are held in shared Work fields, so each phase must dispose of what
 * it opened or leave it for _Close.
 */
using UnityEngine;

namespace Evlelia
{
  /// <summary>
  /// ゲームォーバー。
  /// </summary>
  public class GameOver : Task
  {
    /// <summary>
    /// Set through SetExitCode just before PHASE_CLOSE, so the code is in place by the time _Close
    /// calls Exit.
    /// </summary>
    public const int                EXIT_CODE_RETRY   = 0;                  // 終了コード：リトライ。
    public const int                EXIT_CODE_TITLE   = 1;                  // 終了コード：タイトル。
    public const int                EXIT_CODE_CONTINUE= 2;                  // 終了コード：コンティニュー。
    
    /// <summary>
    /// These values only label phases for SetPhase and the switch in OnUpdate; each handler picks
    /// its next phase explicitly, so the numeric order does not define the flow.
    /// </summary>
    private const int               PHASE_RESOURCE_LOAD     = 0;            // フェイズ：リソース読み込み。
    private const int               PHASE_OPEN              = 1;            // フェイズ：開幕。
    /// <summary>
    /// Chosen instead of PHASE_OPEN when any of the poison, plant or house-blast death flags is
    /// set.
    /// </summary>
    private const int               PHASE_EVENT_DEAD_OPEN	  = 2;            // フェイズ：開幕（演出死亡）。
    private const int               PHASE_MESSAGE					  = 3;            // フェイズ：メッセージ。
    /// <summary>
    /// Runs at most once per save data, because it sets continuePresented, which _Message checks
    /// before coming here again.
    /// </summary>
    private const int               PHASE_CONTINUE_PRESENT   = 4;           // フェイズ：コンティニュー付与。
    private const int               PHASE_MENU_SELECT_SHOP  = 5;            // フェイズ：メニュー選択：ショップ。
    private const int               PHASE_MENU_SELECT_CONTINUE= 6;          // フェイズ：メニュー選択：コンティニュー。
    private const int               PHASE_SHOP              = 7;            // フェイズ：ショップ。
    private const int               PHASE_CLOSE             = 8;            // フェイズ：幕閉。

    // アクセッサ。
    protected MenuSprite            f_sprite;                               // スプライト。
    /// <summary>
    /// Set in OnStart when a scripted-death flag is found and never cleared here; it suppresses the
    /// Sad actions and makes GetDiedCharacter return Bakabon.
    /// </summary>
    protected bool                  f_eventDied;


    /// <summary>
    /// コンストラクタ。
    /// </summary>
    public GameOver()
    {
    }


    /// <summary>
    /// 起動時の処理を行います。
    /// </summary>
    public override void OnAwake()
    {
      SetName( "GameOver" );
      // The dialogs opened later copy this task's pause group through GetPauseGroup, so they share
      // group C with it.
      SetPauseGroup( Task.PauseGroup.C, false );
      
      // スプライトを生成する。
      CreateSprite();
    }


    /// <summary>
    /// 開始時の処理を行います。
    /// </summary>
    public override void OnStart()
    {
      // すべての処理を停止する。
      Task.Pause( Task.PauseGroup.G, true );

      // 演出死亡かを判定する。
      if( Work.playData.IsFlagSet( Data.GetFlagInfoByDefine( Define.EVENT_ID_BAKABON_DIED_OF_POISON ).no ) || Work.playData.IsFlagSet( Data.GetFlagInfoByDefine( Define.EVENT_ID_BAKABON_DIED_OF_PLANT ).no ) || Work.playData.IsFlagSet( Data.GetFlagInfoByDefine( Define.EVENT_ID_BAKABON_DIED_OF_HOUSE_BLAST ).no ) )
      {
        // The same three-flag test is repeated in _ResourceLoad to choose the opening phase.
        f_eventDied	= true;
      }

      // Survivors play the Sad action only after an ordinary death; a scripted death leaves them
      // as they are.
      if( !f_eventDied )
      {
        // ベーシックキャラクターが生存している場合、悲しみアクションさせる。
        if( Work.player != null && Work.player.IsDead() == false )
        {
          Work.player.SetAction( MapObject.Action.Sad, false );
        }

        
        // パーティメンバーが生存している場合、悲しみアクションさせる。
        foreach( Character partyMember in Work.partyMembers )
        {
          // Null slots in partyMembers are skipped, and dead members keep their current action.
          if( partyMember != null && partyMember.IsDead() == false )
          {
            partyMember.SetAction( MapObject.Action.Sad, false );
          }
        }
      }


      // Collections, death counts and the autosave are handled only when a save slot is active;
      // with SaveSlot.None only Work.deadCount is raised and nothing is saved.
      if( Work.playData.currentSaveSlot != SaveSlot.None )
      {
        // コレクション更新。
        { 
          // Collection numbers are walked from 0 until Data returns null, so the table's length
          // sets the loop count.
          int collectionEventNo = 0;
          while( true )
          {
            StoryEventInfo storyEventInfo = Data.GetStoryEventInfoByCollectionNo( collectionEventNo );
            
            if( storyEventInfo != null )
            { 
              FlagInfo flagInfo = Data.GetFlagInfoByDefine( storyEventInfo.ID );
              
              if( Work.playData.IsFlagSet( flagInfo.no ) == true )
              {
                // Each int holds 32 flags, for example collectionEventNo 37 sets bit 5 of element
                // 1. Bits are only ORed in, so entries marked in earlier runs stay marked.
                Work.playData.collectionEventVieweds[ collectionEventNo / 32 ] |= ( 1 << ( collectionEventNo % 32 ) );
              }
            }
            else
            {
              break;
            }
            
            ++collectionEventNo;
          }
          
          // Same scan as above, but for event pictures, written into a separate bit array.
          int collectionPictureNo = 0;
          while( true )
          {
            EventPictureInfo eventPictureInfo = Data.GetEventPictureInfoByCollectionNo( collectionPictureNo );
            
            if( eventPictureInfo != null )
            { 
              FlagInfo flagInfo = Data.GetFlagInfoByDefine( eventPictureInfo.ID );
              
              if( Work.playData.IsFlagSet( flagInfo.no ) == true )
              {
                Work.playData.collectionPictureVieweds[ collectionPictureNo / 32 ] |= ( 1 << ( collectionPictureNo % 32 ) );
              }
            }
            else
            {
              break;
            }
            
            ++collectionPictureNo;
          }
        }

        // 死亡カウントを進める。
        ++Work.playData.deadCounts[ (int)Work.playData.currentSaveSlot ];
        

        // セーブスロットにオートセーブする。
        Work.playData.tempSlotSaveDataEnabled = false;
        // Runs after the collection bits and death count are updated, so both are written in this
        // autosave.
        Work.playData.Save( 0 );


        // ゲーム×サクセスAPI送信。
        Work.guaSendDeadCount( Work.playData.deadCounts[ (int)Work.playData.currentSaveSlot ] );
      }
      else
      {
        // 死亡カウントを進める。
        ++Work.deadCount;
        
        
        // ゲーム×サクセスAPI送信。
        Work.guaSendDeadCount( Work.deadCount );
      }
      
      // Sent in both branches, using playData's map ID even when no save slot is active.
      Work.guaSendDeadMap( Work.playData.currentMapID );
    }


    /// <summary>
    /// 更新時の処理を行います。
    /// </summary>
    public override void OnUpdate()
    {
      // Every handler treats GetPhaseTime() == 0 as its first frame after SetPhase and uses later
      // values as frame counts.
      switch( GetPhase() )
      {
      case PHASE_RESOURCE_LOAD	:
        _ResourceLoad();
        break;
      case PHASE_OPEN           :
        _Open();
        break;
      case PHASE_EVENT_DEAD_OPEN:
        _EventDeadOpen();
        break;
      case PHASE_MESSAGE			  :
        _Message();
        break;
      case PHASE_CONTINUE_PRESENT  :
        _ContinuePresent();
        break;
      case PHASE_MENU_SELECT_CONTINUE :
        _MenuSelectContinue();
        break;
      case PHASE_MENU_SELECT_SHOP :
        _MenuSelectShop();
        break;
      case PHASE_SHOP :
        _Shop();
        break;
      case PHASE_CLOSE          :
        _Close();
        break;
      }
    }


    /// <summary>
    /// 破棄時の処理を行います。
    /// </summary>
    public override void OnDestroy()
    {
      // スプライトを削除する。
      DeleteSprite();
    }

    
    /// <summary>
    /// スプライトを生成します。
    /// </summary>
    protected void CreateSprite()
    {
      // スプライトを生成する。
      if( f_sprite == null )
      {
        // The sprite is created hidden at z -1000 on the UI layer; its image is assigned only by
        // SetData in the opening phases, after the prefab has loaded.
        f_sprite = graphic.AddMenuSprite( typeof( MenuSprite ), null );
        f_sprite.SetName( "telop_gameover" );
        f_sprite.SetRenderTarget( Define.LAYER_UI, true );
        f_sprite.SetTextFilterMode( MenuSprite.TextFilterMode.Point );
        f_sprite.SetPosition( 0f, 0f, -1000f );
        f_sprite.Hide();
      }
    }

    
    /// <summary>
    /// スプライトを削除します。
    /// </summary>
    protected void DeleteSprite()
    {
      // Clearing the field after removal lets DeleteSprite run again without removing the sprite
      // twice.
      if( f_sprite != null )
      {
        graphic.RemoveSprite( f_sprite );
        f_sprite = null;
      }
    }


    /// <summary>
    /// リソース読み込み
    /// </summary>
    private void _ResourceLoad()
    {
      // The first frame starts the prefab load, and later frames poll IsLoading until the load
      // finishes.
      if( GetPhaseTime() == 0 )
      {
        // リソース読み込みを開始する。
        resourceLoader.LoadRsPrefab( "MenuPrefabs/Systems/telop_gameover", null );
      }
      else
      {
        // リソース読み込みが終了したか。
        if( !resourceLoader.IsLoading() )
        {
          // フェイズを進める。
					if( Work.playData.IsFlagSet( Data.GetFlagInfoByDefine( Define.EVENT_ID_BAKABON_DIED_OF_POISON ).no ) || Work.playData.IsFlagSet( Data.GetFlagInfoByDefine( Define.EVENT_ID_BAKABON_DIED_OF_PLANT ).no ) || Work.playData.IsFlagSet( Data.GetFlagInfoByDefine( Define.EVENT_ID_BAKABON_DIED_OF_HOUSE_BLAST ).no ) )
					{
						// Same flag test as OnStart, so this matches f_eventDied.
						SetPhase( PHASE_EVENT_DEAD_OPEN );
					}
					else
					{
						SetPhase( PHASE_OPEN );
					}
        }
      }
    }


    /// <summary>
    /// 開幕
    /// </summary>
    private void _Open()
    {
      // Timeline in frames: 0 starts a 60-frame dim to ambient alpha 0.9, 30 shows the telop and
      // plays the jingle, 90 pushes dead characters back, and 150 moves on to the message.
      if( GetPhaseTime() == 0 )
      {
        // フェードアウトを開始する。
        Work.stageLight.SetAmbientColor( 0, 0, 0 );
        Work.stageLight.MoveAmbientAlpha( 0.9f, 60, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None );
      }
      else if( GetPhaseTime() == 30 )
      {
        // GAME OVERを表示する。
        f_sprite.SetData( "MenuPrefabs/Systems/telop_gameover" );
        f_sprite.Show();
        sound.effect.Play( Define.JINGLE_GAMEOVER, false, 0f, 0f, 0f );
      }
      else if( GetPhaseTime() == 90 )
      {
        // 死亡キャラクターを見えなくする。
        float adjustZ					= -4900.1f;

        // Only dead characters are shifted, by -4900.1 on z relative to their current depth;
        // _Close later sets every character's z to 3900.1 instead of reversing this offset.
        if( Work.player != null && Work.player.IsDead() == true )
        {
          Vector3 position			= Work.player.GetPosition();
          Work.player.SetPosition( position.x, position.y, position.z + adjustZ );
        }

        foreach( Character partyMember in Work.partyMembers )
        {
          if( partyMember != null && partyMember.IsDead() == true )
          {
            Vector3 position			= partyMember.GetPosition();
            partyMember.SetPosition( position.x, position.y, position.z + adjustZ );
          }
        }
      }
      else if( GetPhaseTime() == 90 + 60 )
      {
        // フェイズを進める。
        SetPhase( PHASE_MESSAGE );
      }
    }


    /// <summary>
    /// 開幕（イベント死亡）
    /// </summary>
    private void _EventDeadOpen()
    {
			// Poison and plant deaths follow the normal timeline but move the player without
			// checking IsDead, and no party members are moved.
			if( Work.playData.IsFlagSet( Data.GetFlagInfoByDefine( Define.EVENT_ID_BAKABON_DIED_OF_POISON ).no ) || Work.playData.IsFlagSet( Data.GetFlagInfoByDefine( Define.EVENT_ID_BAKABON_DIED_OF_PLANT ).no ) )
			{
				if( GetPhaseTime() == 0 )
				{
					// フェードアウトを開始する。
					Work.stageLight.SetAmbientColor( 0, 0, 0 );
					Work.stageLight.MoveAmbientAlpha( 0.9f, 60, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None );
				}
				else if( GetPhaseTime() == 30 )
				{
					// GAME OVERを表示する。
					f_sprite.SetData( "MenuPrefabs/Systems/telop_gameover" );
					f_sprite.Show();
					sound.effect.Play( Define.JINGLE_GAMEOVER, false, 0f, 0f, 0f );
				}
				else if( GetPhaseTime() == 30 + 60 )
				{
					// 死亡キャラクターを見えなくする。
					float adjustZ					= -4900.1f;

					// The player is moved whether or not IsDead reports a death, because the death
					// here is scripted.
					if( Work.player != null )
					{
						Vector3 position			= Work.player.GetPosition();
						Work.player.SetPosition( position.x, position.y, position.z + adjustZ );
					}
				}
				else if( GetPhaseTime() == 30 + 60 + 60 )
				{
					// フェイズを進める。
					SetPhase( PHASE_MESSAGE );
				}
			}
			else
			{
				// House-blast branch: the limit timer is hidden, ambient alpha jumps to 1 with
				// duration 0, and the screen fades in from white over 15 frames. The telop appears
				// at frame 15, the message starts at frame 135, and no characters are moved.
				if( GetPhaseTime() == 0 )
				{
					Work.limitTimer.Hide();

					// フェードアウトを開始する。
					Work.stageLight.SetAmbientColor( 0, 0, 0 );
					Work.stageLight.MoveAmbientAlpha( 1f, 0, Mathf.InterpolationMode.Linear, Mathf.InterpolationLoopType.None );
					Work.transition.FadeIn( 15, Color.white );
				}
				else if( GetPhaseTime() == 15 )
				{
					// GAME OVERを表示する。
					f_sprite.SetData( "MenuPrefabs/Systems/telop_gameover" );
					f_sprite.Show();
					sound.effect.Play( Define.JINGLE_GAMEOVER, false, 0f, 0f, 0f );
				}
				else if( GetPhaseTime() == 15 + 120 )
				{
					// フェイズを進める。
					SetPhase( PHASE_MESSAGE );
				}
			}
    }


    /// <summary>
    /// メッセージ。
    /// </summary>
    private void _Message()
    {
      if( GetPhaseTime() == 0 )
      {
        // Starts the game-over script, then passes the dead character's type as argument 0.
        Work.rpgScriptPlayer.Play( Define.EVENT_ID_GAME_OVER );
        Work.rpgScriptPlayer.SetArgs( 0, (int)GetDiedCharacter() );
      }
      else
      {
        if( !Work.rpgScriptPlayer.IsPlaying() )
        {
          // After the script ends: a granted continue that is still unused leads to the continue
          // question, a continue never granted leads to the grant, and a granted continue with a
          // count of 0 or less ends with EXIT_CODE_RETRY.
          if( Work.playData.continuePresented == true && Work.playData.continueCount > 0 )
          {
            SetPhase( PHASE_MENU_SELECT_CONTINUE );
          }
          else if( Work.playData.continuePresented == false )
          {
            SetPhase( PHASE_CONTINUE_PRESENT );
          }
          else
          {
            SetExitCode( EXIT_CODE_RETRY );
            SetPhase( PHASE_CLOSE );
          }
        }
      }
    }


    /// <summary>
    /// コンティニュー付与。
    /// </summary>
    private void _ContinuePresent()
    {
      // A null okDialog marks the first pass through this phase. The flag, the extra continue and
      // the save are all applied before the dialog opens.
      if( Work.okDialog == null )
      {
        Work.playData.continuePresented = true;
        
        ++Work.playData.continueCount;
        Work.playData.Save( 0 );
        
        sound.effect.Play( Define.SE_JOY, false, 0f, 0f, 0f );
        Work.okDialog = AddTask( typeof( OKDialog ) ) as OKDialog;
        Work.okDialog.SetMessage( Data.GetText( 1440 ) );
        Work.okDialog.Open();
      }
      else if( Work.okDialog.IsMenuDecided() )
      { 
        // Once a choice is made, the dialog is closed, then on a later frame exited and cleared,
        // before the continue question is asked.
        if( Work.okDialog.IsOpened() == true )
        {
          Work.okDialog.Close();
        }
        else if( Work.okDialog.IsClosed() == true )
        {
          Work.okDialog.Exit();
          Work.okDialog = null;

          SetPhase( PHASE_MENU_SELECT_CONTINUE );
        }
      }
    }


    /// <summary>
    /// メニュー選択：コンティニュー。
    /// </summary>
    private void _MenuSelectContinue()
    {
      if( GetPhaseTime() == 0 )
      {
        sound.effect.Play( Define.SE_QUESTION, false, 0f, 0f, 0f );
        Work.yesNoDialog = AddTask( typeof( YesNoDialog ) ) as YesNoDialog;
        Work.yesNoDialog.SetPauseGroup( GetPauseGroup(), false );
        string text								= Data.GetText( 1250 );
        // The text's "<N>" placeholder is replaced with the current continue count.
        text											= text.Replace( "<N>", ""+Work.playData.continueCount );
        Work.yesNoDialog.SetMessage( text );
        Work.yesNoDialog.SetMenuLabel( Dialog.Menu.Yes, Data.GetText( 1251 ) );
        Work.yesNoDialog.SetMenuLabel( Dialog.Menu.No, Data.GetText( 2080 ) );
        Work.yesNoDialog.Open();
      }
      else if( Work.yesNoDialog.IsMenuDecided() )
      {
        // The dialog is not closed here; _Close exits whatever yes/no dialog is left.
        switch( Work.yesNoDialog.GetSelectedMenu() )
        {
        case Dialog.Menu.Yes:
          
          // コンティニュー回数を減らす。
          --Work.playData.continueCount;
          // The spent continue is saved before the CONTINUE exit code is set.
          Work.playData.Save( 0 );
          
          SetExitCode( EXIT_CODE_CONTINUE );
          SetPhase( PHASE_CLOSE );
          break;
        case Dialog.Menu.No:
          
          SetExitCode( EXIT_CODE_RETRY );
          SetPhase( PHASE_CLOSE );
          break;
        }
          
          
      }
    }


    /// <summary>
    /// メニュー選択：ショップ。
    /// </summary>
    private void _MenuSelectShop()
    {
      if( GetPhaseTime() == 0 )
      {
        sound.effect.Play( Define.SE_QUESTION, false, 0f, 0f, 0f );
        // Yes leads to the shop phase and No ends with EXIT_CODE_TITLE.
        Work.yesNoDialog = AddTask( typeof( YesNoDialog ) ) as YesNoDialog;
        Work.yesNoDialog.SetPauseGroup( GetPauseGroup(), false );
        Work.yesNoDialog.SetMessage( Data.GetText( 1230 ) );
        Work.yesNoDialog.SetMenuLabel( Dialog.Menu.Yes, Data.GetText( 1231 ) );
        Work.yesNoDialog.SetMenuLabel( Dialog.Menu.No, Data.GetText( 1232 ) );
        Work.yesNoDialog.Open();
      }
      else if( Work.yesNoDialog.IsMenuDecided() )
      {
        switch( Work.yesNoDialog.GetSelectedMenu() )
        {
        case Dialog.Menu.Yes:
          SetPhase( PHASE_SHOP );
          break;
        case Dialog.Menu.No:
          SetExitCode( EXIT_CODE_TITLE );
          SetPhase( PHASE_CLOSE );
          break;
        }
      }
    }


    /// <summary>
    /// ショップ。
    /// </summary>
    private void _Shop()
    {
      // The yes/no dialog from the shop question is closed and disposed over several frames before
      // the shop task is created.
      if( Work.yesNoDialog != null )
      {
        if( Work.yesNoDialog.IsOpened() == true )
        { 
          Work.yesNoDialog.Close();
        }
        else if( Work.yesNoDialog.IsClosed() == true )
        { 
          Work.yesNoDialog.Exit();
          Work.yesNoDialog = null;
        }
      }
      else
      { 
        if( Work.shop == null )
        {
          Work.shop = AddTask( typeof( Shop ) ) as Shop;
          // The shop is created once and opened with item type 1; this phase then waits for it to
          // exit.
          Work.shop.SetShopItemType( 1 );
        }
        else
        {
          if( Work.shop.IsExited() == true )
          {
            Work.shop = null;

            // After the shop, the continue question is asked if any continues remain; otherwise
            // the shop question is asked again.
            if( Work.playData.continueCount > 0 )
            {
              SetPhase( PHASE_MENU_SELECT_CONTINUE );
            }
            else
            {
              SetPhase( PHASE_MENU_SELECT_SHOP );
            }
          }
        }
      }
    }


    /// <summary>
    /// 幕閉。
    /// </summary>
    private void _Close()
    {
      // Frame 0 starts a 15-frame fade-out; cleanup waits until the transition stops playing.
      if( GetPhaseTime() == 0 )
      {
        // フェードアウトを開始する。
        Work.transition.FadeOut( 15 );
      }
      else
      {
        // フェードアウトが終了した。
        if( !Work.transition.IsPlaying() )
        {
          // マップの環境光を戻す。
          MapInfo mapInfo					= Data.GetMapInfo(Work.playData.currentMapID);

          // Ambient colour comes from the current map's data; with no MapInfo the dimmed lighting
          // is left as it is.
          if( mapInfo != null )
          {
            Work.stageLight.SetAmbientColor( mapInfo.stageLightColorR, mapInfo.stageLightColorG, mapInfo.stageLightColorB );
            Work.stageLight.SetAmbientAlpha( 0 );
          }

          // キャラクターを見えるようにする。
          float adjustZ					= 3900.1f;

          if( Work.player != null )
          {
            Vector3 position			= Work.player.GetPosition();
            // z is set to the fixed value 3900.1 for every character, living or dead, rather than
            // adding back the earlier offset.
            Work.player.SetPosition( position.x, position.y, adjustZ );
          }

          foreach( Character partyMember in Work.partyMembers )
          {
            if( partyMember != null )
            {
              Vector3 position			= partyMember.GetPosition();
              partyMember.SetPosition( position.x, position.y, adjustZ );
            }
          }

          // ダイアログを削除する。
          if( Work.yesNoDialog != null )
          {
            // Clears a yes/no dialog left open by the continue question so the shared Work field
            // is empty for later use.
            Work.yesNoDialog.Exit();
            Work.yesNoDialog = null;
          }

          // タスクを起動する。
          Task.Pause( Task.PauseGroup.A, false );

          // 終了する。
          Exit();
        }
      }
    }


    /// <summary>
    /// 死亡したキャラクターの種別を取得します。
    /// </summary>
    /// <returns>種別。</returns>
    private Character.Type GetDiedCharacter()
    {
      // Order of choice: a scripted death gives Bakabon, then the player if dead, then the first
      // dead party member, and otherwise None.
      if( f_eventDied == true )
      {
        return Character.Type.Bakabon;
      }

      Character.Type type				= Character.Type.None;

      if( Work.player.IsDead() == true )
      {
        type								= Work.player.GetType();
      }
      else
      {
        foreach( Character partyMember in Work.partyMembers )
        {
          if( partyMember != null && partyMember.IsDead() == true )
          {
            type							= partyMember.GetType();
            break;
          }
        }
      }
      
      return type;
    }
  }
}
