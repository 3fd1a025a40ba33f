/*
 * Runs the title screen as a phase-driven task: OnUpdate dispatches on the current phase, and each
 * phase handler does its setup on the update where the phase time is zero, then polls until it can
 * call SetPhase to move on. The flow goes from resource loading to opening fade-in, then a timed
 * demo, then an optional store connection, then a wait screen that either opens the title menu and
 * returns, or fades out and exits. Two MenuSprite instances are shared by all phases; they are
 * created in OnAwake and removed in OnDestroy. Store callbacks chain consume requests and update
 * the purchase bit flags in Work.playData.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evlelia
{
  //========================================================================================
  /// <summary>
  /// タイトル
  /// </summary>
  //========================================================================================
  public class Title : Task
  {
    //==============================================================
    // 定数
    //==============================================================

    //--------------------------------------------------------------
    /// <summary>
    /// スプライトのインデックス
    /// </summary>
    //--------------------------------------------------------------
    private const int                   SPRITE_LR                   = 0;
    /// <summary>
    /// Indices into f_sprites: the LR sprite carries the interactive title layout, and the HR
    /// sprite carries the version text on a separate render target.
    /// </summary>
    private const int                   SPRITE_HR                   = 1;
    /// <summary>
    /// Sizes f_sprites and bounds the create and delete loops, so it must stay one past the highest
    /// sprite index.
    /// </summary>
    private const int                   SPRITE_NUM                  = 2;

    //--------------------------------------------------------------
    /// <summary>
    /// フェーズ定義
    /// </summary>
    //--------------------------------------------------------------
    private const int                   PHASE_RESOURCE_LOAD         = 0;    // リソース読み込み
    /// <summary>
    /// Phase values are only meaningful through OnUpdate's switch; PHASE_STORE_CONNECT is reached
    /// only from _Demo, and PHASE_MENU only from _Wait.
    /// </summary>
    private const int                   PHASE_OPEN                  = 1;    // 開始
    private const int                   PHASE_DEMO                  = 2;    // デモ
    private const int                   PHASE_WAIT                  = 3;    // 待機
    private const int                   PHASE_MENU                  = 4;    // メニュー
    private const int                   PHASE_CLOSE                 = 5;    // 終了
    private const int                   PHASE_STORE_CONNECT         = 6;    // ストア接続

    //--------------------------------------------------------------
    // GUI
    //--------------------------------------------------------------
    private const string                TOUCH_START_PREFAB_NAME     = "touch_start";
    /// <summary>
    /// Child names inside the LR title layout, toggled with Show and Hide by name.
    /// </summary>
    private const string                CONNECTING_PREFAB_NAME      = "connecting";

    //==============================================================
    // クラス変数
    //==============================================================
    private MenuSprite[]                f_sprites = null;

    /// <summary>
    /// Passed as a whole to the resource loader in _ResourceLoad; _Open later binds the first two
    /// entries by the same path strings, so they must be loaded before that phase.
    /// </summary>
    private static string[] SpritePrefabNames = {
      "MenuPrefabs/Subs/sub_title",
      "MenuPrefabs/Subs/sub_title_hr",
      "MenuPrefabs/Subs/sub_menu",
      "MenuPrefabs/Subs/sub_collection_top",
      "MenuPrefabs/Subs/sub_collection_still",
      "MenuPrefabs/Subs/sub_collection_event",
      "MenuPrefabs/Subs/sub_collection_event_table",
      "SpritePrefabs/Characters/character_01",
      "SpritePrefabs/Characters/character_02",
      "SpritePrefabs/Characters/character_03"
    };

    //==============================================================
    // メソッド
    //==============================================================

    //--------------------------------------------------------------
    /// <summary>
    /// 生成時の処理
    /// </summary>
    //--------------------------------------------------------------
    public override void OnAwake()
    {
      // Sprites are built here, before any phase runs, so every phase handler can index f_sprites
      // without a null check.
      SetName( "Title" );
      SetPauseGroup( PauseGroup.A );

      // Sprite作成
      CreateSprite();
    }

    //--------------------------------------------------------------
    /// <summary>
    /// 更新時の処理
    /// </summary>
    //--------------------------------------------------------------
    public override void OnUpdate()
    {
      // A phase value with no case does nothing, which leaves the task idle until something else
      // changes the phase.
      switch( GetPhase() ) {
        case PHASE_RESOURCE_LOAD  : _ResourceLoad();  break;
        case PHASE_OPEN           : _Open();          break;
        case PHASE_DEMO           : _Demo();          break;
        case PHASE_STORE_CONNECT  : _StoreConnect();  break;
        case PHASE_WAIT           : _Wait();          break;
        case PHASE_MENU           : _Menu();          break;
        case PHASE_CLOSE          : _Close();         break;
      }
    }

    //--------------------------------------------------------------
    /// <summary>
    /// 破棄時の処理
    /// </summary>
    //--------------------------------------------------------------
    public override void OnDestroy()
    {
      // Removes both sprites from the graphic system so they do not outlive the task.
      DeleteSprite();
    }

    //--------------------------------------------------------------
    /// <summary>
    /// リソース読み込み
    /// </summary>
    //--------------------------------------------------------------
    private void _ResourceLoad()
    {
      // 呼び出された時
      if( GetPhaseTime() == 0 ) {
        // 必要なリソースを読み込む
        resourceLoader.LoadRsPrefab( SpritePrefabNames );
      }
      else {
        // 読み込みが終了した
        if( resourceLoader.IsLoading() == false ) {
          // Loading is started on the update where the phase time is zero and only polled after
          // that, so the request is issued once.
          SetPhase( PHASE_OPEN, false );
        }
      }
    }

    //--------------------------------------------------------------
    /// <summary>
    /// 開始
    /// </summary>
    //--------------------------------------------------------------
    private void _Open()
    {
      // 呼び出された時
      if( GetPhaseTime() == 0 ) {
        // The LR layout is scaled to the full screen size times the display scale, e.g. 1280x720
        // at scale 1.0 gives 1280 by 720. Its buttons stay disabled and the touch-start and
        // connecting parts stay hidden until later phases turn them on.
        f_sprites[SPRITE_LR].SetData( "MenuPrefabs/Subs/sub_title" );
        f_sprites[SPRITE_LR].SetScale( Screen.width * display.GetScreenScale(), Screen.height * display.GetScreenScale(), 1.0f, "base", null );
        f_sprites[SPRITE_LR].Show();
        f_sprites[SPRITE_LR].DisableButton();
        f_sprites[SPRITE_LR].Hide( TOUCH_START_PREFAB_NAME );
        f_sprites[SPRITE_LR].Hide( CONNECTING_PREFAB_NAME );
        f_sprites[SPRITE_HR].SetData( "MenuPrefabs/Subs/sub_title_hr" );
        f_sprites[SPRITE_HR].SetText( "Ver.1.5.0", "text_version" );
        f_sprites[SPRITE_HR].Show();

        // A 10-step fade-in from black starts after the sprites are shown; the else branch waits
        // for it to stop playing before moving to the demo.
        Work.transition.FadeIn( 10, Color.black );
      }
      // 表示が終わった
      else if( Work.transition.IsPlaying() == false ) {
        // 次のフェーズへ
        SetPhase( PHASE_DEMO, false );
      }
    }

    //--------------------------------------------------------------
    /// <summary>
    /// デモ
    /// </summary>
    //--------------------------------------------------------------
    private void _Demo()
    {
      // Exact equality makes each sound play once, at phase times 20 and 75. After phase time 90
      // the phase changes, so neither sound repeats.
      if( GetPhaseTime() == 20 ) {
        sound.effect.Play( Define.SE_TALK );
      }
      else if( GetPhaseTime() == 75 ) {
        sound.effect.Play( Define.SE_TALK_2 );
      }

      // 時間経過した
      if( GetPhaseTime() >= 90 ) {
        // When the store connector reports that an update is needed, the screen detours through
        // the store connection before the wait screen; otherwise it goes straight to waiting.
        if( Work.storeConnector.CheckNeedUpdated() ) {
          SetPhase( PHASE_STORE_CONNECT, false );
        }
        else {
          SetPhase( PHASE_WAIT, false );
        }
      }
    }

    //--------------------------------------------------------------
    /// <summary>
    /// ストア接続
    /// </summary>
    //--------------------------------------------------------------
    private void _StoreConnect()
    {
      // 呼び出された時
      if( GetPhaseTime() == 0 ) {
        // Starts the item fetch whose completion is handled by OnConnectEnded; that callback can
        // start more connections, and this phase keeps polling until none are running.
        Work.storeConnector.Connect(
            StoreConnector.RequestType.ConsumeItemGet
          , null
          , new StoreConnector.ConnectEndedCallback( OnConnectEnded )
          , new StoreConnector.ConnectErroredCallback( OnConnectErrored ) );
      }
      else {
        // The wait screen is entered when connecting ends, whether the requests succeeded or
        // failed, because OnConnectErrored does not change the phase.
        if( Work.storeConnector.IsConnecting() == false ) {
          SetPhase( PHASE_WAIT, false );
        }
        else {
          // 接続中ボタンの表示
          if( GetPhaseTime() >= 5 ) {
            // The connecting indicator appears only from phase time 5 onward, so a connection that
            // finishes sooner never shows it; _Wait hides it again.
            f_sprites[SPRITE_LR].Show( CONNECTING_PREFAB_NAME );
          }
        }
      }
    }

    //--------------------------------------------------------------
    /// <summary>
    /// 待機
    /// </summary>
    //--------------------------------------------------------------
    private void _Wait()
    {
      // 呼び出された時
      if( GetPhaseTime() == 0 ) {
        // Start and menu buttons become usable only here, including on each return from the menu
        // phase.
        f_sprites[SPRITE_LR].Show( TOUCH_START_PREFAB_NAME );
        f_sprites[SPRITE_LR].Hide( CONNECTING_PREFAB_NAME );
        f_sprites[SPRITE_LR].EnableButton();
      }

      // スタートボタンが押された
      if( f_sprites[SPRITE_LR].GetButtonStatus( "button_start" ) == MenuSprite.ButtonStatus.Decided ||
          input.joypad.IsButtonDown( Joypad.Button.A ) ||
          input.joypad.IsButtonDown( Joypad.Button.Start ) ) {
        // Touch input and joypad input are checked together, so a tap on button_start and the A or
        // Start button all lead to the same close.
        sound.effect.Play( Define.SE_DECISION );

        SetPhase( PHASE_CLOSE, false );
      }

      // メニューボタンが押された
      if( f_sprites[SPRITE_LR].GetButtonStatus( "button_menu" ) == MenuSprite.ButtonStatus.Decided ||
          input.joypad.IsButtonDown( Joypad.Button.B ) ||
          input.joypad.IsButtonDown( Joypad.Button.Select ) ) {
        // This check runs after the start check in the same update, so if both fire, both sounds
        // play and SetPhase is called twice, with the menu phase requested last.
        sound.effect.Play( Define.SE_CANCEL );

        SetPhase( PHASE_MENU, false );
      }
    }

    //--------------------------------------------------------------
    /// <summary>
    /// メニュー項目
    /// </summary>
    //--------------------------------------------------------------
    private void _Menu()
    {
      // 呼び出された時
      if( GetPhaseTime() == 0 ) {
        // ボタン無効
        f_sprites[SPRITE_LR].DisableButton();

        // メニュー生成
        Work.titleMenu = AddTask( typeof( TitleMenu ) ) as TitleMenu;
      }
      else {
        // メニューが終了した
        if( Work.titleMenu.IsExited() ) {
          // The shared reference is cleared once the menu task reports it has exited, before
          // control goes back to the wait screen, which turns the buttons on again.
          Work.titleMenu = null;

          SetPhase( PHASE_WAIT, false );
        }
      }
    }

    //--------------------------------------------------------------
    /// <summary>
    /// 終了
    /// </summary>
    //--------------------------------------------------------------
    private void _Close()
    {
      // 呼び出された時
      if( GetPhaseTime() == 0 ) {
        // BGMをフェードアウトして停止
        sound.stream.StopAll( 1.0f, SoundObject.FadeMode.OutStop );

        // フェード開始
        Work.transition.FadeOut( 10, Color.black );
      }
      // フェードが終わった
      else if( Work.transition.IsPlaying() == false ) {
        // 終了
        Exit();
      }
    }

    //==============================================================
    /// <summary>
    /// スプライト作成
    /// </summary>
    //==============================================================
    protected void CreateSprite()
    {
      // Guarded by a null check, so a repeated call does not create a second pair of sprites.
      if( f_sprites == null ) {
        f_sprites = new MenuSprite[SPRITE_NUM];
        for( int loop = 0; loop < SPRITE_NUM; loop++ ) {
          // Each sprite gets a name with its index appended, e.g. Title_sprite_0 and
          // Title_sprite_1.
          f_sprites[loop] = graphic.AddSprite( typeof( MenuSprite ) ) as MenuSprite;
          f_sprites[loop].SetName( "Title_sprite_" + loop );
        }

        // LR draws to the base target and HR draws to the HR target, both at the same depth, and
        // both stay hidden until _Open.
        f_sprites[SPRITE_LR].SetRenderTarget( Graphic.RenderTarget.Base, true );
        f_sprites[SPRITE_LR].SetPosition( 0.0f, 0.0f, Define.Z_SUB );
        f_sprites[SPRITE_LR].Hide();
        f_sprites[SPRITE_HR].SetRenderTarget( Graphic.RenderTarget.HR, true );
        f_sprites[SPRITE_HR].SetPosition( 0.0f, 0.0f, Define.Z_SUB );
        f_sprites[SPRITE_HR].Hide();
      }
    }

    //==============================================================
    /// <summary>
    /// スプライト削除
    /// </summary>
    //==============================================================
    protected void DeleteSprite()
    {
      // Each slot is removed from the graphic system and set to null, and then the array itself is
      // set to null, which lets CreateSprite build the sprites again.
      if( f_sprites != null ) {
        for( int loop = 0; loop < SPRITE_NUM; loop++ ) {
          graphic.RemoveSprite( f_sprites[loop] );
          f_sprites[loop] = null;
        }
        f_sprites = null;
      }
    }

    //==============================================================
    /// <summary>
    /// 通信終了コールバック
    /// </summary>
    //==============================================================
    public void OnConnectEnded( StoreConnector.ResponseInfo responseInfo )
    {
      // PriceGet responses are ignored. The other two cases form a chain in which each Consume
      // request also names this method as its completion callback.
      switch( responseInfo.requestType ) {
        case StoreConnector.RequestType.PriceGet        :
        break;

        case StoreConnector.RequestType.ConsumeItemGet  : {
          // Only the first pending item is handled here; later items are picked up one by one by
          // the Consume case.
          List<Store.ItemInfo> l_list = Work.storeConnector.GetConsumeItemInfoList();
          if( l_list != null && l_list.Count > 0 ) {
            Store.ItemInfo l_itemInfo = l_list[0];

            // 熱転写テクスチャの剥がし
            List<ShopItemInfo> l_dataList = Data.GetShopItemInfoList();
            // The store item is matched to shop data by productID. An item with no match is
            // skipped, and no consume request is sent for it.
            ShopItemInfo l_shopItemInfo = l_dataList.Find( (c) => { return c.productID.Equals( l_itemInfo.productID ); } );
            if( l_shopItemInfo != null ) {
              if( IsConsumingItem( l_shopItemInfo.no ) == false ) {
                // A product whose consuming bit is already set is not purchased again; it is only
                // sent to be consumed.
                Work.playData.PurchaseShopItem( l_shopItemInfo.no );
                Work.playData.Save();
              }

              Work.storeConnector.Connect(
                  StoreConnector.RequestType.Consume
                , l_itemInfo
                , null
                , new StoreConnector.ConnectEndedCallback( OnConnectEnded )
                , new StoreConnector.ConnectErroredCallback( OnConnectErrored ) );
            }
          }
        }
        // If there is no matching shop data or no pending item, the chain stops here.
        break;

        case StoreConnector.RequestType.Consume         : {
          // Tracks whether play data changed, so the data is saved at most once, at the end of the
          // case.
          bool l_dataSaved = false;

          List<ShopItemInfo> l_dataList = Data.GetShopItemInfoList();

          // 今回消費した熱転写テクスチャの消費マークを除去
          Store.ItemInfo l_itemInfo = responseInfo.itemInfos[0];
          // Only the first item info of the response is read, so the case relies on each Consume
          // request carrying a single item.
          ShopItemInfo l_shopItemInfo = l_dataList.Find( (c) => { return c.productID.Equals( l_itemInfo.productID ); } );
          if( l_shopItemInfo != null ) {
            // Clears the shop item's bit. For example, with no = 3 the mask is 8, and a flag of 10
            // becomes 2. The & 31 keeps the shift within a 32-bit int.
            Work.playData.consumingShopItemFlag &= ~(1 << (l_shopItemInfo.no & 31));

            l_dataSaved = true;
          }

          // さらに次の消費するべき熱転写テクスチャがあるかどうか
          List<Store.ItemInfo> l_consumeItemInfoList = Work.storeConnector.GetConsumeItemInfoList();
          // Any remaining item is handled the same way as in ConsumeItemGet, and the chain goes on
          // until the list is empty or an item has no match.
          if( l_consumeItemInfoList.Count > 0 ) {
            l_itemInfo = l_consumeItemInfoList[0];

            l_shopItemInfo = l_dataList.Find( (c) => { return c.productID.Equals( l_itemInfo.productID ); } );
            if( l_shopItemInfo != null ) {
              if( IsConsumingItem( l_shopItemInfo.no ) == false ) {
                Work.playData.PurchaseShopItem( l_shopItemInfo.no );

                l_dataSaved = true;
              }

              Work.storeConnector.Connect(
                  StoreConnector.RequestType.Consume
                , l_itemInfo
                , null
                , new StoreConnector.ConnectEndedCallback( OnConnectEnded )
                , new StoreConnector.ConnectErroredCallback( OnConnectErrored ) );
            }
          }

          // データがあれば保存
          if( l_dataSaved == true ) {
            // A single save covers both the cleared bit and any new purchase.
            Work.playData.Save();
          }
        }
        break;
      }
    }

    //==============================================================
    /// <summary>
    /// 通信エラーコールバック
    /// </summary>
    //==============================================================
    public void OnConnectErrored( StoreConnector.ResponseInfo responseInfo )
    {
    }

    //--------------------------------------------------------------
    /// <summary>
    /// 指定の熱転写は消費中かどうか
    /// </summary>
    //--------------------------------------------------------------
    public bool IsConsumingItem( int shopItemType )
    {
      // The C# shift count on an int is taken modulo 32, so this tests the same bit that the
      // Consume case clears. For example, IsConsumingItem(3) with a flag of 10 gives 10 & 8 = 8,
      // which is true.
      return (Work.playData.consumingShopItemFlag & (1 << shopItemType)) != 0 ? true : false;
    }
  }
}
