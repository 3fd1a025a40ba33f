/*
 * Runs the title sub menu as a per-frame phase machine: OnUpdate dispatches on the phase, and each
 * handler does its setup when its phase time is 0 and then polls until it can move on. Decided
 * buttons map by index onto Menu, and a choice leads to a page-view task behind a fade, a dialog,
 * an external URL, or a store or cloud request. Child tasks sit in shared Work fields that the
 * creating phase exits and nulls; every path but closing returns to menu select, which re-enables
 * the buttons. Store results come through callbacks that fix and save play data.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Evlelia {
    public class TitleMenu : Task {

        /// <summary>
        /// Phase ids passed to SetPhase and dispatched in OnUpdate.
        /// </summary>
        const int
            PHASE_OPEN               =  0,
            PHASE_MENU_SELECT        =  1,
            PHASE_NOTIFICATION       =  2,
            PHASE_MANUAL             =  3,
            PHASE_CREDIT             =  4,
            PHASE_INFORMATION        =  5,
            PHASE_SERVICE_TERMS      =  6,
            PHASE_INQUIRY            =  7,
            PHASE_OFFICIAL_SITE_1    =  8,
            PHASE_OFFICIAL_SITE_2    =  9,
            PHASE_COLLECTION         = 10,
            PHASE_NICONICO           = 11,
            PHASE_RESTORE_CONFIRM    = 12,
            PHASE_RESTORE            = 13,
            PHASE_RESTORE_COMPLETE   = 14,
            PHASE_RESTORE_ERROR      = 15,
            PHASE_CLOUD_SAVE_CONFIRM = 16,
            PHASE_CLOUD_SAVE         = 17,
            PHASE_CLOUD_SAVE_COMPLETE= 18,
            PHASE_CLOSE              = 19,
            PHASE_BAKABON_LINK       = 20,
            PHASE_SUB_CALL           = 24,
            PHASE_SUB_RETURN         = 25;

        /// <summary>
        /// Each value from Close to Information is the index of its button name in ButtonNames, so
        /// both lists must keep the same order; Num is 15, the count of buttons, and None marks
        /// that nothing was chosen this frame.
        /// </summary>
        enum Menu {

            None = -1,

            Close = 0,
            Notification,
            Manual,
            Credit,
            ServiceTerms,
            Inquiry,
            OfficialSite_1,
            OfficialSite_2,
            Collection,
            NicoNico,
            Restore,
            CloudSave,
            SiteBiohazard,
            SiteBakabon,
            Information,

            Num

        };

        /// <summary>
        /// Indexed by Menu value, with 15 entries; entry 9, button_center, belongs to
        /// Menu.NicoNico, and CreateSprite hides that part of the sprite.
        /// </summary>
        static string[] ButtonNames = {
            "button_close",
            "button_notification",
            "button_manual",
            "button_credit",
            "button_serviceterms",
            "button_inquiry",
            "button_officialsite_1",
            "button_officialsite_2",
            "button_collection",
            "button_center",
            "button_restore",
            "button_cloud",
            "button_biohazard",
            "button_bakabon",
            "button_information"
        };
        
        /// <summary>
        /// The single menu sprite, created in CreateSprite and removed in OnDestroy; nearly every
        /// phase reads or toggles it, so it has to exist from awake until destroy.
        /// </summary>
        MenuSpriteEx
            f_sprite;

        /// <summary>
        /// f_subPhase is the page phase entered once the fade-out of PHASE_SUB_CALL ends;
        /// f_returnPhase records the phase that called CallToSub, while _SubReturn itself always
        /// goes on to menu select.
        /// </summary>
        int
            f_subPhase,
            f_returnPhase;
        
        /// <summary>
        /// Set only when the notification setting really changes; _Close saves play data only when
        /// it is set, so any number of toggles are written once, on close.
        /// </summary>
        bool
            f_saveRequest;

        /// <summary>
        /// Choice decided in the current frame; _MenuSelect resets it to None every frame before
        /// scanning the buttons.
        /// </summary>
        Menu
            f_selectedMenu = Menu.None;

        /// <summary>
        /// The cloud save service, made when the cloud save starts and exited when it ends.
        /// f_cloudSaveSent is set once the play data has been sent to it.
        /// </summary>
        GameService
            f_gameService;

        /// <summary>
        /// Lets _CloudSave tell a sign-in that never led to a send apart from a finished send once
        /// the service stops connecting.
        /// </summary>
        bool
            f_cloudSaveSent;
        
        #region カスタムメソッド

        /// <summary>
        /// The sprite is built hidden here; _Open is what shows it and plays its open animation.
        /// </summary>
        public override void OnAwake()
        {
            SetName("TitleMenu");
            SetPauseGroup(PauseGroup.C, false);

            CreateSprite();
        }
        
        public override void OnStart()
        {
        }

        // Call once per frame.
        public override void OnUpdate()
        {
            // A phase id without a case here does nothing each frame, so SetPhase must only be
            // given ids handled below.
            switch(GetPhase()){
                case PHASE_OPEN: _Open(); break;
                case PHASE_MENU_SELECT: _MenuSelect(); break;
                case PHASE_NOTIFICATION: _Notification(); break;
                case PHASE_MANUAL: _Manual(); break;
                case PHASE_CREDIT: _Credit(); break;
                case PHASE_INFORMATION: _Information(); break;
                case PHASE_SERVICE_TERMS: _ServiceTerms(); break;
                case PHASE_INQUIRY: _Inquiry(); break;
                case PHASE_OFFICIAL_SITE_1: _OfficialSite1(); break;
                case PHASE_OFFICIAL_SITE_2: _OfficialSite2(); break;
                case PHASE_COLLECTION: _Collection(); break;
                case PHASE_BAKABON_LINK: _BakabonLink(); break;
                case PHASE_NICONICO: _NicoNico(); break;
                case PHASE_CLOUD_SAVE_CONFIRM:   _CloudSaveConfirm(); break;
                case PHASE_CLOUD_SAVE:           _CloudSave(); break;
                case PHASE_CLOUD_SAVE_COMPLETE:  _CloudSaveComplete(); break;
                case PHASE_RESTORE_CONFIRM:  _RestoreConfirm(); break;
                case PHASE_RESTORE:          _Restore(); break;
                case PHASE_RESTORE_COMPLETE: _RestoreComplete(); break;
                case PHASE_RESTORE_ERROR:    _RestoreError(); break;
                case PHASE_CLOSE: _Close(); break;
                case PHASE_SUB_CALL:   _SubCall(); break;
                case PHASE_SUB_RETURN: _SubReturn(); break;
            }
        }
        
        public override void OnDestroy()
        {
            DeleteSprite();
        }
        
        protected void CreateSprite()
        {
            // The null check makes a second call keep the existing sprite instead of adding
            // another one to graphic.
            if (f_sprite == null){
                f_sprite = graphic.AddSprite(typeof(MenuSpriteEx)) as MenuSpriteEx;
                f_sprite.SetName("TitleMenu_sprite");
                f_sprite.SetData("MenuPrefabs/Subs/sub_menu");
                f_sprite.SetRenderTarget(Define.LAYER_HR, true);
                f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
                f_sprite.SetPosition(0.0f, 0.0f, Define.Z_SUB);
                f_sprite.SetDepth(1, true);
                // Scales the base part to the screen size in pixels, e.g. 1920 by 1080 with a z
                // scale of 1, so it fills the screen.
                f_sprite.SetScale((float)Screen.width, (float)Screen.height, 1.0f, "base");
                f_sprite.Hide("button_center");
                f_sprite.Hide();
            }
        }
        
        protected void DeleteSprite()
        {
            // Removes the sprite from graphic and clears the field, so a second call does nothing.
            if (f_sprite != null){
                graphic.RemoveSprite(f_sprite);
                f_sprite = null;
            }
        }

        /// <summary>
        /// On the first frame (phase time 0) the header switches to Sub mode, the notification
        /// icons are refreshed from play data, and the sprite is shown with the cloud button while
        /// the open animation starts; later frames wait for the animation to end before entering
        /// menu select.
        /// </summary>
        void _Open()
        {
            if (GetPhaseTime() == 0){
                Work.header.SetMode(Header.Mode.Sub);
                Work.header.Show();
                
                UpdateNotificationStatus();
                
                f_sprite.Show();
                f_sprite.Show("button_cloud");
                f_sprite.PlayAnimation("open", true);
            }else
            if (f_sprite.IsAnimating() == false){
                SetPhase(PHASE_MENU_SELECT);
            }
        }
        
        void _MenuSelect()
        {
            // Buttons are re-enabled on the first frame of menu select, which is why every dialog
            // and page phase may disable them and simply return here.
            if (GetPhaseTime() == 0){
                f_sprite.Show();
                f_sprite.PlayAnimation("wait", true);
                f_sprite.EnableButton();
            }
            
            // Reset each frame so a choice from an earlier frame is never acted on twice.
            f_selectedMenu = Menu.None;
            
            // PHASE_RESTORE_ERROR is 15, equal to Menu.Num and the length of ButtonNames, so
            // indices 0 to 14 are scanned and the first Decided button wins; e.g. if index 2 is
            // decided, f_selectedMenu becomes Menu.Manual and the later buttons are not checked.
            for (int i = 0; i < PHASE_RESTORE_ERROR; i++){
                if (f_sprite.GetButtonStatus(ButtonNames[i]) == MenuSprite.ButtonStatus.Decided){
                    f_selectedMenu = (Menu)i;
                    break;
                }
            }
            
            // The joypad B button overrides any decided button and closes the menu.
            if (input.joypad.IsButtonDown(Joypad.Button.B)){
                f_selectedMenu = Menu.Close;
            }
            
            // Page choices log a page view, then CallToSub fades out before the page task starts;
            // Notification, NicoNico, Restore and CloudSave go straight to their own phase with no
            // fade, and Close plays the cancel sound instead of the decision sound.
            switch(f_selectedMenu){
                case Menu.Close:
                    sound.effect.Play(Define.SE_CANCEL, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    SetPhase(PHASE_CLOSE);
                    break;
                case Menu.Notification:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    SetPhase(PHASE_NOTIFICATION);
                    break;
                case Menu.Manual:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    Work.guaSendPageView("遊び方");
                    CallToSub(PHASE_MANUAL);
                    break;
                case Menu.Credit:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    Work.guaSendPageView("クレジット");
                    CallToSub(PHASE_CREDIT);
                    break;
                case Menu.Information:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    Work.guaSendPageView("お知らせ");
                    CallToSub(PHASE_INFORMATION);
                    break;
                case Menu.Inquiry:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    Work.guaSendPageView("問い合わせ");
                    CallToSub(PHASE_INQUIRY);
                    break;
                case Menu.ServiceTerms:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    Work.guaSendPageView("利用規約");
                    CallToSub(PHASE_SERVICE_TERMS);
                    break;
                // External links open through Application.OpenURL while the menu stays in this
                // phase with its buttons still enabled, so the player can pick again at once.
                case Menu.OfficialSite_1:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    Work.guaSendPageView("開発元アプリ");
                    Application.OpenURL("http://www.developer.example/apps/");
                    f_selectedMenu = Menu.None;
                    break;
                case Menu.OfficialSite_2:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    Work.guaSendPageView("公式サイト");
                    CallToSub(PHASE_OFFICIAL_SITE_2);
                    break;
                case Menu.Collection:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    Work.guaSendPageView("コレクション");
                    CallToSub(PHASE_COLLECTION);
                    break;
                case Menu.NicoNico:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    SetPhase(PHASE_NICONICO);
                    break;
                case Menu.Restore:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    SetPhase(PHASE_RESTORE_CONFIRM);
                    break;
                case Menu.CloudSave:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    SetPhase(PHASE_CLOUD_SAVE_CONFIRM);
                    break;
                case Menu.SiteBiohazard:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    Work.guaSendPageView("バイオハザード公式サイト");
                    Application.OpenURL("http://www.licensor.example/game/biohazard/");
                    f_selectedMenu = Menu.None;
                    break;
                case Menu.SiteBakabon:
                    sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
                    Work.guaSendPageView("少年バカボン公式サイト");
                    Application.OpenURL("http://www.titlesite.example/ebook/index.html");
                    f_selectedMenu = Menu.None;
                    break;
            }
        }
        
        void _Close()
        {
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
                f_sprite.PlayAnimation("close", true);
                
                // The save runs on the first close frame, before the task exits, so a changed
                // notification setting is stored even though the menu then goes away.
                if (f_saveRequest){
                    Work.playData.Save();
                }
            }else
            if (f_sprite.IsAnimating() == false){
                // The header is restored to Main mode and hidden only after the close animation
                // ends, undoing what _Open set up.
                Work.header.SetMode(Header.Mode.Main);
                Work.header.Hide();
                Exit();
            }
        }
        
        void _Notification()
        {
            // Lets the player turn notifications on or off through a yes/no dialog on layer UI_2
            // whose two buttons are relabelled as ON and OFF.
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
            
                // The dialog lives in Work.yesNoDialog, shared with the cloud-save and restore
                // confirms; only one phase runs at a time, and each exits and nulls it before
                // leaving.
                Work.yesNoDialog = AddTask(typeof(YesNoDialog)) as YesNoDialog;
                Work.yesNoDialog.SetPauseGroup(PauseGroup.C);
                Work.yesNoDialog.SetMessage(Data.GetText(1300));
                Work.yesNoDialog.SetMenuLabel(Dialog.Menu.Yes, "通知ＯＮ");
                Work.yesNoDialog.SetMenuLabel(Dialog.Menu.No, "通知ＯＦＦ");
                Work.yesNoDialog.Open(Define.LAYER_UI_2);
            }else
            if (Work.yesNoDialog.IsMenuDecided()){
                if (Work.yesNoDialog.IsOpened()){
                    Work.yesNoDialog.Close();
                }else
                if (Work.yesNoDialog.IsClosed()){
                    // oldState lets a choice that matches the current setting pass quietly, with
                    // no sound, no icon refresh and no save request; e.g. choosing ON while
                    // already on leaves f_saveRequest as it was.
                    bool
                        oldState = Work.playData.notificationEnabled;
                    
                    switch(Work.yesNoDialog.GetSelectedMenu()){
                        case Dialog.Menu.Yes:
                            Work.playData.notificationEnabled = true;
                            break;
                        case Dialog.Menu.No:
                            Work.playData.notificationEnabled = false;
                            break;
                    }
                    
                    if (oldState != Work.playData.notificationEnabled){
                        sound.effect.Play(Define.SE_FIT, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);

                        UpdateNotificationStatus();                    
                        
                        f_saveRequest = true;
                    }
                    
                    // Exiting and nulling the shared dialog before returning lets the next dialog
                    // phase create a fresh one in the same field.
                    Work.yesNoDialog.Exit();
                    Work.yesNoDialog = null;
                    SetPhase(PHASE_MENU_SELECT);
                }
            }
        }
        
        void _Manual()
        {
            // Same pattern as the other page phases: start the page task on the first frame with
            // buttons disabled, then poll until it exits, clear its Work field and fade back in
            // through PHASE_SUB_RETURN.
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
                Work.manualPageView = AddTask(typeof(ManualPageView)) as ManualPageView;
            }else
            if (Work.manualPageView.IsExited()){
                Work.manualPageView = null;
                ReturnFromSub();
            }
        }
        
        void _Credit()
        {
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
                Work.creditPageView = AddTask(typeof(CreditPageView)) as CreditPageView;
            }else
            if (Work.creditPageView.IsExited()){
                Work.creditPageView = null;
                ReturnFromSub();
            }
        }
            
        void _Information()
        {
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
                Work.informationPageView = AddTask(typeof(InformationPageView)) as InformationPageView;
            }else
            if (Work.informationPageView.IsExited()){
                Work.informationPageView = null;
                ReturnFromSub();
            }
        }
        
        void _ServiceTerms()
        {
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
                Work.serviceTermsPageView = AddTask(typeof(ServiceTermsPageView)) as ServiceTermsPageView;
            }else
            if (Work.serviceTermsPageView.IsExited()){
                Work.serviceTermsPageView = null;
                ReturnFromSub();
            }
        }
        
        void _BakabonLink()
        {
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
                Work.bakabonLinkPageView = AddTask(typeof(BakabonLinkPageView)) as BakabonLinkPageView;
            }else
            if (Work.bakabonLinkPageView.IsExited()){
                Work.bakabonLinkPageView = null;
                ReturnFromSub();
            }
        }

        void _Inquiry()
        {
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
                Work.inquiryPageView = AddTask(typeof(InquiryPageView)) as InquiryPageView;
            }else
            if (Work.inquiryPageView.IsExited()){
                Work.inquiryPageView = null;
                ReturnFromSub();
            }
        }
        
        void _OfficialSite1()
        {
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
                Work.officialSite1PageView = AddTask(typeof(OfficialSite1PageView)) as OfficialSite1PageView;
            }else
            if (Work.officialSite1PageView.IsExited()){
                Work.officialSite1PageView = null;
                ReturnFromSub();
            }
        }
        
        void _OfficialSite2()
        {
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
                Work.officialSite2PageView = AddTask(typeof(OfficialSite2PageView)) as OfficialSite2PageView;
            }else
            if (Work.officialSite2PageView.IsExited()){
                Work.officialSite2PageView = null;
                ReturnFromSub();
            }
        }
        
        void _Collection()
        {
            // Collection is started and awaited the same way as the page views, through the
            // Work.collection field.
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
                Work.collection = AddTask(typeof(Collection)) as Collection;
            }else
            if (Work.collection.IsExited()){
                Work.collection = null;
                ReturnFromSub();
            }
        }
        
        void _NicoNico()
        {
            // The portal view opens only when Work.niconicoBroadcasting is false, with an empty
            // first list, a title, a description and three tags; either way the next frame goes
            // back to menu select, which re-enables the buttons.
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();
                if (!Work.niconicoBroadcasting) {
                    NicoNico.SharedInstance.ShowPortalView(new List<string>(), "バカハザ ～少年バカボン × バイオハザード～", "iOS、Androidアプリ「バカハザ」実況配信中！", new List<string>(){ "ゲーム", "実況", "バカハザ" });
                }
            }else{
                SetPhase(PHASE_MENU_SELECT);
            }
        }
        
        void _CloudSaveConfirm()
        {
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();

                Work.yesNoDialog = AddTask(typeof(YesNoDialog)) as YesNoDialog;
                Work.yesNoDialog.SetPauseGroup(PauseGroup.C);
                Work.yesNoDialog.SetMessage(Data.GetText(1320));
                Work.yesNoDialog.Open(Define.LAYER_UI_2);
            }else
            if (Work.yesNoDialog.IsMenuDecided()){
                if (Work.yesNoDialog.IsOpened()){
                    Work.yesNoDialog.Close();
                }else
                if (Work.yesNoDialog.IsClosed()){
                    // Yes starts the cloud save and No returns to the menu; the dialog is exited
                    // and nulled in both cases.
                    switch(Work.yesNoDialog.GetSelectedMenu()){
                        case Dialog.Menu.Yes:
                            SetPhase(PHASE_CLOUD_SAVE);
                            break;
                        case Dialog.Menu.No:
                            SetPhase(PHASE_MENU_SELECT);
                            break;
                    }
                    
                    Work.yesNoDialog.Exit();
                    Work.yesNoDialog = null;
                }
            }
        }
        
        void _CloudSave()
        {
            if (GetPhaseTime() == 0){
                // Signs in first when needed; the play data is sent once no request is pending.
                Work.connectingIcon.Show();
                // A new GameService task is made for every attempt and exited when the attempt
                // ends, so no service task stays alive between saves.
                f_gameService = AddTask(typeof(GameService)) as GameService;
                f_cloudSaveSent = false;
                if (!f_gameService.IsPlayerActive()){
                    f_gameService.Connection();
                }
            }else
            if (!f_gameService.IsConnecting()){
                if (f_gameService.IsPlayerActive() && !f_cloudSaveSent){
                    f_cloudSaveSent = true;
                    // The play data file is read from the document directory at send time, so the
                    // upload holds what was last written to that file.
                    f_gameService.Save(Define.PLAY_DATA_FILE_NAME, File.Read(Define.PLAY_DATA_FILE_NAME, File.DOCUMENT_DIRECTORY_NAME));
                }else{
                    Work.connectingIcon.Hide();
                    // Both failure paths reuse PHASE_RESTORE_ERROR and its dialog text 1351, and
                    // the service task is exited and dropped in either case.
                    if (f_cloudSaveSent && f_gameService.IsSuccess()){
                        SetPhase(PHASE_CLOUD_SAVE_COMPLETE);
                    }else{
                        SetPhase(PHASE_RESTORE_ERROR);
                    }
                    f_gameService.Exit();
                    f_gameService = null;
                }
            }
        }

        void _CloudSaveComplete()
        {
            // Buttons stay disabled from the confirm phase until menu select re-enables them; this
            // phase only shows text 1330 and waits for the dialog to close.
            if (GetPhaseTime() == 0){
                Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
                Work.okDialog.SetPauseGroup(PauseGroup.C);
                Work.okDialog.SetMessage(Data.GetText(1330));
                Work.okDialog.Open(Define.LAYER_UI_2);
            }else
            if (Work.okDialog.IsMenuDecided()){
                if (Work.okDialog.IsOpened()){
                    Work.okDialog.Close();
                }else
                if (Work.okDialog.IsClosed()){
                    Work.okDialog.Exit();
                    Work.okDialog = null;
                    SetPhase(PHASE_MENU_SELECT);
                }
            }
        }

        void _RestoreConfirm()
        {
            // Same confirm flow as the cloud save, with text 1340; Yes leads to the store restore.
            if (GetPhaseTime() == 0){
                f_sprite.DisableButton();

                Work.yesNoDialog = AddTask(typeof(YesNoDialog)) as YesNoDialog;
                Work.yesNoDialog.SetPauseGroup(PauseGroup.C);
                Work.yesNoDialog.SetMessage(Data.GetText(1340));
                Work.yesNoDialog.Open(Define.LAYER_UI_2);
            }else
            if (Work.yesNoDialog.IsMenuDecided()){
                if (Work.yesNoDialog.IsOpened()){
                    Work.yesNoDialog.Close();
                }else
                if (Work.yesNoDialog.IsClosed()){
                    switch(Work.yesNoDialog.GetSelectedMenu()){
                        case Dialog.Menu.Yes:
                            SetPhase(PHASE_RESTORE);
                            break;
                        case Dialog.Menu.No:
                            SetPhase(PHASE_MENU_SELECT);
                            break;
                    }
                    
                    Work.yesNoDialog.Exit();
                    Work.yesNoDialog = null;
                }
            }
        }

        void _Restore()
        {
            if (GetPhaseTime() == 0){
                Work.connectingIcon.Show();
                // Starts the store chain with a ConsumeItemGet request; OnConnectEnded then sends
                // follow-up requests, while this phase only waits for storeConnector to stop
                // connecting and then checks IsSuccess.
                Connect(StoreConnector.RequestType.ConsumeItemGet);
            }else
            if (!Work.storeConnector.IsConnecting()){
                Work.connectingIcon.Hide();
                if (Work.storeConnector.IsSuccess()){
                    SetPhase(PHASE_RESTORE_COMPLETE);
                }else{
                    SetPhase(PHASE_RESTORE_ERROR);
                }
            }
        }

        void _RestoreComplete()
        {
            if (GetPhaseTime() == 0){
                Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
                Work.okDialog.SetPauseGroup(PauseGroup.C);
                Work.okDialog.SetMessage(Data.GetText(1350));
                Work.okDialog.Open(Define.LAYER_UI_2);
            }else
            if (Work.okDialog.IsMenuDecided()){
                if (Work.okDialog.IsOpened()){
                    Work.okDialog.Close();
                }else
                if (Work.okDialog.IsClosed()){
                    Work.okDialog.Exit();
                    Work.okDialog = null;
                    SetPhase(PHASE_MENU_SELECT);
                }
            }
        }

        void _RestoreError()
        {
            if (GetPhaseTime() == 0){
                Work.okDialog = AddTask(typeof(OKDialog)) as OKDialog;
                Work.okDialog.SetPauseGroup(PauseGroup.C);
                Work.okDialog.SetMessage(Data.GetText(1351));
                Work.okDialog.Open(Define.LAYER_UI_2);
                // The error sound plays as the dialog opens; this phase is reached both from a
                // failed restore and from a failed cloud save.
                sound.effect.Play(Define.SE_ERROR, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
            }else
            if (Work.okDialog.IsMenuDecided()){
                if (Work.okDialog.IsOpened()){
                    Work.okDialog.Close();
                }else
                if (Work.okDialog.IsClosed()){
                    Work.okDialog.Exit();
                    Work.okDialog = null;
                    SetPhase(PHASE_MENU_SELECT);
                }
            }
        }
        
        /// <summary>
        /// Stores the calling phase and the target page phase, then switches to PHASE_SUB_CALL,
        /// which fades out before the page phase is entered.
        /// </summary>
        void CallToSub(int subPhase)
        {
            f_returnPhase = GetPhase();
            f_subPhase = subPhase;

            SetPhase(PHASE_SUB_CALL);
        }
        
        void ReturnFromSub()
        {
            SetPhase(PHASE_SUB_RETURN);
        }
        
        void _SubCall()
        {
            if (GetPhaseTime() == 0){
                Work.transition.FadeOut(5);
            }
        
            // This check also runs on the first frame, right after FadeOut is started; the sprite
            // is hidden and the page phase entered only once the fade stops playing.
            if (!Work.transition.IsPlaying()){
                f_sprite.Hide();
                SetPhase(f_subPhase);
            }
        }
        
        void _SubReturn()
        {
            if (GetPhaseTime() == 0){
                // The sprite is shown before the fade-in starts so the menu is in place as the
                // screen fades back; menu select then re-enables its buttons.
                f_sprite.Show();
                
                Work.transition.FadeIn(5);
            }
            
            if (!Work.transition.IsPlaying()){
                SetPhase(PHASE_MENU_SELECT);
            }
        }
        
        void UpdateNotificationStatus()
        {
            // Swaps the two parts named 1 and 2 under button_notification to the on or off images
            // according to play data; called when the menu opens and after a real change.
            if (Work.playData.notificationEnabled){
                f_sprite.SetSprite("button_notification_on", "1", "button_notification");
                f_sprite.SetSprite("menu_notification_on", "2", "button_notification");
            }else{
                f_sprite.SetSprite("button_notification_off", "1", "button_notification");
                f_sprite.SetSprite("menu_notification_off", "2", "button_notification");
            }
        }

        #region VALID舞踏会連携

        // データ読み込み
        void Connect(StoreConnector.RequestType requestType)
        {
            // Every overload passes the same three callbacks, so each store response, including
            // those of follow-up requests sent from OnConnectEnded, comes back to OnConnectEnded
            // or OnConnectErrored.
            Work.storeConnector.Connect(requestType, OnConnectStarted, OnConnectEnded, OnConnectErrored);
        }
        
        // データ読み込み（通信エラー時のリトライに利用）
        void Connect(StoreConnector.RequestType requestType, StoreConnector.ResponseInfo responseInfo)
        {
            Work.storeConnector.Connect(requestType, responseInfo, OnConnectStarted, OnConnectEnded, OnConnectErrored);
        }
        
        // 商品の新規購入
        void Connect(StoreConnector.RequestType requestType, int storeItemType)
        {
            Work.storeConnector.Connect(requestType, storeItemType, OnConnectStarted, OnConnectEnded, OnConnectErrored);
        }
        
        // アイテムの消化
        void Connect(StoreConnector.RequestType requestType, Store.ItemInfo itemInfo)
        {
            Work.storeConnector.Connect(requestType, itemInfo, OnConnectStarted, OnConnectEnded, OnConnectErrored);
        }
        
        // 通信開始
        public void OnConnectStarted(StoreConnector.RequestInfo requestInfo)
        {
        }

        // 通信終了
        public void OnConnectEnded(StoreConnector.ResponseInfo responseInfo)
        {
            // Each response picks the next request: ConsumeItemGet leads to Consume for the first
            // pending item, or to InventoryGet when none is pending; each Consume clears that
            // item's bit and moves on to the next pending item in the same way; InventoryGet sends
            // nothing more.
            switch (responseInfo.requestType){
                // 優先消費アイテム取得完了後
                case StoreConnector.RequestType.ConsumeItemGet:
                    {
                        // 優先消費アイテムがあるかどうか
                        List<Store.ItemInfo> itemInfoList =
                            Work.storeConnector.GetConsumeItemInfoList();
                            
                        // Only the first pending item is handled here; any others are taken one at
                        // a time from the Consume branch.
                        if (itemInfoList.Count > 0){
                            Store.ItemInfo itemInfo = itemInfoList[0];
                        
                            List<ShopItemInfo> shopItemInfoList = Data.GetShopItemInfoList();

                            ShopItemInfo shopItemInfo = shopItemInfoList.Find(
                                (ShopItemInfo c) => {
                                    // Shop items are matched by product id with string Equals, and
                                    // Find returns null when none match.
                                    return c.productID.Equals(itemInfo.productID);
                                }
                            );
                            
                            // When the product id matches no shop item, no further request is sent
                            // and the chain stops at this point.
                            if (shopItemInfo != null){
                                if (IsConsumingItem(shopItemInfo.no) == false){
                                    // 消費アイテムと消化途中情報があってない場合
                                    // フラグを強制リカバリ
                                    Work.playData.PurchaseShopItem(shopItemInfo.no);
                                    Work.playData.Save();   // ← 強制保存（同期を取らないと消費完了時の処理が不可能）
                                }
                                
                                this.Connect(StoreConnector.RequestType.Consume, itemInfo);
                            }
                        }else{
                            // 消費アイテムがない場合は、
                            // 次の処理として、所持アイテムを取得
                            this.Connect(StoreConnector.RequestType.InventoryGet);
                        }
                    }
                    break;
                
                // 消費完了後
                case StoreConnector.RequestType.Consume:
                    {
                        // isSaveRequired gathers both the bit clearing and any flag recovery below
                        // into a single Save, which runs after the next request has been sent.
                        bool
                            isSaveRequired = false;
                        
                        List<ShopItemInfo> shopItemInfoList = Data.GetShopItemInfoList();
                        {
                            //--------------------------
                            // 消費に成功したアイテムを消化途中情報から削除
                            
                            // １つ分の情報をすべて取り出し
                            Store.ItemInfo itemInfo = responseInfo.itemInfos[0];
                            
                            // 購入可能アイテム情報から消費に成功したアイテムの情報を取り出し
                            ShopItemInfo shopItemInfo = shopItemInfoList.Find(
                                (ShopItemInfo c) => {
                                    return c.productID.Equals(itemInfo.productID);
                                }
                            );
                            
                            if (shopItemInfo != null){
                                // Clears the consuming bit for the item number; the & 31 keeps the
                                // shift within 0 to 31, e.g. item 3 clears the bit of value 8, and
                                // item 35 would clear that same bit.
                                Work.playData.consumingShopItemFlag &=
                                    ~(1 << (shopItemInfo.no & 31));
                                
                                isSaveRequired = true;
                            }
            
                            //--------------------------
                            // 優先消費アイテムがあるかどうか
                            List<Store.ItemInfo> itemInfoList =
                                Work.storeConnector.GetConsumeItemInfoList();
                                
                            if (itemInfoList.Count > 0){
                                // itemInfo is reused for the next pending item; the lambda below
                                // captures the variable and reads it when Find runs, so it matches
                                // against this new product id.
                                itemInfo = itemInfoList[0];
                            
                                shopItemInfo = shopItemInfoList.Find(
                                    (ShopItemInfo c) => {
                                        return c.productID.Equals(itemInfo.productID);
                                    }
                                );
                                
                                if (shopItemInfo != null){
                                    if (IsConsumingItem(shopItemInfo.no) == false){
                                        // 消費アイテムと消化途中情報があってない場合
                                        // フラグを強制リカバリ
                                        Work.playData.PurchaseShopItem(shopItemInfo.no);
                                        isSaveRequired = true;
                                    }
                                    
                                    this.Connect(StoreConnector.RequestType.Consume, itemInfo);
                                }
                            }else{
                                // 消費アイテムがない場合は、
                                // 次の処理として、所持アイテムを取得
                                this.Connect(StoreConnector.RequestType.InventoryGet);
                            }
                        }
                        
                        if (isSaveRequired){
                            Work.playData.Save();   // ← 強制保存（同期を取らないと消費完了時の処理が不可能）
                        }
                    }
                    break;
                
                // 所持アイテム取得完了後
                case StoreConnector.RequestType.InventoryGet:
                    {
                        //--------------------------
                        // 復帰してきたアイテムを取得
                        List<Store.ItemInfo> itemInfoList =
                            Work.storeConnector.GetRestoreItemInfoList();
                            
                        // Only items the store reports for restore are handled; each match with a
                        // shop item either restores a missing purchase and clears its consuming
                        // bit, or, when the purchase is already recorded, may put lost items back
                        // into the post.
                        if (itemInfoList.Count > 0){
                            //--------------------------
                            // 購入可能アイテム情報を取得
                            List<ShopItemInfo> shopItemInfoList = Data.GetShopItemInfoList();
                            
                            bool isSaveRequired = false;
                            foreach(Store.ItemInfo itemInfo in itemInfoList){
                                ShopItemInfo shopItemInfo = shopItemInfoList.Find(
                                    (ShopItemInfo c) => {
                                        return c.productID.Equals(itemInfo.productID);
                                    }
                                );
                                
                                if (shopItemInfo != null){
                                    // shopItemPurchaseds is indexed by the shop item number, so
                                    // every number in the shop list must lie within that array.
                                    if (Work.playData.shopItemPurchaseds[shopItemInfo.no] == false){
                                        // プレイデータにデータがない場合
                                        //   ゲーム中に復帰してきた場合
                                        
                                        // 購入済みに変更
                                        Work.playData.PurchaseShopItem(shopItemInfo.no);
                                        
                                        // 消費待ち状態を解除（プレイデータ読み込み直後に移動してきた場合）
                                        Work.playData.consumingShopItemFlag &= ~(1 << (shopItemInfo.no & 31));
                                        
                                        isSaveRequired = true;
                                    }else{
                                        // プレイデータにデータがある場合
                                        //   プレイデータの紛失防止処理
                                        
                                        if (shopItemInfo.no == 27 ||
                                            shopItemInfo.no == 9){
                                                
                                            // Shop items 27 and 9 put item serial 4 back at its
                                            // maxNum count, and items 27 and 19 put item 24 back
                                            // once, so item 27 triggers both; AddLostItemToPost
                                            // skips any type already in the post.
                                            ItemInfo itemInfo2 = Data.GetItemInfoBySerialNo(4);
                                            this.AddLostItemToPost(4, itemInfo2.maxNum);
                                        }
                                        
                                        if (shopItemInfo.no == 27 ||
                                            shopItemInfo.no == 19){

                                            this.AddLostItemToPost(24, 1);
                                        }
                                    }
                                }
                            }
                            
                            // One save covers every purchase restored in the loop; when all were
                            // already recorded, nothing is written, even if lost items were added
                            // to the post.
                            if (isSaveRequired){
                                Work.playData.Save();
                            }
                        }
                    }
                    break;
            }
        }
        
        void AddLostItemToPost(int itemType, int count = 1)
        {
            // Adds to the post only when it holds no item of this type and is not full; otherwise
            // the call does nothing, e.g. restoring twice does not add a second copy.
            if (Work.playData.HaveItemInPost(itemType) == false){
                if (Work.playData.IsFullItemOfPost() == false){
                    Work.playData.AddItemToPost(itemType, count);
                }
            }
        }

        // 通信エラー
        public void OnConnectErrored(StoreConnector.ResponseInfo responseInfo)
        {

        }
        
        public bool IsConsumingItem(int shopItemType)
        {
            // Tests the item's bit in consumingShopItemFlag; C# masks an int shift count to its
            // low five bits, so this matches the & 31 used when clearing, e.g. item 33 tests the
            // bit of item 1.
            return (Work.playData.consumingShopItemFlag & (1 << shopItemType)) != 0 ? true : false;
        }
        #endregion
        #endregion
    }
}
