using UnityEngine;
using System;

using LitJson;


namespace Evlelia {
    public partial class RpgScript : Object {
        /// <summary>
        /// コマンド種別ID(開始点)
        /// </summary>
        public const int COMMAND_START_ID = 100000000;

        /// <summary>
        /// コマンド種別ID(終了点)
        /// </summary>
        public const int COMMAND_END_ID = 199999999;

        /// <summary>
        /// ラベル種別ID(開始点)
        /// </summary>
        public const int LABEL_START_ID = 200000000;

        /// <summary>
        /// ラベル種別ID(終了点)
        /// </summary>
        public const int LABEL_END_ID = 209999999;

        /// <summary>
        /// ローカル変数種別ID(開始点)
        /// </summary>
        public const int LOCAL_VARIABLE_START_ID = 210000000;

        /// <summary>
        /// ローカル変数種別ID(終了点)
        /// </summary>
        public const int LOCAL_VARIABLE_END_ID = 219999999;

        /// <summary>
        /// グローバル変数種別ID(開始点)
        /// </summary>
        public const int GLOBAL_VARIABLE_START_ID = 220000000;

        /// <summary>
        /// グローバル変数種別ID(終了点)
        /// </summary>
        public const int GLOBAL_VARIABLE_END_ID = 229999999;

        /// <summary>
        /// 演算記号(足し算)種別ID
        /// </summary>
        public const int CALC_SYMBOL_ADD_ID = 290000000;

        /// <summary>
        /// 演算記号(引き算)種別ID
        /// </summary>
        public const int CALC_SYMBOL_SUB_ID = 290000001;

        /// <summary>
        /// 演算記号(掛け算)種別ID
        /// </summary>
        public const int CALC_SYMBOL_MUL_ID = 290000002;

        /// <summary>
        /// 演算記号(割り算)種別ID
        /// </summary>
        public const int CALC_SYMBOL_DIV_ID = 290000003;

        /// <summary>
        /// 演算記号(左かっこ)種別ID
        /// </summary>
        public const int CALC_SYMBOL_PL_ID = 290000004;

        /// <summary>
        /// 演算記号(右かっこ)種別ID
        /// </summary>
        public const int CALC_SYMBOL_PR_ID = 290000005;

        /// <summary>
        /// 比較記号(==かどうか)種別ID
        /// </summary>
        public const int COMPARISON_SYMBOL_EQ = 291000000;

        /// <summary>
        /// 比較記号(!=かどうか)種別ID
        /// </summary>
        public const int COMPARISON_SYMBOL_NE = 291000001;

        /// <summary>
        /// 比較記号(&lt;かどうか)種別ID
        /// </summary>
        public const int COMPARISON_SYMBOL_LT = 291000002;

        /// <summary>
        /// 比較記号(&lt;=かどうか)種別ID
        /// </summary>
        public const int COMPARISON_SYMBOL_LE = 291000003;

        /// <summary>
        /// 比較記号(&gt;かどうか)種別ID
        /// </summary>
        public const int COMPARISON_SYMBOL_GT = 291000004;

        /// <summary>
        /// 比較記号(&gt;=かどうか)種別ID
        /// </summary>
        public const int COMPARISON_SYMBOL_GE = 291000005;

        /// <summary>
        /// スクリプト終了
        /// </summary>
        public const int COMMAND_EXIT = 100000100;

        /// <summary>
        /// 一定時間ウェイト
        /// </summary>
        public const int COMMAND_TIME_WAIT = 100000200;

        /// <summary>
        /// タッチ待ち
        /// </summary>
        public const int COMMAND_TOUCH_WAIT = 100000300;

        /// <summary>
        /// 条件分岐
        /// </summary>
        public const int COMMAND_IF = 100000400;

        /// <summary>
        /// 別の条件を検査
        /// </summary>
        public const int COMMAND_ELSEIF = 100000500;

        /// <summary>
        /// 上記以外
        /// </summary>
        public const int COMMAND_ELSE = 100000600;

        /// <summary>
        /// 条件分岐終了
        /// </summary>
        public const int COMMAND_ENDIF = 100000700;

        /// <summary>
        /// 変数に値によって処理を変化させる
        /// </summary>
        public const int COMMAND_SELECT_CASE = 100000750;

        /// <summary>
        /// ケースに値で分岐
        /// </summary>
        public const int COMMAND_CASE = 100000755;

        /// <summary>
        /// ケースに変数の値が指定値と比較して一致した場合に処理を行う
        /// </summary>
        public const int COMMAND_CASE_IS = 100000760;

        /// <summary>
        /// ケースに変数の値を指定値から指定値の範囲内にあるか判定して処理を行う
        /// </summary>
        public const int COMMAND_CASE_TO = 100000765;

        /// <summary>
        /// ケースに指定したどの値にも当てはまらなかった場合の処理を行う
        /// </summary>
        public const int COMMAND_CASE_ELSE = 100000770;

        /// <summary>
        /// 条件分岐(変数の値)終了
        /// </summary>
        public const int COMMAND_END_SELECT = 100000775;

        /// <summary>
        /// 指定ラベルにスクリプトを移動
        /// </summary>
        public const int COMMAND_GOTO = 100000800;

        /// <summary>
        /// 指定ラベルにスクリプトを移動(リターンスタック設定付き)
        /// </summary>
        public const int COMMAND_GOSUB = 100000900;

        /// <summary>
        /// リターンスタックに戻る
        /// </summary>
        public const int COMMAND_RETURN = 100001000;

        /// <summary>
        /// 指定スクリプトIDにジャンプして実行開始(呼出元の情報はそのまま)
        /// </summary>
        public const int COMMAND_JUMP = 100001100;

        /// <summary>
        /// 指定スクリプトIDにジャンプして実行開始(呼出元の情報を保持)
        /// </summary>
        public const int COMMAND_CALL = 100001200;

        /// <summary>
        /// COMMAND_CALLで退避した情報を元に復帰する
        /// </summary>
        public const int COMMAND_BACK = 100001300;

        /// <summary>
        /// 可能ならCOMMAND_BACKを発行、出来なければCOMMAND_EXITを発行
        /// </summary>
        public const int COMMAND_BACK_OR_EXIT = 100001310;

        /// <summary>
        /// 任意の引数を取得する
        /// </summary>
        public const int COMMAND_ARGS_GET = 100001400;

        /// <summary>
        /// 呼び出されているスクリプトのスクリプトIDを取得する
        /// </summary>
        public const int COMMAND_SCRIPT_ID_GET = 100001490;

        /// <summary>
        /// 指定のスクリプトを再生する
        /// </summary>
        public const int COMMAND_SCRIPT_PLAY = 100001500;

        /// <summary>
        /// 指定のスクリプトを停止する
        /// </summary>
        public const int COMMAND_SCRIPT_STOP = 100001600;

        /// <summary>
        /// スクリプトの終了を待つ
        /// </summary>
        public const int COMMAND_SCRIPT_WAIT = 100001700;

        /// <summary>
        /// スクリプトを一時停止する
        /// </summary>
        public const int COMMAND_SCRIPT_PAUSE = 100001800;

        /// <summary>
        /// スクリプトの再生中かどうかをチェックする
        /// </summary>
        public const int COMMAND_SCRIPT_PLAYING_CHECK = 100001850;

        /// <summary>
        /// 指定のスクリプトを再生する(再生インデックスを指定出来る点が異なる)
        /// </summary>
        public const int COMMAND_EVENT_PLAY = 100001870;

        /// <summary>
        /// イベント再生エリアに存在するスクリプトの終了を待つ
        /// </summary>
        public const int COMMAND_EVENT_WAIT = 100001880;

        /// <summary>
        /// イベント再生エリアに存在するスクリプトの再生中かどうかをチェックする
        /// </summary>
        public const int COMMAND_EVENT_PLAYING_CHECK = 100001890;

        /// <summary>
        /// 出力開始前に文字列をロードする
        /// </summary>
        public const int COMMAND_TEXT_LOAD = 100001900;

        /// <summary>
        /// デバッグ用のログ出力を有効にする
        /// </summary>
        public const int COMMAND_DEBUG_PRINT_ENABLE = 100002000;

        /// <summary>
        /// デバッグ用のログ出力を無効にする
        /// </summary>
        public const int COMMAND_DEBUG_PRINT_DISABLE = 100002100;

        /// <summary>
        /// ドアが開いているかどうかをチェックする
        /// </summary>
        public const int COMMAND_DOOR_OPENED_CHECK = 100002200;

        /// <summary>
        /// システムパラメータを取得する
        /// </summary>
        public const int COMMAND_SYSTEM_PARAM_GET = 100002300;

        /// <summary>
        /// ショップで商品が購入済みかどうかをチェックする
        /// </summary>
        public const int COMMAND_STORE_ITEM_PURCHASED_CHECK = 100002400;

        /// <summary>
        /// 防御力アップしているかどうかをチェックする
        /// </summary>
        public const int COMMAND_DEFENSE_UP_ENABLED_CHECK = 100002410;

        /// <summary>
        /// フレームレートを設定する
        /// </summary>
        public const int COMMAND_FPS_SET = 120002500;

        /// <summary>
        /// ポーズ中の判定
        /// </summary>
        public const int COMMAND_GAME_PAUSE_CHECK = 120002600;

        /// <summary>
        /// スキップ
        /// </summary>
        public const int COMMAND_SKIP = 120002700;

        /// <summary>
        /// スキップ判定
        /// </summary>
        public const int COMMAND_SKIP_CHECK = 120002710;

        /// <summary>
        /// スキップ有効
        /// </summary>
        public const int COMMAND_SKIP_ENABLE = 120002800;

        /// <summary>
        /// スキップ無効
        /// </summary>
        public const int COMMAND_SKIP_DISABLE = 120002900;

        /// <summary>
        /// BGM再生
        /// </summary>
        public const int COMMAND_BGM_PLAY = 100005000;

        /// <summary>
        /// BGM停止
        /// </summary>
        public const int COMMAND_BGM_STOP = 100005100;

        /// <summary>
        /// BGM音量設定
        /// </summary>
        public const int COMMAND_BGM_VOLUME_SET = 100005200;

        /// <summary>
        /// BGM音程設定
        /// </summary>
        public const int COMMAND_BGM_PITCH_SET = 100005300;

        /// <summary>
        /// BGM再生終了待ち
        /// </summary>
        public const int COMMAND_BGM_PLAY_WAIT = 100005400;

        /// <summary>
        /// BGM再生中かチェック
        /// </summary>
        public const int COMMAND_BGM_PLAYING_CHECK = 100005500;

        /// <summary>
        /// SE再生
        /// </summary>
        public const int COMMAND_SE_PLAY = 100006000;

        /// <summary>
        /// SE再生(ループ再生を繰り返す方式)
        /// </summary>
        public const int COMMAND_SE_PLAY_REPEAT = 100006030;

        /// <summary>
        /// SE再生(ワンショット再生を繰り返す方式)
        /// </summary>
        public const int COMMAND_SE_PLAY_ONE_SHOT = 100006050;

        /// <summary>
        /// SE停止
        /// </summary>
        public const int COMMAND_SE_STOP = 100006100;

        /// <summary>
        /// SE音量設定
        /// </summary>
        public const int COMMAND_SE_VOLUME_SET = 100006200;

        /// <summary>
        /// SE音程設定
        /// </summary>
        public const int COMMAND_SE_PITCH_SET = 100006300;

        /// <summary>
        /// SE再生終了待ち
        /// </summary>
        public const int COMMAND_SE_PLAY_WAIT = 100006400;

        /// <summary>
        /// SE再生終了チェック
        /// </summary>
        public const int COMMAND_SE_PLAYING_CHECK = 100006500;

        /// <summary>
        /// Jingle演奏
        /// </summary>
        public const int COMMAND_JINGLE_PLAY = 100007000;

        /// <summary>
        /// Jingle演奏停止
        /// </summary>
        public const int COMMAND_JINGLE_STOP = 100007100;

        /// <summary>
        /// Jingle演奏音量設定
        /// </summary>
        public const int COMMAND_JINGLE_VOLUME_SET = 100007200;

        /// <summary>
        /// Jingle演奏音程設定
        /// </summary>
        public const int COMMAND_JINGLE_PITCH_SET = 100007300;

        /// <summary>
        /// Jingle演奏終了待ち
        /// </summary>
        public const int COMMAND_JINGLE_PLAY_WAIT = 100007400;

        /// <summary>
        /// Jingle演奏終了チェック
        /// </summary>
        public const int COMMAND_JINGLE_PLAYING_CHECK = 100007500;

        /// <summary>
        /// シグナル設定
        /// </summary>
        public const int COMMAND_SIGNAL_SET = 100008000;

        /// <summary>
        /// シグナルに指定したシグナルが立っているかどうかをチェック
        /// </summary>
        public const int COMMAND_SIGNAL_GET = 100008010;

        /// <summary>
        /// シグナルリセット
        /// </summary>
        public const int COMMAND_SIGNAL_RESET = 100008020;

        /// <summary>
        /// シグナルリセット終了待ち
        /// </summary>
        public const int COMMAND_SIGNAL_RESET_WAIT = 100008030;

        /// <summary>
        /// デバッグログ出力
        /// </summary>
        public const int COMMAND_DEBUG_LOG = 100009900;

        /// <summary>
        /// デバッグ用。ストーリーフラグ値チェック
        /// </summary>
        public const int COMMAND_DEBUG_STORY_FLAG_CHECK = 100009910;

        /// <summary>
        /// デバッグ用。ストーリーメンバー値チェック
        /// </summary>
        public const int COMMAND_DEBUG_STORY_MEMBER_CHECK = 100009920;

        /// <summary>
        /// デバッグ用。ストーリー会話イベント値チェック
        /// </summary>
        public const int COMMAND_DEBUG_STORY_EVENT_CHECK = 100009950;

        /// <summary>
        /// 入力
        /// </summary>
        public const int COMMAND_PARAM_SET = 100010000;

        /// <summary>
        /// 加算
        /// </summary>
        public const int COMMAND_PARAM_ADD = 100010100;

        /// <summary>
        /// 減算
        /// </summary>
        public const int COMMAND_PARAM_SUB = 100010200;

        /// <summary>
        /// 乗算
        /// </summary>
        public const int COMMAND_PARAM_MUL = 100010300;

        /// <summary>
        /// 除算
        /// </summary>
        public const int COMMAND_PARAM_DIV = 100010400;

        /// <summary>
        /// 剰余
        /// </summary>
        public const int COMMAND_PARAM_MOD = 100010500;

        /// <summary>
        /// 算術
        /// </summary>
        public const int COMMAND_CALC = 100010600;

        /// <summary>
        /// 乱数
        /// </summary>
        public const int COMMAND_RAND = 100010700;

        /// <summary>
        /// フラグ値設定
        /// </summary>
        public const int COMMAND_FLAG_SET = 100010800;

        /// <summary>
        /// フラグ値リセット
        /// </summary>
        public const int COMMAND_FLAG_RESET = 100010900;

        /// <summary>
        /// フラグ値取得
        /// </summary>
        public const int COMMAND_FLAG_GET = 100011000;

        /// <summary>
        /// マップIDによるフラグ値設定
        /// </summary>
        public const int COMMAND_FLAG_SET_FROM_MAP_ID = 100011100;

        /// <summary>
        /// アイテム名取得
        /// </summary>
        public const int COMMAND_ITEM_NAME_GET = 100012000;

        /// <summary>
        /// キャラクター名取得
        /// </summary>
        public const int COMMAND_CHARACTER_NAME_GET = 100012100;

        /// <summary>
        /// プレイ時間取得
        /// </summary>
        public const int COMMAND_PLAY_TIME_GET = 100013000;

        /// <summary>
        /// イベント用の残り時間設定
        /// </summary>
        public const int COMMAND_EVENT_REST_TIME_SET = 100013100;

        /// <summary>
        /// イベント用の残り時間取得
        /// </summary>
        public const int COMMAND_EVENT_REST_TIME_GET = 100013200;

        /// <summary>
        /// イベント用の残り時間の更新を有効にする
        /// </summary>
        public const int COMMAND_EVENT_REST_TIME_UPDATE_ENABLE = 100013300;

        /// <summary>
        /// イベント用の残り時間の更新を無効にする
        /// </summary>
        public const int COMMAND_EVENT_REST_TIME_UPDATE_DISABLE = 100013400;

        /// <summary>
        /// 画面暗転解除
        /// </summary>
        public const int COMMAND_FADE_IN = 100020000;

        /// <summary>
        /// 画面暗転
        /// </summary>
        public const int COMMAND_FADE_OUT = 100020100;

        /// <summary>
        /// アイテムを持つ
        /// </summary>
        public const int COMMAND_ITEM_ADD = 100030000;

        /// <summary>
        /// アイテムを捨てる
        /// </summary>
        public const int COMMAND_ITEM_REMOVE = 100030100;

        /// <summary>
        /// トレイ番号でアイテムを捨てる
        /// </summary>
        public const int COMMAND_ITEM_REMOVE_BY_TRAY_NO = 100030105;

        /// <summary>
        /// アイテムの種別を取得する
        /// </summary>
        public const int COMMAND_ITEM_CATEGORY_GET = 100030110;

        /// <summary>
        /// アイテムの取得後スクリプトIDを取得する
        /// </summary>
        public const int COMMAND_ITEM_AFTER_OBTAIN_SCRIPT_ID_GET = 100030120;

        /// <summary>
        /// アイテムを所持しているかどうかをチェックする
        /// </summary>
        public const int COMMAND_ITEM_BELONGING_CHECK = 100030130;

        /// <summary>
        /// アイテムが一杯かをチェックする
        /// </summary>
        public const int COMMAND_ITEM_FULL_OF_BELONGING_CHECK = 100030140;

        /// <summary>
        /// アイテム数増やしても最大数を超えないか
        /// </summary>
        public const int COMMAND_ITEM_ADD_TO_BAG_CHECK = 100030150;

        /// <summary>
        /// アイテムを入手する
        /// </summary>
        public const int COMMAND_ITEM_OBTAIN = 100030190;

        /// <summary>
        /// アイテム入手済みかどうかをチェックする
        /// </summary>
        public const int COMMAND_ITEM_OBTAINED_CHECK = 100030200;

        /// <summary>
        /// 現在のマップIDを取得する
        /// </summary>
        public const int COMMAND_MAP_ID_GET = 100030300;

        /// <summary>
        /// 最後のマップIDを設定
        /// </summary>
        public const int COMMAND_LAST_MAP_ID_SET = 100030390;

        /// <summary>
        /// 最後のマップIDを取得
        /// </summary>
        public const int COMMAND_LAST_MAP_ID_GET = 100030400;

        /// <summary>
        /// 回復薬の回復量を取得する
        /// </summary>
        public const int COMMAND_MEDICINE_HEAL_POINT_GET = 100030900;

        /// <summary>
        /// 現在の毒回復可能かどうかをチェックする
        /// </summary>
        public const int COMMAND_MEDICINE_POISON_RECOVERY_CHECK = 100030910;

        /// <summary>
        /// 移動イベントの実行を許可する
        /// </summary>
        public const int COMMAND_MOVE_EVENT_ENABLE = 100031000;

        /// <summary>
        /// 移動イベントの実行を禁止する
        /// </summary>
        public const int COMMAND_MOVE_EVENT_DISABLE = 100031100;

        /// <summary>
        /// 操作可能なギミックのイベントIDを取得する
        /// </summary>
        public const int COMMAND_PLAYABLE_GIMMICK_EVENT_ID_GET = 100040000;

        /// <summary>
        /// アイテムの使用時のイベントIDを取得する
        /// </summary>
        public const int COMMAND_ITEM_USE_EVENT_ID_GET = 100040100;

        /// <summary>
        /// アイテムを予め使用状態にする
        /// </summary>
        public const int COMMAND_USE_ITEM_SET = 100040110;

        /// <summary>
        /// 装備しているアイテムのカテゴリを取得する
        /// </summary>
        public const int COMMAND_EQUIPPED_ITEM_TYPE_GET = 100040200;

        /// <summary>
        /// ターゲットの敵を取得する
        /// </summary>
        public const int COMMAND_TARGET_ENEMY_GET = 100040300;

        /// <summary>
        /// ターゲットカーソルを敵に合わせる
        /// </summary>
        public const int COMMAND_TARGET_CURSOR_SET_TO_ENEMY = 100040400;

        /// <summary>
        /// ターゲットカーソルをリセットする
        /// </summary>
        public const int COMMAND_TARGET_CURSOR_RESET = 100040500;

        /// <summary>
        /// 方向キーのタイプを取得する
        /// </summary>
        public const int COMMAND_DIRECTION_KEY_TYPE_GET = 100040900;

        /// <summary>
        /// 方向キーの座標を設定する
        /// </summary>
        public const int COMMAND_DIRECTION_KEY_POSITION_SET = 100041000;

        /// <summary>
        /// 方向キーの座標を取得する
        /// </summary>
        public const int COMMAND_DIRECTION_KEY_POSITION_GET = 100041010;

        /// <summary>
        /// 方向キーの方向を設定する
        /// </summary>
        public const int COMMAND_DIRECTION_KEY_DIRECTION_SET = 100041100;

        /// <summary>
        /// 方向キーを表示する
        /// </summary>
        public const int COMMAND_DIRECTION_KEY_SHOW = 100041200;

        /// <summary>
        /// 方向キーを非表示	
        /// </summary>
        public const int COMMAND_DIRECTION_KEY_HIDE = 100041300;

        /// <summary>
        /// アタックキーに情報を登録する
        /// </summary>
        public const int COMMAND_ATTACK_KEY_ENTRY = 100041400;

        /// <summary>
        /// アタックキーの座標を取得する
        /// </summary>
        public const int COMMAND_ATTACK_KEY_POSITION_GET = 100041450;

        /// <summary>
        /// アタックキーを表示する
        /// </summary>
        public const int COMMAND_ATTACK_KEY_SHOW = 100041500;

        /// <summary>
        /// アタックキーを非表示にする
        /// </summary>
        public const int COMMAND_ATTACK_KEY_HIDE = 100041600;

        /// <summary>
        /// カメラのターゲットを設定する
        /// </summary>
        public const int COMMAND_CAMERA_TARGET_SET = 110000000;

        /// <summary>
        /// カメラのターゲットを敵キャラクターに設定する
        /// </summary>
        public const int COMMAND_CAMERA_TARGET_SET_TO_ENEMY = 110000010;

        /// <summary>
        /// カメラのターゲットをneutralに戻す
        /// </summary>
        public const int COMMAND_CAMERA_TARGET_RESET = 110000100;

        /// <summary>
        /// カメラの座標を指定する
        /// </summary>
        public const int COMMAND_CAMERA_POSITION_SET = 110000200;

        /// <summary>
        /// カメラの座標を取得する
        /// </summary>
        public const int COMMAND_CAMERA_POSITION_GET = 110000300;

        /// <summary>
        /// カメラの座標を移動する
        /// </summary>
        public const int COMMAND_CAMERA_POSITION_MOVE = 110000400;

        /// <summary>
        /// カメラを指定キャラクターの座標に移動させる
        /// </summary>
        public const int COMMAND_CAMERA_POSITION_MOVE_TO_CHARACTER = 110000500;

        /// <summary>
        /// カメラを指定敵キャラクターの座標に移動させる
        /// </summary>
        public const int COMMAND_CAMERA_POSITION_MOVE_TO_ENEMY = 110000510;

        /// <summary>
        /// カメラの移動が終了するまで待つ
        /// </summary>
        public const int COMMAND_CAMERA_POSITION_MOVE_WAIT = 110000600;

        /// <summary>
        /// ステージを生成する
        /// </summary>
        public const int COMMAND_STAGE_CREATE = 120000000;

        /// <summary>
        /// ステージが生成するまで待つ
        /// </summary>
        public const int COMMAND_STAGE_CREATE_WAIT = 120000100;

        /// <summary>
        /// ステージを削除する
        /// </summary>
        public const int COMMAND_STAGE_DELETE = 120000200;

        /// <summary>
        /// ステージのマップ座標を設定する
        /// </summary>
        public const int COMMAND_STAGE_POSITION_SET = 120000300;

        /// <summary>
        /// ステージのマップ座標を取得する
        /// </summary>
        public const int COMMAND_STAGE_POSITION_GET = 120000400;

        /// <summary>
        /// ステージの表示座標を設定する
        /// </summary>
        public const int COMMAND_STAGE_VIEW_POSITION_SET = 120000500;

        /// <summary>
        /// ステージの表示座標を取得する
        /// </summary>
        public const int COMMAND_STAGE_VIEW_POSITION_GET = 120000600;

        /// <summary>
        /// ステージの揺れ開始
        /// </summary>
        public const int COMMAND_STAGE_SWING_START = 120000700;

        /// <summary>
        /// ステージの揺れ終了
        /// </summary>
        public const int COMMAND_STAGE_SWING_END = 120000800;

        /// <summary>
        /// マップの床・壁・オブジェクト一括で色を設定する
        /// </summary>
        public const int COMMAND_STAGE_MAP_OBJECT_COLOR_SET = 120000900;

        /// <summary>
        /// ステージにキャラクターを出現させる
        /// </summary>
        public const int COMMAND_CHARACTER_ENTRY_ON_STAGE = 120010000;

        /// <summary>
        /// ステージに敵キャラクターを出現させる
        /// </summary>
        public const int COMMAND_ENEMY_ENTRY_ON_STAGE = 120010100;

        /// <summary>
        /// ステージにパーティメンバーを出現させる
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_ENTRY_ON_STAGE = 120010200;

        /// <summary>
        /// ステージにアイテムを出現させる
        /// </summary>
        public const int COMMAND_ITEM_ENTRY_ON_STAGE = 120010300;

        /// <summary>
        /// ステージにギミックを出現させる
        /// </summary>
        public const int COMMAND_GIMMICK_ENTRY_ON_STAGE = 120010400;

        /// <summary>
        /// ステージBGM再生
        /// </summary>
        public const int COMMAND_STAGE_BGM_PLAY = 120012000;

        /// <summary>
        /// ステージBGM停止
        /// </summary>
        public const int COMMAND_STAGE_BGM_STOP = 120012003;

        /// <summary>
        /// ステージBGM音量設定
        /// </summary>
        public const int COMMAND_STAGE_BGM_VOLUME_SET = 120012005;

        /// <summary>
        /// ステージBGM再生有効
        /// </summary>
        public const int COMMAND_STAGE_BGM_PLAY_ENABLE = 120012010;

        /// <summary>
        /// ステージBGM再生無効
        /// </summary>
        public const int COMMAND_STAGE_BGM_PLAY_DISABLE = 120012020;

        /// <summary>
        /// ステージ環境音再生
        /// </summary>
        public const int COMMAND_STAGE_ENVIRONMENTAL_SOUND_PLAY = 120012100;

        /// <summary>
        /// ステージ環境音停止
        /// </summary>
        public const int COMMAND_STAGE_ENVIRONMENTAL_SOUND_STOP = 120012103;

        /// <summary>
        /// ステージ環境音音量設定
        /// </summary>
        public const int COMMAND_STAGE_ENVIRONMENTAL_SOUND_VOLUME_SET = 120012105;

        /// <summary>
        /// ステージ環境音再生有効
        /// </summary>
        public const int COMMAND_STAGE_ENVIRONMENTAL_SOUND_PLAY_ENABLE = 120012110;

        /// <summary>
        /// ステージ環境音再生無効
        /// </summary>
        public const int COMMAND_STAGE_ENVIRONMENTAL_SOUND_PLAY_DISABLE = 120012120;

        /// <summary>
        /// プレイヤの周囲の明るさを設定する
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_PERIPHERAL_SETTING = 120012200;

        /// <summary>
        /// ドアを開く
        /// </summary>
        public const int COMMAND_DOOR_OPEN = 120020000;

        /// <summary>
        /// ドアを閉める
        /// </summary>
        public const int COMMAND_DOOR_CLOSE = 120020100;

        /// <summary>
        /// マップのチップを設定する
        /// </summary>
        public const int COMMAND_MAP_CHIP_SET = 120030000;

        /// <summary>
        /// マップのチップを取得する
        /// </summary>
        public const int COMMAND_MAP_CHIP_GET = 120030100;

        /// <summary>
        /// マップのチップを再表示する
        /// </summary>
        public const int COMMAND_MAP_CHIP_SHOW = 120030110;

        /// <summary>
        /// マップのチップを非表示にする
        /// </summary>
        public const int COMMAND_MAP_CHIP_HIDE = 120030120;

        /// <summary>
        /// 指定したマップチップ番号を加算する
        /// </summary>
        public const int COMMAND_SPECIFIED_MAP_CHIP_NO_ADD = 120030130;

        /// <summary>
        /// マップチップにエフェクトを設定する
        /// </summary>
        public const int COMMAND_MAP_CHIP_EFFECT_ENTRY = 120030135;

        /// <summary>
        /// マップチップに毎フレーム処理が行われるエフェクトを設定する(マップチップ上の座標で指定する)
        /// </summary>
        public const int COMMAND_MAP_CHIP_EFFECT_ENTRY_ON_MAP_CHIP = 120030140;

        /// <summary>
        /// マップチップに毎フレーム処理が行われるエフェクトを設定する(画面上の座標で指定する)
        /// </summary>
        public const int COMMAND_MAP_CHIP_EFFECT_ENTRY_ON_SCREEN = 120030142;

        /// <summary>
        /// マップチップに設定したエフェクトを削除する
        /// </summary>
        public const int COMMAND_MAP_CHIP_EFFECT_REMOVE = 120030145;

        /// <summary>
        /// マップチップに設定したエフェクトをエフェクトID指定で削除する
        /// </summary>
        public const int COMMAND_MAP_CHIP_EFFECT_REMOVE_BY_EFFECT_ID = 120030147;

        /// <summary>
        /// マップチップに設定したエフェクトをエフェクト種別指定で削除する
        /// </summary>
        public const int COMMAND_MAP_CHIP_EFFECT_REMOVE_BY_EFFECT_TYPE = 120030148;

        /// <summary>
        /// マップチップに指定したエフェクトと同じエフェクトを設定する
        /// </summary>
        public const int COMMAND_MAP_CHIP_EFFECT_SET_TO_SAME_EFFECT = 120030150;

        /// <summary>
        /// マップチップに指定したマップチップのサウンドと同じサウンドを設定する
        /// </summary>
        public const int COMMAND_MAP_CHIP_SOUND_SET_TO_SAME_SOUND = 120030155;

        /// <summary>
        /// マップの移動可能種別を設定する
        /// </summary>
        public const int COMMAND_MOVABLE_TYPE_SET = 120030200;

        /// <summary>
        /// マップの移動可能種別を取得する
        /// </summary>
        public const int COMMAND_MOVABLE_TYPE_GET = 120030300;

        /// <summary>
        /// マップのサイズを取得する
        /// </summary>
        public const int COMMAND_MAP_SIZE_GET = 120030400;

        /// <summary>
        /// タイプライター表示
        /// </summary>
        public const int COMMAND_TYPE_WRITER_SHOW = 120030500;

        /// <summary>
        /// 雰囲気光の色を設定する
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_AMBIENT_COLOR_SET = 120040000;

        /// <summary>
        /// 雰囲気光の透過率を設定する
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_AMBIENT_ALPHA_SET = 120040100;

        /// <summary>
        /// 雰囲気光を表示する
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_AMBIENT_SHOW = 120040200;

        /// <summary>
        /// 雰囲気光を非表示にする
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_AMBIENT_HIDE = 120040300;

        /// <summary>
        /// 雰囲気光の透過率を変更する
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_AMBIENT_ALPHA_MOVE = 120040400;

        /// <summary>
        /// 雰囲気光の透過率を変更し終わるのを待つ
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_AMBIENT_ALPHA_MOVE_WAIT = 120040500;

        /// <summary>
        /// 雰囲気光の透過率が変更中かチェックする
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_AMBIENT_ALPHA_MOVING_CHECK = 120040600;

        /// <summary>
        /// 周辺光の色を設定する
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_PERIPHERAL_COLOR_SET = 120041000;

        /// <summary>
        /// 周辺光の透過率を設定する
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_PERIPHERAL_ALPHA_SET = 120041100;

        /// <summary>
        /// 周辺光を表示する
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_PERIPHERAL_SHOW = 120041200;

        /// <summary>
        /// 周辺光を非表示にする
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_PERIPHERAL_HIDE = 120041300;

        /// <summary>
        /// 周辺光の透過率を変更する
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_PERIPHERAL_ALPHA_MOVE = 120041400;

        /// <summary>
        /// 周辺光の透過率を変更し終わるのを待つ
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_PERIPHERAL_ALPHA_MOVE_WAIT = 120041500;

        /// <summary>
        /// 周辺光の透過率が変更中かチェックする
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_PERIPHERAL_ALPHA_MOVING_CHECK = 120041600;

        /// <summary>
        /// 周辺光のサイズを設定する
        /// </summary>
        public const int COMMAND_STAGE_LIGHT_PERIPHERAL_SIZE_SET = 120041700;

        /// <summary>
        /// 指定キャラクターを生成する
        /// </summary>
        public const int COMMAND_CHARACTER_CREATE = 130000000;

        /// <summary>
        /// キャラクターが生成するまで待つ
        /// </summary>
        public const int COMMAND_CHARACTER_CREATE_WAIT = 130000100;

        /// <summary>
        /// キャラクターを削除する
        /// </summary>
        public const int COMMAND_CHARACTER_DELETE = 130000200;

        /// <summary>
        /// キャラクターの座標を設定する
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_SET = 130000300;

        /// <summary>
        /// キャラクターの座標を取得する
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_GET = 130000400;

        /// <summary>
        /// キャラクターの座標を設定する
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_OFFSET_SET = 130000410;

        /// <summary>
        /// キャラクターの座標を取得する
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_OFFSET_GET = 130000420;

        /// <summary>
        /// キャラクターの座標を設定する
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_RAW_SET = 130000430;

        /// <summary>
        /// キャラクターの座標を取得する
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_RAW_GET = 130000440;

        /// <summary>
        /// キャラクターを座標移動する
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_MOVE = 130000500;

        /// <summary>
        /// キャラクターを方向を指定して座標移動する
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_MOVE_BY_DIRECTION = 130000600;

        /// <summary>
        /// キャラクターを座標移動(後退)する
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_MOVE_TO_BACK = 130000610;

        /// <summary>
        /// キャラクターを座標移動(指定した座標から移動した分だけ帰ってくる)する
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_MOVE_TO_RETURN = 130000620;

        /// <summary>
        /// キャラクターが座標移動終了するまで待つ
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_MOVE_WAIT = 130000700;

        /// <summary>
        /// キャラクターが移動中かチェックする
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_MOVING_CHECK = 130000710;

        /// <summary>
        /// キャラクターの移動キャンセル対応
        /// </summary>
        public const int COMMAND_CHARACTER_POSITION_MOVE_CANCEL = 130000720;

        /// <summary>
        /// キャラクターを表示する
        /// </summary>
        public const int COMMAND_CHARACTER_SHOW = 130001000;

        /// <summary>
        /// キャラクターを非表示にする
        /// </summary>
        public const int COMMAND_CHARACTER_HIDE = 130001100;

        /// <summary>
        /// キャラクターの影を表示する
        /// </summary>
        public const int COMMAND_CHARACTER_SHADOW_SHOW = 130001110;

        /// <summary>
        /// キャラクターの影を非表示にする
        /// </summary>
        public const int COMMAND_CHARACTER_SHADOW_HIDE = 130001120;

        /// <summary>
        /// キャラクターの向きを設定する
        /// </summary>
        public const int COMMAND_CHARACTER_DIRECTION_SET = 130001200;

        /// <summary>
        /// キャラクターの向きを取得する
        /// </summary>
        public const int COMMAND_CHARACTER_DIRECTION_GET = 130001300;

        /// <summary>
        /// キャラクターのアクションを設定する
        /// </summary>
        public const int COMMAND_CHARACTER_ACTION_SET = 130001400;

        /// <summary>
        /// キャラクターのアクションを取得する
        /// </summary>
        public const int COMMAND_CHARACTER_ACTION_GET = 130001500;

        /// <summary>
        /// キャラクターの移動速度を設定する
        /// </summary>
        public const int COMMAND_CHARACTER_MOVE_SPEED_SET = 130001600;

        /// <summary>
        /// キャラクターの表情を設定する
        /// </summary>
        public const int COMMAND_CHARACTER_FEELING_SET = 130001700;

        /// <summary>
        /// キャラクターの表情を取得する
        /// </summary>
        public const int COMMAND_CHARACTER_FEELING_GET = 130001800;

        /// <summary>
        /// キャラクターのジャンプを開始する
        /// </summary>
        public const int COMMAND_CHARACTER_JUMP_START = 130001900;

        /// <summary>
        /// キャラクターのジャンプが終了するまで待つ
        /// </summary>
        public const int COMMAND_CHARACTER_JUMP_WAIT = 130002000;

        /// <summary>
        /// キャラクターのジャンプの後処理を行う
        /// </summary>
        public const int COMMAND_CHARACTER_JUMP_END = 130002100;

        /// <summary>
        /// キャラクターにプレイヤの視線を向ける
        /// </summary>
        public const int COMMAND_CHARACTER_LOOK_PLAYER = 130005000;

        /// <summary>
        /// キャラクターに他のキャラクターの視線を向ける
        /// </summary>
        public const int COMMAND_CHARACTER_LOOK_CHARACTER = 130005110;

        /// <summary>
        /// キャラクターに他の敵キャラクターの視線を向ける
        /// </summary>
        public const int COMMAND_CHARACTER_LOOK_ENEMY = 130005120;

        /// <summary>
        /// プレイヤキャラクターに他のキャラクターの視線を向ける・プレイヤ用
        /// </summary>
        public const int COMMAND_PLAYER_LOOK_CHARACTER = 130005150;

        /// <summary>
        /// キャラクターにスクリプトを設定する
        /// </summary>
        public const int COMMAND_CHARACTER_SCRIPT_SET = 130005100;

        /// <summary>
        /// キャラクターの足音を有効にする
        /// </summary>
        public const int COMMAND_CHARACTER_FOOT_STEP_SOUND_ENABLE = 130006000;

        /// <summary>
        /// キャラクターの足音を無効にする
        /// </summary>
        public const int COMMAND_CHARACTER_FOOT_STEP_SOUND_DISABLE = 130006100;

        /// <summary>
        /// キャラクターのライフを設定する
        /// </summary>
        public const int COMMAND_CHARACTER_LIFE_POINT_SET = 130007000;

        /// <summary>
        /// キャラクターのライフを取得する
        /// </summary>
        public const int COMMAND_CHARACTER_LIFE_POINT_GET = 130007050;

        /// <summary>
        /// キャラクターのライフMAX値を設定する
        /// </summary>
        public const int COMMAND_CHARACTER_LIFE_POINT_MAX_SET = 130007100;

        /// <summary>
        /// キャラクターのライフMAX値を取得する
        /// </summary>
        public const int COMMAND_CHARACTER_LIFE_POINT_MAX_GET = 130007150;

        /// <summary>
        /// キャラクターのライフを加算する
        /// </summary>
        public const int COMMAND_CHARACTER_LIFE_POINT_ADD = 130007160;

        /// <summary>
        /// キャラクターの毒の有無を設定する
        /// </summary>
        public const int COMMAND_CHARACTER_POISONED_SET = 130007200;

        /// <summary>
        /// 毒に侵されているかどうかをチェックする
        /// </summary>
        public const int COMMAND_CHARACTER_POISONED_CHECK = 130007250;

        /// <summary>
        /// ダメージを受ける時の設定をする
        /// </summary>
        public const int COMMAND_CHARACTER_DAMAGE_FROM = 130009000;

        /// <summary>
        /// 攻撃判定を有効にする
        /// </summary>
        public const int COMMAND_CHARACTER_HIT_ENABLE = 130009100;

        /// <summary>
        /// 攻撃判定を無効にする
        /// </summary>
        public const int COMMAND_CHARACTER_HIT_DISABLE = 130009200;

        /// <summary>
        /// キャラクターの色を設定する
        /// </summary>
        public const int COMMAND_CHARACTER_COLOR_SET = 130009300;

        /// <summary>
        /// キャラクターのレイヤーの描画レベルを設定する
        /// </summary>
        public const int COMMAND_CHARACTER_MASK_LEVEL_SET = 130009400;

        /// <summary>
        /// キャラクターが被ダメージを受けない時間を取得する
        /// </summary>
        public const int COMMAND_CHARACTER_NO_DAMAGE_TIME_GET = 130009500;

        /// <summary>
        /// ステージに指定敵キャラクターを生成させる
        /// </summary>
        public const int COMMAND_ENEMY_CREATE = 130010000;

        /// <summary>
        /// 敵キャラクターが生成するまで待つ
        /// </summary>
        public const int COMMAND_ENEMY_CREATE_WAIT = 130010100;

        /// <summary>
        /// 敵キャラクターを削除する
        /// </summary>
        public const int COMMAND_ENEMY_DELETE = 130010200;

        /// <summary>
        /// 敵キャラクターの座標を設定する
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_SET = 130010300;

        /// <summary>
        /// 敵キャラクターの座標を取得する
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_GET = 130010400;

        /// <summary>
        /// 敵キャラクターの座標を設定する
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_OFFSET_SET = 130010410;

        /// <summary>
        /// 敵キャラクターの座標を取得する
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_OFFSET_GET = 130010420;

        /// <summary>
        /// 敵キャラクターの座標を設定する
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_RAW_SET = 130010430;

        /// <summary>
        /// 敵キャラクターの座標を取得する
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_RAW_GET = 130010440;

        /// <summary>
        /// 敵キャラクターを座標移動する
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_MOVE = 130010500;

        /// <summary>
        /// 敵キャラクターを方向を指定して座標移動する
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_MOVE_BY_DIRECTION = 130010600;

        /// <summary>
        /// 敵キャラクターを座標移動(後退)する
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_MOVE_TO_BACK = 130010610;

        /// <summary>
        /// 敵キャラクターが座標移動終了するまで待つ
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_MOVE_WAIT = 130010700;

        /// <summary>
        /// 敵キャラクターが移動中かチェックする
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_MOVING_CHECK = 130010710;

        /// <summary>
        /// 敵キャラクターの移動キャンセル対応	
        /// </summary>
        public const int COMMAND_ENEMY_POSITION_MOVE_CANCEL = 130010720;

        /// <summary>
        /// 敵キャラクターを表示する
        /// </summary>
        public const int COMMAND_ENEMY_SHOW = 130011000;

        /// <summary>
        /// 敵キャラクターを非表示にする
        /// </summary>
        public const int COMMAND_ENEMY_HIDE = 130011100;

        /// <summary>
        /// 敵キャラクターの影を表示する
        /// </summary>
        public const int COMMAND_ENEMY_SHADOW_SHOW = 130011110;

        /// <summary>
        /// 敵キャラクターの影を非表示にする
        /// </summary>
        public const int COMMAND_ENEMY_SHADOW_HIDE = 130011120;

        /// <summary>
        /// 敵キャラクターの向きを設定する
        /// </summary>
        public const int COMMAND_ENEMY_DIRECTION_SET = 130011200;

        /// <summary>
        /// 敵キャラクターの向きを取得する
        /// </summary>
        public const int COMMAND_ENEMY_DIRECTION_GET = 130011300;

        /// <summary>
        /// 敵キャラクターのアクションを設定する
        /// </summary>
        public const int COMMAND_ENEMY_ACTION_SET = 130011400;

        /// <summary>
        /// 敵キャラクターのアクションを取得する
        /// </summary>
        public const int COMMAND_ENEMY_ACTION_GET = 130011500;

        /// <summary>
        /// 敵キャラクターの移動速度を設定する
        /// </summary>
        public const int COMMAND_ENEMY_MOVE_SPEED_SET = 130011600;

        /// <summary>
        /// 敵キャラクターのジャンプを開始する
        /// </summary>
        public const int COMMAND_ENEMY_JUMP_START = 130011900;

        /// <summary>
        /// 敵キャラクターのジャンプが終了するまで待つ
        /// </summary>
        public const int COMMAND_ENEMY_JUMP_WAIT = 130012000;

        /// <summary>
        /// 敵キャラクターのジャンプの後処理を行う
        /// </summary>
        public const int COMMAND_ENEMY_JUMP_END = 130012100;

        /// <summary>
        /// 敵キャラクターのライフを設定する
        /// </summary>
        public const int COMMAND_ENEMY_LIFE_POINT_SET = 130017000;

        /// <summary>
        /// 敵キャラクターのライフを取得する
        /// </summary>
        public const int COMMAND_ENEMY_LIFE_POINT_GET = 130017050;

        /// <summary>
        /// 敵キャラクターのライフMAX値を設定する
        /// </summary>
        public const int COMMAND_ENEMY_LIFE_POINT_MAX_SET = 130017100;

        /// <summary>
        /// 敵キャラクターのライフMAX値を取得する
        /// </summary>
        public const int COMMAND_ENEMY_LIFE_POINT_MAX_GET = 130017150;

        /// <summary>
        /// 敵キャラクターの動作を有効にする
        /// </summary>
        public const int COMMAND_ENEMY_BEHAVIOR_ENABLE = 130019000;

        /// <summary>
        /// 敵キャラクターの動作を無効にする
        /// </summary>
        public const int COMMAND_ENEMY_BEHAVIOR_DISABLE = 130019100;

        /// <summary>
        /// 敵キャラクターの動作を一時停止する
        /// </summary>
        public const int COMMAND_ENEMY_PAUSE = 130019200;

        /// <summary>
        /// 敵キャラクターの攻撃判定を有効にする
        /// </summary>
        public const int COMMAND_ENEMY_HIT_ENABLE = 130019300;

        /// <summary>
        /// 敵キャラクターの攻撃判定を無効にする
        /// </summary>
        public const int COMMAND_ENEMY_HIT_DISABLE = 130019400;

        /// <summary>
        /// 敵キャラクターの出現を有効にする
        /// </summary>
        public const int COMMAND_ENEMY_EXISTS_ENABLE = 130019410;

        /// <summary>
        /// 敵キャラクターの出現を無効にする
        /// </summary>
        public const int COMMAND_ENEMY_EXISTS_DISABLE = 130019420;

        /// <summary>
        /// 敵キャラクターの色を設定する
        /// </summary>
        public const int COMMAND_ENEMY_COLOR_SET = 130019500;

        /// <summary>
        /// ステージに指定アイテムを出現させる
        /// </summary>
        public const int COMMAND_ITEM_CREATE = 130020000;

        /// <summary>
        /// アイテムが生成するまで待つ
        /// </summary>
        public const int COMMAND_ITEM_CREATE_WAIT = 130020100;

        /// <summary>
        /// アイテムを削除する
        /// </summary>
        public const int COMMAND_ITEM_DELETE = 130020200;

        /// <summary>
        /// アイテムの座標を設定する
        /// </summary>
        public const int COMMAND_ITEM_POSITION_SET = 130020300;

        /// <summary>
        /// アイテムの座標を取得する
        /// </summary>
        public const int COMMAND_ITEM_POSITION_GET = 130020400;

        /// <summary>
        /// アイテムの座標を設定する
        /// </summary>
        public const int COMMAND_ITEM_POSITION_OFFSET_SET = 130020410;

        /// <summary>
        /// アイテムの座標を取得する
        /// </summary>
        public const int COMMAND_ITEM_POSITION_OFFSET_GET = 130020420;

        /// <summary>
        /// アイテムの座標を設定する
        /// </summary>
        public const int COMMAND_ITEM_POSITION_RAW_SET = 130020430;

        /// <summary>
        /// アイテムの座標を取得する
        /// </summary>
        public const int COMMAND_ITEM_POSITION_RAW_GET = 130020440;

        /// <summary>
        /// アイテムを座標移動する
        /// </summary>
        public const int COMMAND_ITEM_POSITION_MOVE = 130020500;

        /// <summary>
        /// アイテムを方向を指定して座標移動する
        /// </summary>
        public const int COMMAND_ITEM_POSITION_MOVE_BY_DIRECTION = 130020600;

        /// <summary>
        /// アイテムを座標移動(後退)する
        /// </summary>
        public const int COMMAND_ITEM_POSITION_MOVE_TO_BACK = 130020610;

        /// <summary>
        /// アイテムを座標移動(指定した座標から移動した分だけ帰ってくる)する
        /// </summary>
        public const int COMMAND_ITEM_POSITION_MOVE_TO_RETURN = 130020620;

        /// <summary>
        /// アイテムが座標移動終了するまで待つ
        /// </summary>
        public const int COMMAND_ITEM_POSITION_MOVE_WAIT = 130020700;

        /// <summary>
        /// アイテムが移動中かチェックする
        /// </summary>
        public const int COMMAND_ITEM_POSITION_MOVING_CHECK = 130020710;

        /// <summary>
        /// アイテムの移動キャンセル対応	
        /// </summary>
        public const int COMMAND_ITEM_POSITION_MOVE_CANCEL = 130020720;

        /// <summary>
        /// アイテムを表示する
        /// </summary>
        public const int COMMAND_ITEM_SHOW = 130021000;

        /// <summary>
        /// アイテムを非表示にする
        /// </summary>
        public const int COMMAND_ITEM_HIDE = 130021100;

        /// <summary>
        /// アイテムの影を表示する
        /// </summary>
        public const int COMMAND_ITEM_SHADOW_SHOW = 130021110;

        /// <summary>
        /// アイテムの影を非表示にする
        /// </summary>
        public const int COMMAND_ITEM_SHADOW_HIDE = 130021120;

        /// <summary>
        /// アイテムの輝きを有効にする
        /// </summary>
        public const int COMMAND_ITEM_GLITTER_ENABLE = 130021200;

        /// <summary>
        /// アイテムの輝きを無効にする
        /// </summary>
        public const int COMMAND_ITEM_GLITTER_DISABLE = 130021300;

        /// <summary>
        /// アイテムの色を設定する
        /// </summary>
        public const int COMMAND_ITEM_COLOR_SET = 130021400;

        /// <summary>
        /// アイテムのジャンプを開始する
        /// </summary>
        public const int COMMAND_ITEM_JUMP_START = 130021500;

        /// <summary>
        /// アイテムのジャンプが終了するまで待つ
        /// </summary>
        public const int COMMAND_ITEM_JUMP_WAIT = 130021600;

        /// <summary>
        /// アイテムのジャンプの後処理を行う
        /// </summary>
        public const int COMMAND_ITEM_JUMP_END = 130021700;

        /// <summary>
        /// アイテムの移動速度を設定する
        /// </summary>
        public const int COMMAND_ITEM_MOVE_SPEED_SET = 130021800;

        /// <summary>
        /// ステージに指定ギミックを出現させる
        /// </summary>
        public const int COMMAND_GIMMICK_CREATE = 130030000;

        /// <summary>
        /// ギミックが生成するまで待つ
        /// </summary>
        public const int COMMAND_GIMMICK_CREATE_WAIT = 130030100;

        /// <summary>
        /// ギミックを削除する
        /// </summary>
        public const int COMMAND_GIMMICK_DELETE = 130030200;

        /// <summary>
        /// ギミックの座標を設定する
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_SET = 130030300;

        /// <summary>
        /// ギミックの座標を取得する
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_GET = 130030400;

        /// <summary>
        /// ギミックの座標を設定する
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_OFFSET_SET = 130030410;

        /// <summary>
        /// ギミックの座標を取得する
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_OFFSET_GET = 130030420;

        /// <summary>
        /// ギミックの座標を設定する
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_RAW_SET = 130030430;

        /// <summary>
        /// ギミックの座標を取得する
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_RAW_GET = 130030440;

        /// <summary>
        /// ギミックを座標移動する
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_MOVE = 130030500;

        /// <summary>
        /// ギミックを方向を指定して座標移動する
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_MOVE_BY_DIRECTION = 130030600;

        /// <summary>
        /// ギミックを座標移動(後退)する
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_MOVE_TO_BACK = 130030610;

        /// <summary>
        /// ギミックが座標移動終了するまで待つ
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_MOVE_WAIT = 130030700;

        /// <summary>
        /// ギミックが移動中かチェックする
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_MOVING_CHECK = 130030710;

        /// <summary>
        /// ギミックの移動キャンセル対応
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_MOVE_CANCEL = 130030720;

        /// <summary>
        /// ギミックの座標移動の後始末をする
        /// </summary>
        public const int COMMAND_GIMMICK_POSITION_MOVE_END = 130030730;

        /// <summary>
        /// ギミックの回転角度を設定する
        /// </summary>
        public const int COMMAND_GIMMICK_ROTATION_SET = 130030800;

        /// <summary>
        /// ギミックの回転角度を変化させる
        /// </summary>
        public const int COMMAND_GIMMICK_ROTATION_MOVE = 130030810;

        /// <summary>
        /// ギミックの回転角度の変化が終了するまで待つ
        /// </summary>
        public const int COMMAND_GIMMICK_ROTATION_MOVE_WAIT = 130030820;

        /// <summary>
        /// ギミックを表示する
        /// </summary>
        public const int COMMAND_GIMMICK_SHOW = 130031000;

        /// <summary>
        /// ギミックを非表示にする
        /// </summary>
        public const int COMMAND_GIMMICK_HIDE = 130031100;

        /// <summary>
        /// ギミックの影の表示
        /// </summary>
        public const int COMMAND_GIMMICK_SHADOW_SHOW = 130031110;

        /// <summary>
        /// ギミックの影の非表示
        /// </summary>
        public const int COMMAND_GIMMICK_SHADOW_HIDE = 130031120;

        /// <summary>
        /// ギミックのアクションを設定する
        /// </summary>
        public const int COMMAND_GIMMICK_ACTION_SET = 130031400;

        /// <summary>
        /// ギミックのアクションを取得する
        /// </summary>
        public const int COMMAND_GIMMICK_ACTION_GET = 130031500;

        /// <summary>
        /// ギミックの移動速度を設定する
        /// </summary>
        public const int COMMAND_GIMMICK_MOVE_SPEED_SET = 130031600;

        /// <summary>
        /// ギミックが無視することができる地形の設定
        /// </summary>
        public const int COMMAND_GIMMICK_EXCLUDE_MOVE_SET = 130031700;

        /// <summary>
        /// ギミックのサイズを取得する
        /// </summary>
        public const int COMMAND_GIMMICK_SIZE_GET = 130031800;

        /// <summary>
        /// ギミックの色を設定する
        /// </summary>
        public const int COMMAND_GIMMICK_COLOR_SET = 130031900;

        /// <summary>
        /// プレイヤーのキャラクター情報を設定する
        /// </summary>
        public const int COMMAND_PLAYER_SET = 130100000;

        /// <summary>
        /// プレイヤーのキャラクター情報をリセットさせる
        /// </summary>
        public const int COMMAND_PLAYER_RESET = 130100050;

        /// <summary>
        /// プレイヤーのキャラクター情報を取得する
        /// </summary>
        public const int COMMAND_PLAYER_GET = 130100100;

        /// <summary>
        /// プレイヤーの向きと同一方向に移動を開始する
        /// </summary>
        public const int COMMAND_PLAYER_MOVE_TO_DIRECTION = 130100200;

        /// <summary>
        /// パーティメンバーを追加する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_ADD = 130101000;

        /// <summary>
        /// パーティメンバーを外す
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_REMOVE = 130101100;

        /// <summary>
        /// パーティメンバーを外す(全員)
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_REMOVE_ALL = 130101110;

        /// <summary>
        /// パーティメンバーを一人取得する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_GET = 130101200;

        /// <summary>
        /// パーティメンバーの配置数を取得する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_COUNT_GET = 130101300;

        /// <summary>
        /// 指定のパーティメンバーがいるかどうかを取得する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_EXISTS_CHECK = 130101310;

        /// <summary>
        /// 現在パーティにいるメンバーを保管する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_STORE = 130101400;

        /// <summary>
        /// 保管データを元に復帰する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_RESTORE = 130101500;

        /// <summary>
        /// 保管しているパーティメンバーを一人取得する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_STORED_GET = 130101600;

        /// <summary>
        /// 保管しているパーティメンバーの配置数を取得する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_STORED_COUNT_GET = 130101700;

        /// <summary>
        /// パーティメンバーの向きを設定する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_DIRECTION_SET = 130101950;

        /// <summary>
        /// パーティメンバーの向きを一時セーブする
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_DIRECTION_TEMP_SAVE = 130101955;

        /// <summary>
        /// パーティメンバーの向きを一時ロードする
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_DIRECTION_TEMP_LOAD = 130101956;

        /// <summary>
        /// パーティメンバーのアクションを設定する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_ACTION_SET = 130102000;

        /// <summary>
        /// パーティメンバーの移動速度を設定する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_MOVE_SPEED_SET = 130102050;

        /// <summary>
        /// パーティメンバーの表情を設定する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_FEELING_SET = 130102100;

        /// <summary>
        /// パーティメンバーのジャンプを開始する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_JUMP_START = 130002500;

        /// <summary>
        /// パーティメンバーのジャンプが終了するまで待つ
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_JUMP_WAIT = 130002510;

        /// <summary>
        /// パーティメンバーのジャンプの後処理を行う
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_JUMP_END = 130002520;

        /// <summary>
        /// パーティメンバーにプレイヤーの視線を向ける
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_LOOK_PLAYER = 130103000;

        /// <summary>
        /// パーティメンバーに他のキャラクターの視線を向ける
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_LOOK_CHARACTER = 130103010;

        /// <summary>
        /// パーティメンバーに敵キャラクターの視線を向ける
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_LOOK_ENEMY = 130103020;

        /// <summary>
        /// パーティメンバーのライフを加算する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_LIFE_POINT_ADD = 130103100;

        /// <summary>
        /// パーティメンバーの毒に侵されているかどうかを設定する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_POISONED_SET = 130103200;

        /// <summary>
        /// パーティメンバーの毒に侵されているかどうかをチェックする
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_POISONED_CHECK = 130103250;

        /// <summary>
        /// パーティメンバーの体力の最も低いキャラクターを取得する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_LOWEST_LIFE_POINT_GET = 130103500;

        /// <summary>
        /// パーティメンバーがダメージを受ける時の設定をする
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_DAMAGE_FROM = 130103600;

        /// <summary>
        /// パーティメンバーの色を設定する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_COLOR_SET = 130103700;

        /// <summary>
        /// パーティメンバーのレイヤーの描画レベルを設定する
        /// </summary>
        public const int COMMAND_PARTY_MEMBER_MASK_LEVEL_SET = 130103800;

        /// <summary>
        /// メッセージの表示開始
        /// </summary>
        public const int COMMAND_MESSAGE_OPEN = 140000000;

        /// <summary>
        /// メッセージに引数として渡された文字列を登録する
        /// </summary>
        public const int COMMAND_MESSAGE_PLAY = 140000100;

        /// <summary>
        /// メッセージを終了する
        /// </summary>
        public const int COMMAND_MESSAGE_CLOSE = 140000200;

        /// <summary>
        /// イベント画像を生成する
        /// </summary>
        public const int COMMAND_EVENT_PICTURE_CREATE = 140001000;

        /// <summary>
        /// イベント画像が生成するまで待つ
        /// </summary>
        public const int COMMAND_EVENT_PICTURE_CREATE_WAIT = 140001100;

        /// <summary>
        /// イベント画像を削除する
        /// </summary>
        public const int COMMAND_EVENT_PICTURE_DELETE = 140001200;

        /// <summary>
        /// イベント画像のシーンを設定する
        /// </summary>
        public const int COMMAND_EVENT_PICTURE_SCENE_SET = 140001300;

        /// <summary>
        /// 画像の描画座標登録
        /// </summary>
        public const int COMMAND_EVENT_PICTURE_POSITION_SET = 140001400;

        /// <summary>
        /// 画像の描画座標移動
        /// </summary>
        public const int COMMAND_EVENT_PICTURE_POSITION_MOVE = 140001500;

        /// <summary>
        /// 選択ウィンドウの表示
        /// </summary>
        public const int COMMAND_SELECT_WINDOW_OPEN = 140002000;

        /// <summary>
        /// 選択ウィンドウの選択待ち
        /// </summary>
        public const int COMMAND_SELECT_WINDOW_WAIT = 140002010;

        /// <summary>
        /// 確認ダイアログの表示
        /// </summary>
        public const int COMMAND_ITEM_CONFIRM_DIALOG_OPEN = 140002800;

        /// <summary>
        /// 確認ダイアログの選択待ち
        /// </summary>
        public const int COMMAND_ITEM_CONFIRM_DIALOG_WAIT = 140002900;

        /// <summary>
        /// 入手ダイアログ表示
        /// </summary>
        public const int COMMAND_ITEM_GET_DIALOG_OPEN = 140003000;

        /// <summary>
        /// 入手ダイアログ選択待ち
        /// </summary>
        public const int COMMAND_ITEM_GET_DIALOG_WAIT = 140003100;

        /// <summary>
        /// YES/NOダイアログ表示
        /// </summary>
        public const int COMMAND_YES_NO_DIALOG_OPEN = 140003200;

        /// <summary>
        /// YES/NOダイアログ選択待ち
        /// </summary>
        public const int COMMAND_YES_NO_DIALOG_WAIT = 140003300;

        /// <summary>
        /// OKダイアログ表示
        /// </summary>
        public const int COMMAND_OK_DIALOG_OPEN = 140003400;

        /// <summary>
        /// OKダイアログ選択待ち
        /// </summary>
        public const int COMMAND_OK_DIALOG_WAIT = 140003500;

        /// <summary>
        /// ショップダイアログ表示
        /// </summary>
        public const int COMMAND_SHOP_DIALOG_OPEN = 140003600;

        /// <summary>
        /// ショップダイアログ選択待ち
        /// </summary>
        public const int COMMAND_SHOP_DIALOG_WAIT = 140003700;

        /// <summary>
        /// 資料画面表示
        /// </summary>
        public const int COMMAND_DOCUMENT_VIEW_OPEN = 140010000;

        /// <summary>
        /// 資料画面表示待ち
        /// </summary>
        public const int COMMAND_DOCUMENT_VIEW_WAIT = 140010100;

        /// <summary>
        /// マップ画面表示
        /// </summary>
        public const int COMMAND_MAP_VIEW_OPEN = 140010200;

        /// <summary>
        /// マップ画面表示待ち
        /// </summary>
        public const int COMMAND_MAP_VIEW_WAIT = 140010300;

        /// <summary>
        /// タイマーを表示する
        /// </summary>
        public const int COMMAND_LIMIT_TIMER_SHOW = 140020000;

        /// <summary>
        /// タイマーを消す
        /// </summary>
        public const int COMMAND_LIMIT_TIMER_HIDE = 140020100;

        /// <summary>
        /// ショップ表示
        /// </summary>
        public const int COMMAND_SHOP_OPEN = 140030000;

        /// <summary>
        /// ショップが閉じるまで待つ
        /// </summary>
        public const int COMMAND_SHOP_WAIT = 140030100;

        /// <summary>
        /// パーツ嵌め込みミニゲーム開始
        /// </summary>
        public const int COMMAND_MG_PARTS_FIT_OPEN = 150000000;

        /// <summary>
        /// パーツ嵌め込みミニゲーム終了
        /// </summary>
        public const int COMMAND_MG_PARTS_FIT_CLOSE = 150000100;

        /// <summary>
        /// パーツ設定
        /// </summary>
        public const int COMMAND_MG_PARTS_FIT_PARTS_SET = 150000200;

        /// <summary>
        /// パーツリセット
        /// </summary>
        public const int COMMAND_MG_PARTS_FIT_PARTS_RESET = 150000300;

        /// <summary>
        /// パーツはめ込み
        /// </summary>
        public const int COMMAND_MG_PARTS_FIT_PARTS_FIT = 150000400;

        /// <summary>
        /// パーツはめ込み結果
        /// </summary>
        public const int COMMAND_MG_PARTS_FIT_PARTS_FIT_WAIT = 150000500;

        /// <summary>
        /// 番号入力ミニゲーム開始
        /// </summary>
        public const int COMMAND_MG_NUMERIC_INPUT_OPEN = 150001000;

        /// <summary>
        /// 番号入力ミニゲーム終了
        /// </summary>
        public const int COMMAND_MG_NUMERIC_INPUT_CLOSE = 150001100;

        /// <summary>
        /// 番号入力結果
        /// </summary>
        public const int COMMAND_MG_NUMERIC_INPUT_WAIT = 150001200;

        /// <summary>
        /// 入力する番号を設定する
        /// </summary>
        public const int COMMAND_MG_NUMERIC_INPUT_NUMBER_SET = 150001300;

        /// <summary>
        /// 入力した番号をクリアする
        /// </summary>
        public const int COMMAND_MG_NUMERIC_INPUT_NUMBER_RESET = 150001400;

        /// <summary>
        /// アルファベット入力ミニゲーム開始
        /// </summary>
        public const int COMMAND_MG_ALPHABETIC_INPUT_OPEN = 150002000;

        /// <summary>
        /// アルファベット入力ミニゲーム終了
        /// </summary>
        public const int COMMAND_MG_ALPHABETIC_INPUT_CLOSE = 150002100;

        /// <summary>
        /// アルファベット入力結果
        /// </summary>
        public const int COMMAND_MG_ALPHABETIC_INPUT_WAIT = 150002200;

        /// <summary>
        /// クレジットを生成する
        /// </summary>
        public const int COMMAND_CREDIT_CREATE = 150010000;

        /// <summary>
        /// クレジットが生成するまで待つ
        /// </summary>
        public const int COMMAND_CREDIT_CREATE_WAIT = 150010100;

        /// <summary>
        /// クレジットを削除する
        /// </summary>
        public const int COMMAND_CREDIT_DELETE = 150010200;

        /// <summary>
        /// クレジットの文字列を更新する
        /// </summary>
        public const int COMMAND_CREDIT_TEXT_SET = 150010300;

        /// <summary>
        /// クレジットの座標を設定する
        /// </summary>
        public const int COMMAND_CREDIT_TEXT_POSITION_SET = 150010400;

        /// <summary>
        /// クレジットの座標を移動する
        /// </summary>
        public const int COMMAND_CREDIT_TEXT_POSITION_MOVE = 150010500;

        /// <summary>
        /// クレジットが座標移動終了するまで待つ
        /// </summary>
        public const int COMMAND_CREDIT_TEXT_POSITION_MOVE_WAIT = 150010600;

        /// <summary>
        /// クレジットの透け具合を設定する
        /// </summary>
        public const int COMMAND_CREDIT_TEXT_ALPHA_SET = 150010700;

        /// <summary>
        /// クレジットの透け具合を移動する
        /// </summary>
        public const int COMMAND_CREDIT_TEXT_ALPHA_MOVE = 150010800;

        /// <summary>
        /// クレジットの透け具合の変更が終了するまで待つ
        /// </summary>
        public const int COMMAND_CREDIT_TEXT_ALPHA_MOVE_WAIT = 150010900;

        /// <summary>
        /// クレジットを表示する
        /// </summary>
        public const int COMMAND_CREDIT_TEXT_SHOW = 150011000;

        /// <summary>
        /// クレジットを非表示にする
        /// </summary>
        public const int COMMAND_CREDIT_TEXT_HIDE = 150011100;

        /// <summary>
        /// クレジットの画像を更新する
        /// </summary>
        public const int COMMAND_CREDIT_PICTURE_SET = 150011200;

        /// <summary>
        /// クレジットの座標を設定する
        /// </summary>
        public const int COMMAND_CREDIT_PICTURE_POSITION_SET = 150011300;

        /// <summary>
        /// クレジットの座標を移動する
        /// </summary>
        public const int COMMAND_CREDIT_PICTURE_POSITION_MOVE = 150011400;

        /// <summary>
        /// クレジットが座標移動終了するまで待つ
        /// </summary>
        public const int COMMAND_CREDIT_PICTURE_POSITION_MOVE_WAIT = 150011500;

        /// <summary>
        /// クレジットの透け具合を設定する
        /// </summary>
        public const int COMMAND_CREDIT_PICTURE_ALPHA_SET = 150011600;

        /// <summary>
        /// クレジットの透け具合を移動する
        /// </summary>
        public const int COMMAND_CREDIT_PICTURE_ALPHA_MOVE = 150011700;

        /// <summary>
        /// クレジットの透け具合の変更が終了するまで待つ
        /// </summary>
        public const int COMMAND_CREDIT_PICTURE_ALPHA_MOVE_WAIT = 150011800;

        /// <summary>
        /// クレジットを表示する
        /// </summary>
        public const int COMMAND_CREDIT_PICTURE_SHOW = 150011900;

        /// <summary>
        /// クレジットを非表示にする
        /// </summary>
        public const int COMMAND_CREDIT_PICTURE_HIDE = 150012000;

        /// <summary>
        /// チュートリアルのメッセージ表示開始
        /// </summary>
        public const int COMMAND_TUTORIAL_MESSAGE_OPEN = 150015000;

        /// <summary>
        /// チュートリアルのメッセージに引数として渡された文字列を登録する
        /// </summary>
        public const int COMMAND_TUTORIAL_MESSAGE_PLAY = 150015100;

        /// <summary>
        /// チュートリアルのメッセージを終了する
        /// </summary>
        public const int COMMAND_TUTORIAL_MESSAGE_CLOSE = 150015200;

        /// <summary>
        /// チュートリアルのメッセージの座標を設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_MESSAGE_POSITION_SET = 150015300;

        /// <summary>
        /// チュートリアルの矢印の座標を設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_ARROW_POSITION_SET = 150015400;

        /// <summary>
        /// チュートリアルの矢印の座標を設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_ARROW_POSITION_SET_TO_CHARACTER = 150015410;

        /// <summary>
        /// チュートリアルの矢印の座標を設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_ARROW_POSITION_SET_TO_ENEMY = 150015420;

        /// <summary>
        /// チュートリアルの矢印の座標を設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_ARROW_POSITION_SET_TO_ITEM = 150015430;

        /// <summary>
        /// チュートリアルの矢印の座標を設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_ARROW_POSITION_SET_TO_GIMMICK = 150015440;

        /// <summary>
        /// チュートリアルの矢印の座標を移動する
        /// </summary>
        public const int COMMAND_TUTORIAL_ARROW_POSITION_MOVE = 150015500;

        /// <summary>
        /// チュートリアルの矢印が座標移動終了するまで待つ
        /// </summary>
        public const int COMMAND_TUTORIAL_ARROW_POSITION_MOVE_WAIT = 150015600;

        /// <summary>
        /// チュートリアルの矢印の回転角度を設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_ARROW_ROTATION_SET = 150015700;

        /// <summary>
        /// チュートリアルの矢印を表示する
        /// </summary>
        public const int COMMAND_TUTORIAL_ARROW_SHOW = 150015800;

        /// <summary>
        /// チュートリアルの矢印を非表示にする
        /// </summary>
        public const int COMMAND_TUTORIAL_ARROW_HIDE = 150015900;

        /// <summary>
        /// チュートリアルの対象の座標を設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_TARGET_POSITION_SET = 150016000;

        /// <summary>
        /// チュートリアルの対象の座標を、キャラクターの座標だけの設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_TARGET_POSITION_SET_TO_CHARACTER = 150016010;

        /// <summary>
        /// チュートリアルの対象の座標を、敵キャラクターの座標のみの設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_TARGET_POSITION_SET_TO_ENEMY = 150016020;

        /// <summary>
        /// チュートリアルの対象の座標を、アイテムの座標のみの設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_TARGET_POSITION_SET_TO_ITEM = 150016030;

        /// <summary>
        /// チュートリアルの対象の座標を、ギミックの座標のみの設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_TARGET_POSITION_SET_TO_GIMMICK = 150016040;

        /// <summary>
        /// チュートリアルの対象の座標を移動する
        /// </summary>
        public const int COMMAND_TUTORIAL_TARGET_POSITION_MOVE = 150016100;

        /// <summary>
        /// チュートリアルの対象の座標の移動が終了するまで待つ
        /// </summary>
        public const int COMMAND_TUTORIAL_TARGET_POSITION_MOVE_WAIT = 150016200;

        /// <summary>
        /// チュートリアルの対象を再表示する
        /// </summary>
        public const int COMMAND_TUTORIAL_TARGET_SHOW = 150016300;

        /// <summary>
        /// チュートリアルの対象を非表示にする
        /// </summary>
        public const int COMMAND_TUTORIAL_TARGET_HIDE = 150016400;

        /// <summary>
        /// チュートリアルの指の座標を設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_FINGER_POSITION_SET = 150016500;

        /// <summary>
        /// チュートリアルの指の座標を、キャラクターの座標だけの設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_FINGER_POSITION_SET_TO_CHARACTER = 150016510;

        /// <summary>
        /// チュートリアルの指の座標を、敵キャラクターの座標のみの設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_FINGER_POSITION_SET_TO_ENEMY = 150016520;

        /// <summary>
        /// チュートリアルの指の座標を、アイテムの座標のみの設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_FINGER_POSITION_SET_TO_ITEM = 150016530;

        /// <summary>
        /// チュートリアルの指の座標を、ギミックの座標のみの設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_FINGER_POSITION_SET_TO_GIMMICK = 150016540;

        /// <summary>
        /// チュートリアルの指の座標を移動する
        /// </summary>
        public const int COMMAND_TUTORIAL_FINGER_POSITION_MOVE = 150016600;

        /// <summary>
        /// チュートリアルの指の座標の移動が終了するまで待つ
        /// </summary>
        public const int COMMAND_TUTORIAL_FINGER_POSITION_MOVE_WAIT = 150016700;

        /// <summary>
        /// チュートリアルの指の回転角度を設定する
        /// </summary>
        public const int COMMAND_TUTORIAL_FINGER_ROTATION_SET = 150016800;

        /// <summary>
        /// チュートリアルの指を表示する
        /// </summary>
        public const int COMMAND_TUTORIAL_FINGER_SHOW = 150016900;

        /// <summary>
        /// チュートリアルの指を非表示にする
        /// </summary>
        public const int COMMAND_TUTORIAL_FINGER_HIDE = 150017000;

        /// <summary>
        /// 背景スクロールの生成する
        /// </summary>
        public const int COMMAND_SCROLL_BG_CREATE = 150020000;

        /// <summary>
        /// 背景スクロールが生成するまで待つ
        /// </summary>
        public const int COMMAND_SCROLL_BG_CREATE_WAIT = 150020100;

        /// <summary>
        /// 背景スクロールを削除する
        /// </summary>
        public const int COMMAND_SCROLL_BG_DELETE = 150020200;

        /// <summary>
        /// 背景スクロールの座標を設定する
        /// </summary>
        public const int COMMAND_SCROLL_BG_POSITION_SET = 150020300;

        /// <summary>
        /// 背景スクロールのスクロール量を設定する
        /// </summary>
        public const int COMMAND_SCROLL_BG_SCROLL_SPEED_SET = 150020400;

        /// <summary>
        /// 偽値。スクリプトからのみ使用可能
        /// </summary>
        public const int DEFINE_FALSE = 0;

        /// <summary>
        /// 真値。スクリプトからのみ使用可能
        /// </summary>
        public const int DEFINE_TRUE = 1;

        /// <summary>
        /// 実行結果格納グローバル変数
        /// </summary>
        public const int DEFINE_GLOBAL_RESULT = 0;

        /// <summary>
        /// 選択肢の結果格納用グローバル変数
        /// </summary>
        public const int DEFINE_GLOBAL_CHOICE = 1;

        /// <summary>
        /// 一時記憶領域
        /// </summary>
        public const int DEFINE_GLOBAL_TEMP_A = 2;

        /// <summary>
        /// 一時記憶領域
        /// </summary>
        public const int DEFINE_GLOBAL_TEMP_B = 3;

        /// <summary>
        /// 一時記憶領域
        /// </summary>
        public const int DEFINE_GLOBAL_TEMP_C = 4;

        /// <summary>
        /// 一時記憶領域
        /// </summary>
        public const int DEFINE_GLOBAL_TEMP_D = 5;

        /// <summary>
        /// 一時記憶領域
        /// </summary>
        public const int DEFINE_GLOBAL_TEMP_E = 6;

        /// <summary>
        /// 一時記憶領域
        /// </summary>
        public const int DEFINE_GLOBAL_TEMP_F = 7;

        /// <summary>
        /// 警告音のチャンネル格納用グローバル変数
        /// </summary>
        public const int DEFINE_GLOBAL_SE_CHANNEL_OF_ALARM = 51;

        /// <summary>
        /// BGMが変更されたタイミングを知りたい場合、BGMの再生要求コマンドが実行された時に特定の値を格納するグローバル変数。BGMの再生要求コマンドを実行する毎に、格納する値を変更すること。(注。BGMの要求が停止でも可)
        /// </summary>
        public const int DEFINE_GLOBAL_BGM_CHANGED = 52;

        /// <summary>
        /// マップスプライトのアニメーション管理用
        /// </summary>
        public const int DEFINE_GLOBAL_EFFECT_ID = 53;

        /// <summary>
        /// 培養槽のチャンネル格納用グローバル変数
        /// </summary>
        public const int DEFINE_GLOBAL_SE_CHANNEL_OF_CULTURE_TANK = 54;

        /// <summary>
        /// 岩ギミックのポーズ中かどうか(0なら再生中, 1ならポーズ中)
        /// </summary>
        public const int DEFINE_GLOBAL_ROCK_PAUSE_ENABLED = 55;

        /// <summary>
        /// コイヌのポーズ中かどうか(0なら再生中, 1ならポーズ中)
        /// </summary>
        public const int DEFINE_GLOBAL_KOINU_PAUSE_ENABLED = 56;

        /// <summary>
        /// 常駐スクリプト。常に読み込まれているスクリプトは、このインデックスを持たせる事
        /// </summary>
        public const int DEFINE_SCRIPT_PLAYER_RESIDENT = 0;

        /// <summary>
        /// イベントスクリプト。スクリプトの冒頭でINIT時に初期化される事を考慮してメインスクリプトを登録する事
        /// </summary>
        public const int DEFINE_SCRIPT_PLAYER_EVENT = 1;

        /// <summary>
        /// 任意のスクリプトインデックス(値は自由に設定出来る)
        /// </summary>
        public const int DEFINE_SCRIPT_PLAYER_A = 2;

        /// <summary>
        /// 任意のスクリプトインデックス(値は自由に設定出来る)
        /// </summary>
        public const int DEFINE_SCRIPT_PLAYER_B = 3;

        /// <summary>
        /// 方向ニュートラル
        /// </summary>
        public const int DEFINE_DIRECTION_NEUTRAL = -1;

        /// <summary>
        /// 方向(上方向)
        /// </summary>
        public const int DEFINE_DIRECTION_UP = 0;

        /// <summary>
        /// 方向(下方向)
        /// </summary>
        public const int DEFINE_DIRECTION_DOWN = 1;

        /// <summary>
        /// 方向(左方向)
        /// </summary>
        public const int DEFINE_DIRECTION_LEFT = 2;

        /// <summary>
        /// 方向(右方向)
        /// </summary>
        public const int DEFINE_DIRECTION_RIGHT = 3;

        /// <summary>
        /// 黒
        /// </summary>
        public const int DEFINE_COLOR_BLACK = 0;

        /// <summary>
        /// 白
        /// </summary>
        public const int DEFINE_COLOR_WHITE = 1;

        /// <summary>
        /// 毒ガス
        /// </summary>
        public const int DEFINE_COLOR_POISON_GAS = 2;

        /// <summary>
        /// 警告
        /// </summary>
        public const int DEFINE_COLOR_ALERT = 3;

        /// <summary>
        /// スイッチ青点滅
        /// </summary>
        public const int DEFINE_COLOR_SWITCH_BLUE = 4;

        /// <summary>
        /// スイッチ赤／青点滅
        /// </summary>
        public const int DEFINE_COLOR_SWITCH_RED_AND_BLUE = 5;

        /// <summary>
        /// Light-off continues the color values straight after the red/blue switch blink, so color
        /// values run from 0 to 6 with no gaps.
        /// </summary>
        public const int DEFINE_COLOR_LIGHT_OFF = 6;

        /// <summary>
        /// "No fade" is -1, below the slow speed at 0, so the fade speeds run from -1 to 3. Code
        /// that uses a fade speed as an array index has to deal with -1 before indexing.
        /// </summary>
        public const int DEFINE_FADE_SPEED_NONE = -1;

        /// <summary>
        /// フェード速度(遅)
        /// </summary>
        public const int DEFINE_FADE_SPEED_SLOW = 0;

        /// <summary>
        /// フェード速度(通常)
        /// </summary>
        public const int DEFINE_FADE_SPEED_NORMAL = 1;

        /// <summary>
        /// フェード速度(速)
        /// </summary>
        public const int DEFINE_FADE_SPEED_FAST = 2;

        /// <summary>
        /// フェード速度(ヘリコプター)
        /// </summary>
        public const int DEFINE_FADE_SPEED_HELICOPTER = 3;

        /// <summary>
        /// メニュー選択(OK)
        /// </summary>
        public const int DEFINE_MENU_OK = 0;

        /// <summary>
        /// メニュー選択(YES)
        /// </summary>
        public const int DEFINE_MENU_YES = 1;

        /// <summary>
        /// メニュー選択(NO)
        /// </summary>
        public const int DEFINE_MENU_NO = 2;

        /// <summary>
        /// メニュー選択(CANCEL)
        /// </summary>
        public const int DEFINE_MENU_CANCEL = 3;

        /// <summary>
        /// メニュー選択(A)
        /// </summary>
        public const int DEFINE_MENU_A = 4;

        /// <summary>
        /// メニュー選択(B)
        /// </summary>
        public const int DEFINE_MENU_B = 5;

        /// <summary>
        /// メニュー選択(C)
        /// </summary>
        public const int DEFINE_MENU_C = 6;

        /// <summary>
        /// メニュー選択(SHOP)
        /// </summary>
        public const int DEFINE_MENU_SHOP = 7;

        /// <summary>
        /// 文字表示用ダイアログ選択肢(A)
        /// </summary>
        public const int DEFINE_STRING_A = 0;

        /// <summary>
        /// 文字表示用ダイアログ選択肢(B)
        /// </summary>
        public const int DEFINE_STRING_B = 1;

        /// <summary>
        /// 文字表示用ダイアログ選択肢(C)
        /// </summary>
        public const int DEFINE_STRING_C = 2;

        /// <summary>
        /// 文字表示用ダイアログ選択肢(D)
        /// </summary>
        public const int DEFINE_STRING_D = 3;

        /// <summary>
        /// カメラ移動の補間処理：直線的に補間
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_LINEAR = 0;

        /// <summary>
        /// カメラ移動の補間処理：ゆっくり → 速く
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_ADD = 1;

        /// <summary>
        /// カメラ移動の補間処理：速く → ゆっくり
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_SUB = 2;

        /// <summary>
        /// カメラ移動の補間処理：バウンススプリングのように動く
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_SPRING = 3;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_QUAD = 4;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_OUT_QUAD = 5;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_OUT_QUAD = 6;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_CUBIC = 7;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_OUT_CUBIC = 8;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_OUT_CUBIC = 9;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_QUART = 10;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_OUT_QUART = 11;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_OUT_QUART = 12;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_QUINT = 13;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_OUT_QUINT = 14;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_OUT_QUINT = 15;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_SINE = 16;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_OUT_SINE = 17;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_OUT_SINE = 18;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_EXPO = 19;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_OUT_EXPO = 20;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_OUT_EXPO = 21;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_CIRC = 22;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_OUT_CIRC = 23;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_OUT_CIRC = 24;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_BOUNCE = 25;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_OUT_BOUNCE = 26;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_BACK = 27;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_OUT_BACK = 28;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_IN_OUT_BACK = 29;

        /// <summary>
        /// カメラ移動の補間処理
        /// </summary>
        public const int DEFINE_INTERPOLATION_MODE_OUT_ELASTIC = 30;

        /// <summary>
        /// モードをなしにする
        /// </summary>
        public const int DEFINE_INTERPOLATION_LOOP_TYPE_NONE = 0;

        /// <summary>
        /// ループにする(interpolationLoopCountで指定回数の回数ループ、0なら無限ループ)
        /// </summary>
        public const int DEFINE_INTERPOLATION_LOOP_TYPE_LOOP = 1;

        /// <summary>
        /// 往復ループにする(interpolationLoopCountで指定回数の回数往復ループ、0なら無限ループ)
        /// </summary>
        public const int DEFINE_INTERPOLATION_LOOP_TYPE_PING_PONG = 2;

        /// <summary>
        /// 不安
        /// </summary>
        public const int DEFINE_BGM_ANXIETY = 900000;

        /// <summary>
        /// アイテム小部屋
        /// </summary>
        public const int DEFINE_BGM_ITEM_ROOM = 900010;

        /// <summary>
        /// 不審
        /// </summary>
        public const int DEFINE_BGM_SUSPICIOUS = 900020;

        /// <summary>
        /// ソナタ(OK)
        /// </summary>
        public const int DEFINE_BGM_SONATA_OK = 900040;

        /// <summary>
        /// ソナタ(NG)
        /// </summary>
        public const int DEFINE_BGM_SONATA_NG = 900050;

        /// <summary>
        /// 緊張
        /// </summary>
        public const int DEFINE_BGM_TENSION = 900060;

        /// <summary>
        /// ソナタ(アホナ)
        /// </summary>
        public const int DEFINE_BGM_SONATA_AHONA = 900030;

        /// <summary>
        /// 屋外
        /// </summary>
        public const int DEFINE_BGM_OUTDOORS = 900070;

        /// <summary>
        /// 電源室
        /// </summary>
        public const int DEFINE_BGM_POWER_CHAMBER = 900080;

        /// <summary>
        /// 研究室
        /// </summary>
        public const int DEFINE_BGM_LABORATORY = 900090;

        /// <summary>
        /// 地下
        /// </summary>
        public const int DEFINE_BGM_UNDERGROUND = 900100;

        /// <summary>
        /// 支配者
        /// </summary>
        public const int DEFINE_BGM_TYRANT_S = 900110;

        /// <summary>
        /// あくび
        /// </summary>
        public const int DEFINE_BGM_YAWN = 900120;

        /// <summary>
        /// 培養槽
        /// </summary>
        public const int DEFINE_BGM_CULTURE_TANK = 900130;

        /// <summary>
        /// 悲劇
        /// </summary>
        public const int DEFINE_BGM_TRAGEDY = 900140;

        /// <summary>
        /// エンディング
        /// </summary>
        public const int DEFINE_BGM_ENDING = 900150;

        /// <summary>
        /// 屋外2
        /// </summary>
        public const int DEFINE_BGM_OUTDOORS_2 = 900160;

        /// <summary>
        /// BGM未設定
        /// </summary>
        public const int DEFINE_BGM_UNSET = 909999;

        /// <summary>
        /// 決定
        /// </summary>
        public const int DEFINE_SE_DECISION = 910000;

        /// <summary>
        /// ｷｬﾝｾﾙ
        /// </summary>
        public const int DEFINE_SE_CANCEL = 910010;

        /// <summary>
        /// 選択
        /// </summary>
        public const int DEFINE_SE_SELECTION = 910020;

        /// <summary>
        /// 会話
        /// </summary>
        public const int DEFINE_SE_TALK = 910030;

        /// <summary>
        /// ﾀｲﾌﾟﾗｲﾀｰ
        /// </summary>
        public const int DEFINE_SE_TYPEWRITER = 910040;

        /// <summary>
        /// ページ捲り
        /// </summary>
        public const int DEFINE_SE_PAGE = 910050;

        /// <summary>
        /// 鍵
        /// </summary>
        public const int DEFINE_SE_KEY = 910060;

        /// <summary>
        /// 鉄扉開
        /// </summary>
        public const int DEFINE_SE_STEEL_DOOR_OPEN = 910070;

        /// <summary>
        /// 時計
        /// </summary>
        public const int DEFINE_SE_CLOCK = 910080;

        /// <summary>
        /// 足音1
        /// </summary>
        public const int DEFINE_SE_FOOTSTEPS_1 = 910090;

        /// <summary>
        /// 足音2
        /// </summary>
        public const int DEFINE_SE_FOOTSTEPS_2 = 910100;

        /// <summary>
        /// 足音3
        /// </summary>
        public const int DEFINE_SE_FOOTSTEPS_3 = 910110;

        /// <summary>
        /// ｶｼｬ
        /// </summary>
        public const int DEFINE_SE_TRICK = 910120;

        /// <summary>
        /// ｶｷ
        /// </summary>
        public const int DEFINE_SE_MOVE = 910130;

        /// <summary>
        /// ｺﾄﾞﾝ
        /// </summary>
        public const int DEFINE_SE_PUT = 910140;

        /// <summary>
        /// はめ込み
        /// </summary>
        public const int DEFINE_SE_FIT = 910150;

        /// <summary>
        /// 倒れる
        /// </summary>
        public const int DEFINE_SE_FELL = 910160;

        /// <summary>
        /// ｶｼｬﾝ
        /// </summary>
        public const int DEFINE_SE_GLASS_BROKEN = 910170;

        /// <summary>
        /// ｳﾒｰ
        /// </summary>
        public const int DEFINE_SE_ZOMBIE_GROWL_1 = 910180;

        /// <summary>
        /// ｳﾊﾞｵｵｵｵｵｵ
        /// </summary>
        public const int DEFINE_SE_ZOMBIE_GROWL_2 = 910190;

        /// <summary>
        /// ｳｳｳｳｳ
        /// </summary>
        public const int DEFINE_SE_ZOMBIE_GROWL_3 = 910200;

        /// <summary>
        /// 噛みつき2
        /// </summary>
        public const int DEFINE_SE_ZOMBIE_CHEWING = 910210;

        /// <summary>
        /// 噛みつき1
        /// </summary>
        public const int DEFINE_SE_ZOMBIE_BITE = 910220;

        /// <summary>
        /// 嘔吐
        /// </summary>
        public const int DEFINE_SE_ZOMBIE_VOMIT = 910230;

        /// <summary>
        /// 犬の遠吠え
        /// </summary>
        public const int DEFINE_SE_DOG_HOWL = 910240;

        /// <summary>
        /// 犬が唸る
        /// </summary>
        public const int DEFINE_SE_DOG_GROWL = 910250;

        /// <summary>
        /// 犬がﾀﾞﾒｰｼﾞを受ける
        /// </summary>
        public const int DEFINE_SE_DOG_DAMAGE = 910260;

        /// <summary>
        /// 犬の死亡音
        /// </summary>
        public const int DEFINE_SE_DOG_DEATH = 910270;

        /// <summary>
        /// ｶｧｰ (烏が鳴く)
        /// </summary>
        public const int DEFINE_SE_CROW_CRY = 910280;

        /// <summary>
        /// ﾄﾞｱ開
        /// </summary>
        public const int DEFINE_SE_DOOR_OPEN = 910290;

        /// <summary>
        /// ﾄﾞｱ閉
        /// </summary>
        public const int DEFINE_SE_DOOR_CLOSE = 910300;

        /// <summary>
        /// ﾀﾞﾒｰｼﾞ音
        /// </summary>
        public const int DEFINE_SE_CHARA_DAMAGE = 910310;

        /// <summary>
        /// 敵ﾀﾞﾒｰｼﾞ音
        /// </summary>
        public const int DEFINE_SE_CHIMERA_DAMAGE = 910320;

        /// <summary>
        /// 鳴き声(ﾊﾝﾀｰ)
        /// </summary>
        public const int DEFINE_SE_HUNTER_GROWL = 910330;

        /// <summary>
        /// 倒れる(ﾊﾝﾀｰ)
        /// </summary>
        public const int DEFINE_SE_HUNTER_DAMAGE = 910340;

        /// <summary>
        /// あくび(唸る)
        /// </summary>
        public const int DEFINE_SE_YAWN_GROWL = 910350;

        /// <summary>
        /// 倒れる(あくび)
        /// </summary>
        public const int DEFINE_SE_YAWN_DAMAGE = 910360;

        /// <summary>
        /// 閃き
        /// </summary>
        public const int DEFINE_SE_JOY = 910370;

        /// <summary>
        /// 怒り
        /// </summary>
        public const int DEFINE_SE_ANGER = 910380;

        /// <summary>
        /// 疑問符
        /// </summary>
        public const int DEFINE_SE_QUESTION = 910390;

        /// <summary>
        /// 冷汗⇒ギャグに使用
        /// </summary>
        public const int DEFINE_SE_SWEAT = 910400;

        /// <summary>
        /// ﾌﾞｯﾌﾞｰｰ
        /// </summary>
        public const int DEFINE_SE_BUS = 910410;

        /// <summary>
        /// 感嘆符
        /// </summary>
        public const int DEFINE_SE_EXCLAMATION = 910420;

        /// <summary>
        /// ｺﾞｿｺﾞｿ(探し物発見時の効果音)
        /// </summary>
        public const int DEFINE_SE_FIND_ITEMS = 910430;

        /// <summary>
        /// ﾍﾘｺﾌﾟﾀｰ
        /// </summary>
        public const int DEFINE_SE_HELICOPTER = 910440;

        /// <summary>
        /// ﾌﾞﾙﾌﾞﾙﾌﾞﾙ…！！(驚愕音)
        /// </summary>
        public const int DEFINE_SE_SHOCK = 910450;

        /// <summary>
        /// 警報音
        /// </summary>
        public const int DEFINE_SE_WARNING = 910460;

        /// <summary>
        /// 鉄扉閉
        /// </summary>
        public const int DEFINE_SE_STEEL_DOOR_CLOSE = 910470;

        /// <summary>
        /// 火炎放射器
        /// </summary>
        public const int DEFINE_SE_FLAME_THROWER = 910480;

        /// <summary>
        /// ｸﾞﾚﾈｰﾄﾞ
        /// </summary>
        public const int DEFINE_SE_GRENADE_GUN = 910490;

        /// <summary>
        /// ﾊﾝﾏｰ
        /// </summary>
        public const int DEFINE_SE_HAMMER = 910500;

        /// <summary>
        /// ﾏｸﾞﾅﾑ
        /// </summary>
        public const int DEFINE_SE_MAGNUM_GUN = 910510;

        /// <summary>
        /// ﾛｹｯﾄ打ち上げ
        /// </summary>
        public const int DEFINE_SE_ROCKET_LAUNCHER = 910520;

        /// <summary>
        /// ﾛｹｯﾄ着弾
        /// </summary>
        public const int DEFINE_SE_ROCKET_LAUNCHER_HIT = 910530;

        /// <summary>
        /// ｼｮｯﾄｶﾞﾝ
        /// </summary>
        public const int DEFINE_SE_SHOT_GUN = 910540;

        /// <summary>
        /// 通常の水鉄砲
        /// </summary>
        public const int DEFINE_SE_WATER_GUN = 910550;

        /// <summary>
        /// 汗2
        /// </summary>
        public const int DEFINE_SE_SWEATS_2 = 910560;

        /// <summary>
        /// 施錠
        /// </summary>
        public const int DEFINE_SE_DOOR_LOCKED = 910570;

        /// <summary>
        /// ﾊﾞｶﾗﾝﾄ警戒時
        /// </summary>
        public const int DEFINE_SE_BAKARANT_GROWL = 910580;

        /// <summary>
        /// 壊れた時に使用する
        /// </summary>
        public const int DEFINE_SE_BROKEN = 910590;

        /// <summary>
        /// 運河の効果音
        /// </summary>
        public const int DEFINE_SE_CANAL = 910600;

        /// <summary>
        /// ﾚｼﾞｽﾀｰ金
        /// </summary>
        public const int DEFINE_SE_CASH_REGISTER = 910610;

        /// <summary>
        /// ｸﾗﾝｸ音
        /// </summary>
        public const int DEFINE_SE_CRANK = 910620;

        /// <summary>
        /// 地震
        /// </summary>
        public const int DEFINE_SE_EARTH_QUAKE = 910630;

        /// <summary>
        /// ｴﾚﾍﾞｰﾀｰ音
        /// </summary>
        public const int DEFINE_SE_ELEVATOR = 910640;

        /// <summary>
        /// 噴水の効果音
        /// </summary>
        public const int DEFINE_SE_FOUNTAIN = 910650;

        /// <summary>
        /// ｶﾞｽ音
        /// </summary>
        public const int DEFINE_SE_GAS = 910660;

        /// <summary>
        /// ﾗﾀﾞｰ
        /// </summary>
        public const int DEFINE_SE_LADDER = 910670;

        /// <summary>
        /// ﾊﾟｼｭ (信号銃　信号弾発射音)
        /// </summary>
        public const int DEFINE_SE_SIGNAL_FLARE = 910680;

        /// <summary>
        /// ﾊﾞｶﾗﾝﾄ向け 歩行音1
        /// </summary>
        public const int DEFINE_SE_WALK_BAKARANT_1 = 910690;

        /// <summary>
        /// ﾊﾞｶﾗﾝﾄ向け 歩行音2
        /// </summary>
        public const int DEFINE_SE_WALK_BAKARANT_2 = 910700;

        /// <summary>
        /// 歩行音 (草むら)
        /// </summary>
        public const int DEFINE_SE_WALK_TUSSOCK = 910710;

        /// <summary>
        /// 歩行音 (水)
        /// </summary>
        public const int DEFINE_SE_WALK_WATER = 910720;

        /// <summary>
        /// 水滴音
        /// </summary>
        public const int DEFINE_SE_WATERDROPLETS = 910730;

        /// <summary>
        /// 風
        /// </summary>
        public const int DEFINE_SE_WIND = 910740;

        /// <summary>
        /// 仲間呼び
        /// </summary>
        public const int DEFINE_SE_FELLOW = 910750;

        /// <summary>
        /// 足音4-1
        /// </summary>
        public const int DEFINE_SE_FOOTSTEPS_4_1 = 910760;

        /// <summary>
        /// 足音4-2
        /// </summary>
        public const int DEFINE_SE_FOOTSTEPS_4_2 = 910770;

        /// <summary>
        /// ﾌﾞｸﾌﾞｸ　※泡立つような音
        /// </summary>
        public const int DEFINE_SE_CULTURE_TANK = 910780;

        /// <summary>
        /// ﾀﾞﾎﾟﾝ　※水に沈む音
        /// </summary>
        public const int DEFINE_SE_FELL_WATER = 910790;

        /// <summary>
        /// ｻｧｧ　※池の水が引く音
        /// </summary>
        public const int DEFINE_SE_WATER_RECEDE = 910800;

        /// <summary>
        /// ｼｭﾝｼｭﾝｼｭﾝ(ｶﾞｽ音)
        /// </summary>
        public const int DEFINE_SE_GAS_2 = 910810;

        /// <summary>
        /// ｳﾝﾝﾝﾝﾝ
        /// </summary>
        public const int DEFINE_SE_TALK_2 = 910820;

        /// <summary>
        /// 歩行音2 (草むら)
        /// </summary>
        public const int DEFINE_SE_WALK_TUSSOCK_2 = 910830;

        /// <summary>
        /// 歩行音2 (水)
        /// </summary>
        public const int DEFINE_SE_WALK_WATER_2 = 910840;

        /// <summary>
        /// (42の死亡音)
        /// </summary>
        public const int DEFINE_SE_42_DEATH = 910850;

        /// <summary>
        /// 羽音
        /// </summary>
        public const int DEFINE_SE_BEE_BUZZ = 910860;

        /// <summary>
        /// 黒い糸
        /// </summary>
        public const int DEFINE_SE_BLACK_YARN = 910870;

        /// <summary>
        /// キャラクターダメージ(声)
        /// </summary>
        public const int DEFINE_SE_CHARA_DAMAGE_VO = 910880;

        /// <summary>
        /// ｶﾁｶﾁ
        /// </summary>
        public const int DEFINE_SE_CLOCK_TIME_SOUND = 910890;

        /// <summary>
        /// ﾊﾞｻﾊﾞｻ
        /// </summary>
        public const int DEFINE_SE_CROW_FLUTTER = 910900;

        /// <summary>
        /// 自動ドア
        /// </summary>
        public const int DEFINE_SE_DOOR_AUTOMATIC = 910910;

        /// <summary>
        /// フェンス扉開
        /// </summary>
        public const int DEFINE_SE_DOOR_FENCE_OPEN = 910920;

        /// <summary>
        /// フェンス扉閉
        /// </summary>
        public const int DEFINE_SE_DOOR_FENCE_CLOSE = 910930;

        /// <summary>
        /// (排水)
        /// </summary>
        public const int DEFINE_SE_DRAINAGE = 910940;

        /// <summary>
        /// (不正解ｷｬﾝｾﾙ音)
        /// </summary>
        public const int DEFINE_SE_ERROR = 910950;

        /// <summary>
        /// (暖炉)
        /// </summary>
        public const int DEFINE_SE_FIREPLACE = 910960;

        /// <summary>
        /// ﾍﾟﾀｯﾍﾟﾀ
        /// </summary>
        public const int DEFINE_SE_FOOTSTEPS_SPIDER = 910970;

        /// <summary>
        /// ﾊﾞﾌｫｫｫｫﾝ
        /// </summary>
        public const int DEFINE_SE_BUS_HORN = 910980;

        /// <summary>
        /// パリーン
        /// </summary>
        public const int DEFINE_SE_BROKEN_2 = 910990;

        /// <summary>
        /// 暖炉
        /// </summary>
        public const int DEFINE_SE_FIREPLACE_2 = 911000;

        /// <summary>
        /// 移動音
        /// </summary>
        public const int DEFINE_SE_BEE_TREAD = 911010;

        /// <summary>
        /// 小型エレベーター
        /// </summary>
        public const int DEFINE_SE_ELEVATOR_MINI = 911020;

        /// <summary>
        /// 暖炉3
        /// </summary>
        public const int DEFINE_SE_FIREPLACE_3 = 911030;

        /// <summary>
        /// ﾜﾜﾜﾜﾜﾜﾜﾜﾜﾜ…♪
        /// </summary>
        public const int DEFINE_SE_TALK_3 = 911040;

        /// <summary>
        /// うめき
        /// </summary>
        public const int DEFINE_SE_HUNTER_DAMAGE_2 = 911050;

        /// <summary>
        /// ドオ
        /// </summary>
        public const int DEFINE_SE_FELL_2 = 911060;

        /// <summary>
        /// SE未設定
        /// </summary>
        public const int DEFINE_SE_UNSET = 911999;

        /// <summary>
        /// 初接触
        /// </summary>
        public const int DEFINE_JINGLE_FIRST_ENCOUNTER = 912000;

        /// <summary>
        /// 悲劇
        /// </summary>
        public const int DEFINE_JINGLE_TRAGEDY = 912010;

        /// <summary>
        /// チャルメラ
        /// </summary>
        public const int DEFINE_JINGLE_CHARAMELA = 912020;

        /// <summary>
        /// 着信音
        /// </summary>
        public const int DEFINE_JINGLE_RINGTONE = 912030;

        /// <summary>
        /// アンブレラ
        /// </summary>
        public const int DEFINE_JINGLE_UMBRELLA = 912040;

        /// <summary>
        /// ゲームオーバー
        /// </summary>
        public const int DEFINE_JINGLE_GAMEOVER = 912050;

        /// <summary>
        /// JINGLE未設定
        /// </summary>
        public const int DEFINE_JINGLE_UNSET = 912999;

        /// <summary>
        /// シグナル未設定
        /// </summary>
        public const int DEFINE_SIGNAL_NONE = 0;

        /// <summary>
        /// シグナル:アイテム変更
        /// </summary>
        public const int DEFINE_SIGNAL_ITEM_CHANGE = 1;

        /// <summary>
        /// シグナル:毒でﾊﾞｶﾎﾞﾝが死亡した場合
        /// </summary>
        public const int DEFINE_SIGNAL_BAKABON_DIED_OF_POISON = 2;

        /// <summary>
        /// シグナル:植物でﾊﾞｶﾎﾞﾝが死亡した場合
        /// </summary>
        public const int DEFINE_SIGNAL_BAKABON_DIED_OF_PLANT = 3;

        /// <summary>
        /// シグナル:建物の爆発でﾊﾞｶﾎﾞﾝが死亡した場合
        /// </summary>
        public const int DEFINE_SIGNAL_BAKABON_DIED_OF_HOUSE_BLAST = 4;

        /// <summary>
        /// キャラクター未設定
        /// </summary>
        public const int DEFINE_CHARACTER_NONE = 0;

        /// <summary>
        /// バカボン
        /// </summary>
        public const int DEFINE_CHARACTER_BAKABON = 1;

        /// <summary>
        /// アホナ
        /// </summary>
        public const int DEFINE_CHARACTER_AHONA = 2;

        /// <summary>
        /// アホヤ
        /// </summary>
        public const int DEFINE_CHARACTER_AHOYA = 3;

        /// <summary>
        /// バカツラ
        /// </summary>
        public const int DEFINE_CHARACTER_BAKATSURA = 4;

        /// <summary>
        /// ナカジイ
        /// </summary>
        public const int DEFINE_CHARACTER_NAKAJII = 5;

        /// <summary>
        /// ヒンミツ
        /// </summary>
        public const int DEFINE_CHARACTER_HINMITSU = 6;

        /// <summary>
        /// パパ
        /// </summary>
        public const int DEFINE_CHARACTER_PAPA = 7;

        /// <summary>
        /// ママ
        /// </summary>
        public const int DEFINE_CHARACTER_MAMA = 8;

        /// <summary>
        /// はじめ
        /// </summary>
        public const int DEFINE_CHARACTER_HAJIME = 9;

        /// <summary>
        /// うぐいす
        /// </summary>
        public const int DEFINE_CHARACTER_UGUISU = 10;

        /// <summary>
        /// ふしぎ
        /// </summary>
        public const int DEFINE_CHARACTER_FUSHIGI = 11;

        /// <summary>
        /// マルネ
        /// </summary>
        public const int DEFINE_CHARACTER_MARUNE = 12;

        /// <summary>
        /// サンカク
        /// </summary>
        public const int DEFINE_CHARACTER_SANKAKU = 13;

        /// <summary>
        /// カクガリ
        /// </summary>
        public const int DEFINE_CHARACTER_KAKUGARI = 14;

        /// <summary>
        /// ナガイ
        /// </summary>
        public const int DEFINE_CHARACTER_NAGAI = 15;

        /// <summary>
        /// ミニマツ
        /// </summary>
        public const int DEFINE_CHARACTER_MINIMATSU = 16;

        /// <summary>
        /// ギョウザ
        /// </summary>
        public const int DEFINE_CHARACTER_GYOZA = 17;

        /// <summary>
        /// ラーメン
        /// </summary>
        public const int DEFINE_CHARACTER_RAMEN = 18;

        /// <summary>
        /// レレレ
        /// </summary>
        public const int DEFINE_CHARACTER_RERERE = 19;

        /// <summary>
        /// コイヌ
        /// </summary>
        public const int DEFINE_CHARACTER_KOINU = 20;

        /// <summary>
        /// おまわり
        /// </summary>
        public const int DEFINE_CHARACTER_OMAWARI = 21;

        /// <summary>
        /// シツジ
        /// </summary>
        public const int DEFINE_CHARACTER_SHITSUJI = 22;

        /// <summary>
        /// コイヌ(泳ぎ)
        /// </summary>
        public const int DEFINE_CHARACTER_KOINU_SWIM = 23;

        /// <summary>
        /// 待機
        /// </summary>
        public const int DEFINE_ACTION_WAIT = 0;

        /// <summary>
        /// 移動
        /// </summary>
        public const int DEFINE_ACTION_MOVE = 1;

        /// <summary>
        /// ダメージを受ける
        /// </summary>
        public const int DEFINE_ACTION_DAMAGE = 2;

        /// <summary>
        /// 死亡1
        /// </summary>
        public const int DEFINE_ACTION_DEAD_1 = 3;

        /// <summary>
        /// 死亡2
        /// </summary>
        public const int DEFINE_ACTION_DEAD_2 = 4;

        /// <summary>
        /// 攻撃1
        /// </summary>
        public const int DEFINE_ACTION_ATTACK_1 = 5;

        /// <summary>
        /// 攻撃2
        /// </summary>
        public const int DEFINE_ACTION_ATTACK_2 = 6;

        /// <summary>
        /// 攻撃3
        /// </summary>
        public const int DEFINE_ACTION_ATTACK_3 = 7;

        /// <summary>
        /// 怒り
        /// </summary>
        public const int DEFINE_ACTION_ANGRY = 8;

        /// <summary>
        /// 喜び
        /// </summary>
        public const int DEFINE_ACTION_GLAD = 9;

        /// <summary>
        /// 悲しみ
        /// </summary>
        public const int DEFINE_ACTION_SAD = 10;

        /// <summary>
        /// 驚き
        /// </summary>
        public const int DEFINE_ACTION_SURPRISE = 11;

        /// <summary>
        /// 特殊動作1
        /// </summary>
        public const int DEFINE_ACTION_SPECIAL_1 = 12;

        /// <summary>
        /// 特殊動作2
        /// </summary>
        public const int DEFINE_ACTION_SPECIAL_2 = 13;

        /// <summary>
        /// 特殊動作3
        /// </summary>
        public const int DEFINE_ACTION_SPECIAL_3 = 14;

        /// <summary>
        /// 特殊動作4
        /// </summary>
        public const int DEFINE_ACTION_SPECIAL_4 = 15;

        /// <summary>
        /// 特殊動作5
        /// </summary>
        public const int DEFINE_ACTION_SPECIAL_5 = 16;

        /// <summary>
        /// 攻撃4
        /// </summary>
        public const int DEFINE_ACTION_ATTACK_4 = 17;

        /// <summary>
        /// 攻撃5
        /// </summary>
        public const int DEFINE_ACTION_ATTACK_5 = 18;

        /// <summary>
        /// 攻撃6
        /// </summary>
        public const int DEFINE_ACTION_ATTACK_6 = 19;

        /// <summary>
        /// 攻撃7
        /// </summary>
        public const int DEFINE_ACTION_ATTACK_7 = 20;

        /// <summary>
        /// カテゴリ未設定
        /// </summary>
        public const int DEFINE_ITEM_CATEGORY_NONE = 0;

        /// <summary>
        /// 武器
        /// </summary>
        public const int DEFINE_ITEM_CATEGORY_WEAPON = 1;

        /// <summary>
        /// 薬
        /// </summary>
        public const int DEFINE_ITEM_CATEGORY_MEDICINE = 2;

        /// <summary>
        /// 鍵
        /// </summary>
        public const int DEFINE_ITEM_CATEGORY_KEY = 3;

        /// <summary>
        /// 便利アイテム(武器、薬以外で持っておくもの)
        /// </summary>
        public const int DEFINE_ITEM_CATEGORY_TOOL = 4;

        /// <summary>
        /// 地図
        /// </summary>
        public const int DEFINE_ITEM_CATEGORY_MAP = 5;

        /// <summary>
        /// 資料
        /// </summary>
        public const int DEFINE_ITEM_CATEGORY_FILE = 6;

        /// <summary>
        /// 弾
        /// </summary>
        public const int DEFINE_ITEM_CATEGORY_BULLET = 7;

        /// <summary>
        /// 無し
        /// </summary>
        public const int DEFINE_ITEM_NONE = 0;

        /// <summary>
        /// ピコピコハンマー
        /// </summary>
        public const int DEFINE_ITEM_PIKOPIKO_HAMMER = 1;

        /// <summary>
        /// 水鉄砲
        /// </summary>
        public const int DEFINE_ITEM_WATER_GUN = 2;

        /// <summary>
        /// 水鉄砲(散弾)
        /// </summary>
        public const int DEFINE_ITEM_SHOT_WATER_GUN = 3;

        /// <summary>
        /// 水鉄砲(ｸﾞﾚﾈｰﾄﾞ)
        /// </summary>
        public const int DEFINE_ITEM_GRENADE_WATER_GUN = 4;

        /// <summary>
        /// 水鉄砲(ﾏｸﾞﾅﾑ)
        /// </summary>
        public const int DEFINE_ITEM_MAGNUM_WATER_GUN = 5;

        /// <summary>
        /// 火炎放射器
        /// </summary>
        public const int DEFINE_ITEM_FIRE_WATER_GUN = 6;

        /// <summary>
        /// ロケットランチャー
        /// </summary>
        public const int DEFINE_ITEM_ROCKET_WATER_GUN = 7;

        /// <summary>
        /// ﾏｶﾞｼﾞﾝ(水ｸﾞﾝ)
        /// </summary>
        public const int DEFINE_ITEM_MAGAZINE_OF_WATER_GUN = 8;

        /// <summary>
        /// 弾(散弾水)
        /// </summary>
        public const int DEFINE_ITEM_BULLET_OF_SHOT_WATER_GUN = 9;

        /// <summary>
        /// 弾(ｸﾞﾚﾈｰﾄﾞ)
        /// </summary>
        public const int DEFINE_ITEM_BULLET_OF_GRENADE_WATER_GUN = 10;

        /// <summary>
        /// 弾(酢)
        /// </summary>
        public const int DEFINE_ITEM_BULLET_USING_VINEGAR = 11;

        /// <summary>
        /// 弾(赤ﾁﾘ)
        /// </summary>
        public const int DEFINE_ITEM_BULLET_USING_RED_CHILI = 12;

        /// <summary>
        /// 弾(ﾏｸﾞﾅﾑ)
        /// </summary>
        public const int DEFINE_ITEM_BULLET_OF_MAGNUM_WATER_GUN = 13;

        /// <summary>
        /// 回復薬(ｽﾌﾟﾚｰ)
        /// </summary>
        public const int DEFINE_ITEM_FIRST_AID_SPRAY = 14;

        /// <summary>
        /// 回復草(緑)
        /// </summary>
        public const int DEFINE_ITEM_GREEN_HERB = 15;

        /// <summary>
        /// 回復草(赤)
        /// </summary>
        public const int DEFINE_ITEM_RED_HERB = 16;

        /// <summary>
        /// 回復草(青)
        /// </summary>
        public const int DEFINE_ITEM_BLUE_HERB = 17;

        /// <summary>
        /// 回復草(緑-緑)
        /// </summary>
        public const int DEFINE_ITEM_MIX_HERB_G_G = 18;

        /// <summary>
        /// 回復草(緑-赤)
        /// </summary>
        public const int DEFINE_ITEM_MIX_HERB_G_R = 19;

        /// <summary>
        /// 回復草(緑-青)
        /// </summary>
        public const int DEFINE_ITEM_MIX_HERB_G_B = 20;

        /// <summary>
        /// 回復草(緑-緑-緑)
        /// </summary>
        public const int DEFINE_ITEM_MIX_HERB_G_G_G = 21;

        /// <summary>
        /// 回復草(緑-緑-赤)
        /// </summary>
        public const int DEFINE_ITEM_MIX_HERB_G_G_R = 22;

        /// <summary>
        /// 回復草(緑-赤-青)
        /// </summary>
        public const int DEFINE_ITEM_MIX_HERB_G_R_B = 23;

        /// <summary>
        /// ヘアピン
        /// </summary>
        public const int DEFINE_ITEM_HAIRPIN = 24;

        /// <summary>
        /// カギ(事務机のカギ)
        /// </summary>
        public const int DEFINE_ITEM_KEY_OF_DESK = 25;

        /// <summary>
        /// カギ(イカ)
        /// </summary>
        public const int DEFINE_ITEM_KEY_OF_SQUID = 26;

        /// <summary>
        /// カギ(タコ)
        /// </summary>
        public const int DEFINE_ITEM_KEY_OF_OCTOPUS = 27;

        /// <summary>
        /// カギ(エビ)
        /// </summary>
        public const int DEFINE_ITEM_KEY_OF_SHRIMP = 28;

        /// <summary>
        /// カギ(カニ)
        /// </summary>
        public const int DEFINE_ITEM_KEY_OF_CRAB = 29;

        /// <summary>
        /// 白本
        /// </summary>
        public const int DEFINE_ITEM_WHITE_BOOK = 30;

        /// <summary>
        /// カギ(制御室のカギ)
        /// </summary>
        public const int DEFINE_ITEM_KEY_OF_CONTROL_ROOM = 31;

        /// <summary>
        /// カギ(部屋2のカギ)
        /// </summary>
        public const int DEFINE_ITEM_KEY_OF_ROOM_2 = 32;

        /// <summary>
        /// カギ(部屋3のカギ)
        /// </summary>
        public const int DEFINE_ITEM_KEY_OF_ROOM_3 = 33;

        /// <summary>
        /// オーバカメダル
        /// </summary>
        public const int DEFINE_ITEM_OOBAKA_MEDAL = 34;

        /// <summary>
        /// オーボケメダル
        /// </summary>
        public const int DEFINE_ITEM_OOBOKE_MEDAL = 35;

        /// <summary>
        /// カギ(電源室のカギ)
        /// </summary>
        public const int DEFINE_ITEM_KEY_OF_POWER_CHAMBER = 36;

        /// <summary>
        /// カギ(マスターキー)
        /// </summary>
        public const int DEFINE_ITEM_MASTER_KEY = 37;

        /// <summary>
        /// お肉の断片(ニワトリ)
        /// </summary>
        public const int DEFINE_ITEM_CHICKEN_CREST = 38;

        /// <summary>
        /// お肉の断片(ブタ)
        /// </summary>
        public const int DEFINE_ITEM_PORK_CREST = 39;

        /// <summary>
        /// お肉の断片(ヒツジ)
        /// </summary>
        public const int DEFINE_ITEM_LAMB_CREST = 40;

        /// <summary>
        /// お肉の断片(ウシ)
        /// </summary>
        public const int DEFINE_ITEM_BEEF_CREST = 41;

        /// <summary>
        /// クランク(四角)
        /// </summary>
        public const int DEFINE_ITEM_SQUARE_CRANK = 42;

        /// <summary>
        /// クランク(六角)
        /// </summary>
        public const int DEFINE_ITEM_HEXAGON_CRANK = 43;

        /// <summary>
        /// 電池
        /// </summary>
        public const int DEFINE_ITEM_BATTERY = 44;

        /// <summary>
        /// カギ(倉庫のカギ)
        /// </summary>
        public const int DEFINE_ITEM_KEY_OF_CLOSET = 45;

        /// <summary>
        /// ｲﾝｸﾘﾎﾞﾝ
        /// </summary>
        public const int DEFINE_ITEM_INK_RIBBON = 46;

        /// <summary>
        /// 歯
        /// </summary>
        public const int DEFINE_ITEM_DENTURES = 47;

        /// <summary>
        /// 歯(金)
        /// </summary>
        public const int DEFINE_ITEM_DENTURES_OF_GOLD = 48;

        /// <summary>
        /// 楽譜
        /// </summary>
        public const int DEFINE_ITEM_MUSICAL_SCORE = 49;

        /// <summary>
        /// 青飴
        /// </summary>
        public const int DEFINE_ITEM_BLUE_CANDY = 50;

        /// <summary>
        /// 赤飴
        /// </summary>
        public const int DEFINE_ITEM_RED_CANDY = 51;

        /// <summary>
        /// 壊れた水鉄砲
        /// </summary>
        public const int DEFINE_ITEM_BROKEN_WATER_GUN = 52;

        /// <summary>
        /// ｽﾌﾟﾚｰ(除草剤)
        /// </summary>
        public const int DEFINE_ITEM_HERBICIDE = 53;

        /// <summary>
        /// ライター
        /// </summary>
        public const int DEFINE_ITEM_LIGHTER = 54;

        /// <summary>
        /// 血清
        /// </summary>
        public const int DEFINE_ITEM_SERUM = 55;

        /// <summary>
        /// 通信機
        /// </summary>
        public const int DEFINE_ITEM_COMMUNICATION_INSTRUMENT = 56;

        /// <summary>
        /// 空きﾋﾞﾝ
        /// </summary>
        public const int DEFINE_ITEM_EMPTY_BOTTLE = 57;

        /// <summary>
        /// 水
        /// </summary>
        public const int DEFINE_ITEM_WATER = 58;

        /// <summary>
        /// HE002
        /// </summary>
        public const int DEFINE_ITEM_UNK_2 = 59;

        /// <summary>
        /// HE003
        /// </summary>
        public const int DEFINE_ITEM_HE003 = 60;

        /// <summary>
        /// HE004
        /// </summary>
        public const int DEFINE_ITEM_UNK_4 = 61;

        /// <summary>
        /// HE006
        /// </summary>
        public const int DEFINE_ITEM_NYOW_6 = 62;

        /// <summary>
        /// HE007
        /// </summary>
        public const int DEFINE_ITEM_UNK_7 = 63;

        /// <summary>
        /// HE013
        /// </summary>
        public const int DEFINE_ITEM_UNK_13 = 64;

        /// <summary>
        /// This value fills the last slot before the lost-child notes at 66. Item values run
        /// without gaps up to 79, the maps and documents take 80 to 111, and the small first-aid
        /// spray and infinite rocket launcher use 120 and 121 even though they are declared
        /// earlier.
        /// </summary>
        public const int DEFINE_ITEM_HE_COKT = 65;

        /// <summary>
        /// 【迷子の手記1】
        /// </summary>
        public const int DEFINE_ITEM_LOST_CHILD_BOOK_1 = 66;

        /// <summary>
        /// 【迷子の手記2】
        /// </summary>
        public const int DEFINE_ITEM_LOST_CHILD_BOOK_2 = 67;

        /// <summary>
        /// 【WOディスク1】
        /// </summary>
        public const int DEFINE_ITEM_WO_DISK_1 = 68;

        /// <summary>
        /// 【WOディスク2】
        /// </summary>
        public const int DEFINE_ITEM_WO_DISK_2 = 69;

        /// <summary>
        /// 【WOディスク3】
        /// </summary>
        public const int DEFINE_ITEM_WO_DISK_3 = 70;

        /// <summary>
        /// スライド
        /// </summary>
        public const int DEFINE_ITEM_SLIDE = 71;

        /// <summary>
        /// 信号弾
        /// </summary>
        public const int DEFINE_ITEM_SIGNAL_FLARE = 72;

        /// <summary>
        /// 乾電池
        /// </summary>
        public const int DEFINE_ITEM_BATTERY_2 = 73;

        /// <summary>
        /// ジルスーツ
        /// </summary>
        public const int DEFINE_ITEM_COSTUME_OF_JILL = 74;

        /// <summary>
        /// クリススーツ
        /// </summary>
        public const int DEFINE_ITEM_COSTUME_OF_CHRIS = 75;

        /// <summary>
        /// ﾐﾆｶｰ
        /// </summary>
        public const int DEFINE_ITEM_MINICAR = 76;

        /// <summary>
        /// けん玉
        /// </summary>
        public const int DEFINE_ITEM_KENDAMA = 77;

        /// <summary>
        /// ｻｲｺﾛ
        /// </summary>
        public const int DEFINE_ITEM_DICE = 78;

        /// <summary>
        /// 地下牢Ｃ鍵
        /// </summary>
        public const int DEFINE_ITEM_KEY_OF_JAIL_C = 79;

        /// <summary>
        /// 小回復薬
        /// </summary>
        public const int DEFINE_ITEM_FIRST_AID_SPRAY_SMALL = 120;

        /// <summary>
        /// 無限ロケットランチャー
        /// </summary>
        public const int DEFINE_ITEM_INFINITE_ROCKET_WATER_GUN = 121;

        /// <summary>
        /// 地図(地下1階)
        /// </summary>
        public const int DEFINE_ITEM_MAP_OF_FLOOR_B1 = 80;

        /// <summary>
        /// 地図(1階)
        /// </summary>
        public const int DEFINE_ITEM_MAP_OF_FLOOR_1F = 81;

        /// <summary>
        /// 地図(2階)
        /// </summary>
        public const int DEFINE_ITEM_MAP_OF_FLOOR_2F = 82;

        /// <summary>
        /// 地図(中庭地下1階)
        /// </summary>
        public const int DEFINE_ITEM_MAP_OF_COURTYARD_B1 = 83;

        /// <summary>
        /// 地図(中庭1階)
        /// </summary>
        public const int DEFINE_ITEM_MAP_OF_COURTYARD_1F = 84;

        /// <summary>
        /// 地図(宿舎地下1階)
        /// </summary>
        public const int DEFINE_ITEM_MAP_OF_DORMITORY_B1 = 85;

        /// <summary>
        /// 地図(宿舎1階)
        /// </summary>
        public const int DEFINE_ITEM_MAP_OF_DORMITORY_1F = 86;

        /// <summary>
        /// 地図(研究地下1階)
        /// </summary>
        public const int DEFINE_ITEM_MAP_OF_LABORATORY_B1 = 87;

        /// <summary>
        /// 地図(研究地下2階)
        /// </summary>
        public const int DEFINE_ITEM_MAP_OF_LABORATORY_B2 = 88;

        /// <summary>
        /// 地図(研究地下3階)
        /// </summary>
        public const int DEFINE_ITEM_MAP_OF_LABORATORY_B3 = 89;

        /// <summary>
        /// 地図(研究地下4階)
        /// </summary>
        public const int DEFINE_ITEM_MAP_OF_LABORATORY_B4 = 90;

        /// <summary>
        /// 施設案内
        /// </summary>
        public const int DEFINE_ITEM_EXCURSION_GUIDE = 91;

        /// <summary>
        /// 植物学書
        /// </summary>
        public const int DEFINE_ITEM_BOOK_OF_BOTANY = 92;

        /// <summary>
        /// 管理人日記
        /// </summary>
        public const int DEFINE_ITEM_DIARY_OF_KEEPERS = 93;

        /// <summary>
        /// 研究員の伝記
        /// </summary>
        public const int DEFINE_ITEM_BIOGRAPHY_OF_FOOL = 94;

        /// <summary>
        /// 研究員の遺書
        /// </summary>
        public const int DEFINE_ITEM_SUICIDE_NOTE_OF_RESEARCHER = 95;

        /// <summary>
        /// Plant42の研究ノート
        /// </summary>
        public const int DEFINE_ITEM_NOTE_OF_PLANT_42 = 96;

        /// <summary>
        /// 有機化学実験関係資料
        /// </summary>
        public const int DEFINE_ITEM_FILE_OF_ORGANIC_CHEMISTRY_EXPERIMENT = 97;

        /// <summary>
        /// 保安部長に向けたメール
        /// </summary>
        public const int DEFINE_ITEM_EMAIL_TO_SECURITY_DIRECTOR = 98;

        /// <summary>
        /// 順路表
        /// </summary>
        public const int DEFINE_ITEM_PATH_NUMBER = 99;

        /// <summary>
        /// スクラップブック
        /// </summary>
        public const int DEFINE_ITEM_SCRAPBOOK = 100;

        /// <summary>
        /// 研究の重要課題
        /// </summary>
        public const int DEFINE_ITEM_URGENT_ISSUES_OF_RESEARCH = 101;

        /// <summary>
        /// 恋の写真
        /// </summary>
        public const int DEFINE_ITEM_LOVE_PHOTOS = 102;

        /// <summary>
        /// 研究員の手紙
        /// </summary>
        public const int DEFINE_ITEM_LETTER_OF_RESEARCHER = 103;

        /// <summary>
        /// クローン実験報告書
        /// </summary>
        public const int DEFINE_ITEM_REPORT_OF_CLONE_EXPERIMENT = 104;

        /// <summary>
        /// ﾏﾇｹｶﾚｯｼﾞに関する文献
        /// </summary>
        public const int DEFINE_ITEM_STUPID_COLLEGE_FILE = 105;

        /// <summary>
        /// 研究所保安システムに関する資料
        /// </summary>
        public const int DEFINE_ITEM_INSTITUTE_SECURITY_SYSTEM_DOCUMENTATION = 106;

        /// <summary>
        /// ﾌｧｯｸｽ
        /// </summary>
        public const int DEFINE_ITEM_FAX = 107;

        /// <summary>
        /// 被検体Pの観察記録
        /// </summary>
        public const int DEFINE_ITEM_SURVEY_OF_SUBJECT_P = 108;

        /// <summary>
        /// パスコード書類1
        /// </summary>
        public const int DEFINE_ITEM_PASSCODE_01 = 109;

        /// <summary>
        /// パスコード書類2
        /// </summary>
        public const int DEFINE_ITEM_PASSCODE_02 = 110;

        /// <summary>
        /// パスコード書類3
        /// </summary>
        public const int DEFINE_ITEM_PASSCODE_03 = 111;

        /// <summary>
        /// 無し
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_NONE = 0;

        /// <summary>
        /// ゲームをコンティニューから始められる
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_CONTINUE = 1;

        /// <summary>
        /// 防御力アップ
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_DEFENSE_UP = 2;

        /// <summary>
        /// 移動速度アップ
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_MOVE_SPEED_UP = 3;

        /// <summary>
        /// 体力ゲージが表示される
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_LIFE_GAUGE_SHOW = 4;

        /// <summary>
        /// 所持できるアイテム数が増加(2倍)
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_ITEM_BAG_SIZE_UP_X2 = 5;

        /// <summary>
        /// 所持できるアイテム数が増加(3倍)
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_ITEM_BAG_SIZE_UP_X3 = 6;

        /// <summary>
        /// セーブスロット拡張
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_SAVE_SLOT_UP = 7;

        /// <summary>
        /// ハンマー攻撃力アップ
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_HAMMER_POWER_UP = 8;

        /// <summary>
        /// グレネードガン
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_GRENADE_GUN = 9;

        /// <summary>
        /// ｲﾝｸﾘﾎﾞﾝ(無限)
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_INK_RIBBON_INFINITE = 10;

        /// <summary>
        /// ｲﾝｸﾘﾎﾞﾝ
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_INK_RIBBON = 11;

        /// <summary>
        /// 薬
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_MEDICINE = 12;

        /// <summary>
        /// 水ボトル
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_WATER_BOTTLE = 13;

        /// <summary>
        /// ｼｮｯﾄｶﾞﾝ弾
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_BULLET_FOR_SHOT_GUN = 14;

        /// <summary>
        /// ｸﾞﾚﾈｰﾄﾞ弾1
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_BULLET1_FOR_GRENADE_GUN = 15;

        /// <summary>
        /// ｸﾞﾚﾈｰﾄﾞ弾2
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_BULLET2_FOR_GRENADE_GUN = 16;

        /// <summary>
        /// ｸﾞﾚﾈｰﾄﾞ弾3
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_BULLET3_FOR_GRENADE_GUN = 17;

        /// <summary>
        /// ﾏｸﾞﾅﾑ弾
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_BULLET_FOR_MAGNUM_GUN = 18;

        /// <summary>
        /// ヘアピン
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_HAIRPIN = 19;

        /// <summary>
        /// 記録可能なセーブポイント数増加(1.)
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_SAVE_POINT_UP_1 = 20;

        /// <summary>
        /// 記録可能なセーブポイント数増加(2.)
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_SAVE_POINT_UP_2 = 21;

        /// <summary>
        /// 記録可能なセーブポイント数増加(3.)
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_SAVE_POINT_UP_3 = 22;

        /// <summary>
        /// 記録可能なセーブポイント数増加(4.)
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_SAVE_POINT_UP_4 = 23;

        /// <summary>
        /// 記録可能なセーブポイント数増加(パック)
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_SAVE_POINT_PACK = 24;

        /// <summary>
        /// 広告を非表示にする
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_AD_REMOVE = 25;

        /// <summary>
        /// ビギナーセット
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_BIGINNER_SET = 26;

        /// <summary>
        /// スペシャルセット
        /// </summary>
        public const int DEFINE_STORE_ITEM_TYPE_SPECIAL_SET = 27;

        /// <summary>
        /// 遅い
        /// </summary>
        public const int DEFINE_MOVE_SPEED_SLOW = 0;

        /// <summary>
        /// 普通
        /// </summary>
        public const int DEFINE_MOVE_SPEED_NORMAL = 1;

        /// <summary>
        /// 速い
        /// </summary>
        public const int DEFINE_MOVE_SPEED_FAST = 2;

        /// <summary>
        /// 遅すぎ
        /// </summary>
        public const int DEFINE_MOVE_SPEED_SLOWER = 3;

        /// <summary>
        /// 速すぎ
        /// </summary>
        public const int DEFINE_MOVE_SPEED_FASTER = 4;

        /// <summary>
        /// 表情(通常)
        /// </summary>
        public const int DEFINE_FEELING_NORMAL = 0;

        /// <summary>
        /// 表情(怒り)
        /// </summary>
        public const int DEFINE_FEELING_ANGRY = 1;

        /// <summary>
        /// 表情(喜び)
        /// </summary>
        public const int DEFINE_FEELING_GLAD = 2;

        /// <summary>
        /// 表情(？)
        /// </summary>
        public const int DEFINE_FEELING_QUESTION = 3;

        /// <summary>
        /// 表情(無言)
        /// </summary>
        public const int DEFINE_FEELING_SILENT = 4;

        /// <summary>
        /// 表情(驚嘆)
        /// </summary>
        public const int DEFINE_FEELING_SURPRISE = 5;

        /// <summary>
        /// 表情(汗１)
        /// </summary>
        public const int DEFINE_FEELING_SWEAT_1 = 6;

        /// <summary>
        /// 表情(汗２)
        /// </summary>
        public const int DEFINE_FEELING_SWEAT_2 = 7;

        /// <summary>
        /// 通常ジャンプ
        /// </summary>
        public const int DEFINE_JUMP_KIND_NORMAL = 0;

        /// <summary>
        /// 低ジャンプ
        /// </summary>
        public const int DEFINE_JUMP_KIND_LOW = 1;

        /// <summary>
        /// 高ジャンプ
        /// </summary>
        public const int DEFINE_JUMP_KIND_HIGH = 2;

        /// <summary>
        /// 短ジャンプ
        /// </summary>
        public const int DEFINE_JUMP_KIND_SHORT = 1;

        /// <summary>
        /// 無し
        /// </summary>
        public const int DEFINE_SWING_TYPE_NONE = 0;

        /// <summary>
        /// 非常に弱
        /// </summary>
        public const int DEFINE_SWING_TYPE_VERY_WEAK = 1;

        /// <summary>
        /// 弱
        /// </summary>
        public const int DEFINE_SWING_TYPE_WEAK = 2;

        /// <summary>
        /// 強
        /// </summary>
        public const int DEFINE_SWING_TYPE_STRONG = 3;

        /// <summary>
        /// 非常に強
        /// </summary>
        public const int DEFINE_SWING_TYPE_VERY_STRONG = 4;

        /// <summary>
        /// 左側に表示
        /// </summary>
        public const int DEFINE_FACE_WINDOW_POSITION_LEFT = 0;

        /// <summary>
        /// 右側に表示
        /// </summary>
        public const int DEFINE_FACE_WINDOW_POSITION_RIGHT = 1;

        /// <summary>
        /// 中央に表示
        /// </summary>
        public const int DEFINE_FACE_WINDOW_POSITION_CENTER = 2;

        /// <summary>
        /// 非表示
        /// </summary>
        public const int DEFINE_FACE_WINDOW_POSITION_HIDE = 3;

        /// <summary>
        /// 地面と壁
        /// </summary>
        public const int DEFINE_MAP_LAYER_FLOOR_AND_WALL = 0;

        /// <summary>
        /// マップ上に表示するオブジェクト
        /// </summary>
        public const int DEFINE_MAP_LAYER_OBJECT_BACK = 1;

        /// <summary>
        /// マップ上に表示するオブジェクト
        /// </summary>
        public const int DEFINE_MAP_LAYER_OBJECT_FRONT = 2;

        /// <summary>
        /// 天井
        /// </summary>
        public const int DEFINE_MAP_LAYER_CEILING = 3;

        /// <summary>
        /// マップ移動不可能/可能(すべての方向)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_DIRECTION_ALL = 0;

        /// <summary>
        /// マップ移動不可能/可能(移動不可)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_DIRECTION_UNMOVABLE = 1;

        /// <summary>
        /// マップ移動不可能/可能(上のみ)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_DIRECTION_TOP_ONLY = 2;

        /// <summary>
        /// マップ移動不可能/可能(下のみ)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_DIRECTION_BOTTOM_ONLY = 3;

        /// <summary>
        /// マップ移動不可能/可能(左のみ)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_DIRECTION_LEFT_ONLY = 4;

        /// <summary>
        /// マップ移動不可能/可能(右のみ)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_DIRECTION_RIGHT_ONLY = 5;

        /// <summary>
        /// 移動可能(段差のある床)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_FLOOR_HAVING_STEP_12 = 11;

        /// <summary>
        /// 移動可能(階段・上)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_STAIRS_TOP_12 = 12;

        /// <summary>
        /// 移動可能(階段・下)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_STAIRS_BOTTOM_12 = 13;

        /// <summary>
        /// 移動可能(階段・左)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_STAIRS_LEFT_12 = 14;

        /// <summary>
        /// 移動可能(階段・右)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_STAIRS_RIGHT_12 = 15;

        /// <summary>
        /// 移動可能(階段・上下)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_STAIRS_TOP_AND_BOTTOM_12 = 16;

        /// <summary>
        /// 移動可能(階段・左右)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_STAIRS_LEFT_AND_RIGHT_12 = 17;

        /// <summary>
        /// 移動不可能(キャラと敵のみの移動不可能判定)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_DIRECTION_UNMOVABLE_CHARACTER_AND_ENEMY = 20;

        /// <summary>
        /// 移動不可能(敵のみの移動不可能判定)
        /// </summary>
        public const int DEFINE_MOVABLE_TYPE_DIRECTION_UNMOVABLE_ENEMY = 21;

        /// <summary>
        /// 無し
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_NONE = 0;

        /// <summary>
        /// 草
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_GRASS = 1;

        /// <summary>
        /// ガラスが割れる
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_BROKEN_GLASS = 2;

        /// <summary>
        /// 水しぶき
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_SPLASH = 3;

        /// <summary>
        /// 蜂
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_BEE = 4;

        /// <summary>
        /// 転がる岩1
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_ROLLING_STONE_1 = 5;

        /// <summary>
        /// 転がる岩2
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_ROLLING_STONE_2 = 6;

        /// <summary>
        /// 転がる岩3
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_ROLLING_STONE_3 = 7;

        /// <summary>
        /// 動く壁1
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MOVE_WALL_1 = 8;

        /// <summary>
        /// 動くギミック1
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MOVE_GIMMICK_1 = 9;

        /// <summary>
        /// 動くギミック2
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MOVE_GIMMICK_2 = 10;

        /// <summary>
        /// 明かり09
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_LIGHT_09 = 11;

        /// <summary>
        /// 明かり19
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_LIGHT_19 = 12;

        /// <summary>
        /// あくび1
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_YAWN_1 = 13;

        /// <summary>
        /// あくび2
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_YAWN_2 = 14;

        /// <summary>
        /// バカラント1
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_BAKARANT_1 = 15;

        /// <summary>
        /// 攻撃7ダメージ
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_DAMAGE_ATTACK_7 = 16;

        /// <summary>
        /// バカラントダメージ2
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_DAMAGE_BAKARANT_2 = 17;

        /// <summary>
        /// バカラントダメージ3
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_DAMAGE_BAKARANT_3 = 18;

        /// <summary>
        /// あくび3
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_YAWN_3 = 19;

        /// <summary>
        /// 植物ダメージ3
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_DAMAGE_PLANT_3 = 20;

        /// <summary>
        /// スピード線1
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_SPEED_LINE_1 = 21;

        /// <summary>
        /// バカラント2
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_BAKARANT_2 = 22;

        /// <summary>
        /// 明かり18
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_LIGHT_18 = 23;

        /// <summary>
        /// バカラント3
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_BAKARANT_3 = 24;

        /// <summary>
        /// レレレの汗
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_SWEAT_RERERE = 25;

        /// <summary>
        /// ｶﾞｽ
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_GAS = 26;

        /// <summary>
        /// 攻撃7ダメージ(Event用)
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_DAMAGE_ATTACK_7_EV = 27;

        /// <summary>
        /// 噴水1
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_FOUNTAIN_1 = 28;

        /// <summary>
        /// 噴水2
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_FOUNTAIN_2 = 29;

        /// <summary>
        /// 隠し領域演出
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_HIDDEN_1 = 30;

        /// <summary>
        /// 隠し領域演出
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_HIDDEN_2 = 31;

        /// <summary>
        /// 滝 演出
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_MAP_WATERFALL_1 = 32;

        /// <summary>
        /// 血が滴る時ダメージ エフェクト
        /// </summary>
        public const int DEFINE_MAP_CHIP_EFFECT_DAMAGE_BLOOD_2 = 33;

        /// <summary>
        /// Mini-game results share one space: success 0, failure 1 and cancel 2. A script that only
        /// checks for 0 treats a cancel the same as a failure.
        /// </summary>
        public const int DEFINE_MG_RESULT_SUCCESS = 0;

        /// <summary>
        /// Failure is 1. It is kept apart from cancel at 2, so a script can tell a wrong answer
        /// from a player who backed out.
        /// </summary>
        public const int DEFINE_MG_RESULT_FAILURE = 1;

        /// <summary>
        /// Cancel is 2, the last mini-game result value.
        /// </summary>
        public const int DEFINE_MG_RESULT_CANCEL = 2;

        /// <summary>
        /// The parts order is pork, lamb, chicken, beef. This differs from the meat-fragment items
        /// (chicken 38, pork 39, lamb 40, beef 41), so a parts type cannot be found by subtracting
        /// 38 from an item value. For example, pork is item 39 but part 0.
        /// </summary>
        public const int DEFINE_MG_PARTS_TYPE_PORK = 0;

        /// <summary>
        /// Lamb is part 1 but item 40, another case where the parts order does not follow the item
        /// order.
        /// </summary>
        public const int DEFINE_MG_PARTS_TYPE_LAMB = 1;

        /// <summary>
        /// Chicken is part 2 but item 38, the lowest of the four meat-fragment items.
        /// </summary>
        public const int DEFINE_MG_PARTS_TYPE_CHICKEN = 2;

        /// <summary>
        /// Beef is part 3 and item 41. It is the only one of the four that is last in both orders.
        /// </summary>
        public const int DEFINE_MG_PARTS_TYPE_BEEF = 3;

        /// <summary>
        /// Script IDs sit in the 100000 range, far below COMMAND_START_ID (100000000), so they can
        /// never be mistaken for command, label or variable IDs.
        /// </summary>
        public const int DEFINE_SCRIPT_ITEM_CONFIRM_AND_GET = 100100;

        /// <summary>
        /// The plain item-get script is 10 above the confirm-and-get script. The confirm-only
        /// script follows at 100120.
        /// </summary>
        public const int DEFINE_SCRIPT_ITEM_GET = 100110;

        /// <summary>
        /// Confirm-only closes the item script group, which is spaced in steps of 10 starting at
        /// 100100.
        /// </summary>
        public const int DEFINE_SCRIPT_ITEM_CONFIRM = 100120;

        /// <summary>
        /// The dialog scripts start a separate block at 100400, apart from the item scripts at
        /// 100100 to 100120.
        /// </summary>
        public const int DEFINE_SCRIPT_YES_NO_DIALOG_OPEN_AND_WAIT = 100400;

        /// <summary>
        /// The extended yes/no script is 1 above the plain one, so it shares that slot instead of
        /// taking the next step of 10.
        /// </summary>
        public const int DEFINE_SCRIPT_YES_NO_DIALOG_OPEN_AND_WAIT_EX = 100401;

        /// <summary>
        /// The OK dialog script is 10 above the yes/no pair, keeping the step of 10 in this block.
        /// </summary>
        public const int DEFINE_SCRIPT_OK_DIALOG_OPEN_AND_WAIT = 100410;

        /// <summary>
        /// システムパラメータ：ライフ回復時間
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_LIFE_RECOVERY_TIME = 1000;

        /// <summary>
        /// システムパラメータ：ライフ回復量
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_LIFE_RECOVERY_QUANTITY = 1010;

        /// <summary>
        /// システムパラメータ：ダメージを受けない時間
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_NO_DAMAGE_TIME = 1020;

        /// <summary>
        /// システムパラメータ：コンティニュー時ダメージを受けない時間
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_NO_DAMAGE_TIME_AT_CONTINUE = 1030;

        /// <summary>
        /// システムパラメータ：ライフゲージが表示されるまでの時間
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_LIFE_GAUGE_SHOW_TIME = 1040;

        /// <summary>
        /// システムパラメータ：毒のタイムリミット
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_LIMIT_OF_POISON = 9000;

        /// <summary>
        /// システムパラメータ：植物のタイムリミット
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_LIMIT_OF_PLANT = 9010;

        /// <summary>
        /// システムパラメータ：研究所爆発のタイムリミット
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_LIMIT_OF_HOUSE_BLAST = 9020;

        /// <summary>
        /// システムパラメータ：うぐいす死亡のタイムリミット
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_LIMIT_OF_UGUISU_DEAD = 9030;

        /// <summary>
        /// システムパラメータ：ロケットランチャーの時間
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_ROCKET_LAUNCHER = 9040;

        /// <summary>
        /// システムパラメータ：爆破タイマーのスキップ時間
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_DETONATION_TIMER_SKIP = 9050;

        /// <summary>
        /// The skip-time parameters step by 10 from 9060. SKIP_n equals 9060 + 10 × n, so SKIP_05
        /// is 9110 and SKIP_10 is 9160. They come right after the detonation-timer skip at 9050.
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_SKIP_00 = 9060;

        /// <summary>
        /// Skip 01 is 9070, 10 above skip 00.
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_SKIP_01 = 9070;

        /// <summary>
        /// Skip 02 is 9080 (9060 + 10 × 2).
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_SKIP_02 = 9080;

        /// <summary>
        /// Skip 03 is 9090 (9060 + 10 × 3).
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_SKIP_03 = 9090;

        /// <summary>
        /// Skip 04 is 9100 (9060 + 10 × 4).
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_SKIP_04 = 9100;

        /// <summary>
        /// Skip 05 is 9110 (9060 + 10 × 5).
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_SKIP_05 = 9110;

        /// <summary>
        /// Skip 06 is 9120 (9060 + 10 × 6).
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_SKIP_06 = 9120;

        /// <summary>
        /// Skip 07 is 9130 (9060 + 10 × 7).
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_SKIP_07 = 9130;

        /// <summary>
        /// Skip 08 is 9140 (9060 + 10 × 8).
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_SKIP_08 = 9140;

        /// <summary>
        /// Skip 09 is 9150 (9060 + 10 × 9).
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_SKIP_09 = 9150;

        /// <summary>
        /// Skip 10 is 9160, the last of the eleven skip-time values. A new one would follow at
        /// 9170.
        /// </summary>
        public const int DEFINE_SYSTEM_PARAM_TIME_OF_SKIP_10 = 9160;

        /// <summary>
        /// 方向キータイプ(追従)
        /// </summary>
        public const int DEFINE_DIRECTION_KEY_TYPE_FOLLOW = 0;

        /// <summary>
        /// 方向キータイプ(固定)
        /// </summary>
        public const int DEFINE_DIRECTION_KEY_TYPE_FIXED = 1;

        /// <summary>
        /// 方向キータイプ(左固定)
        /// </summary>
        public const int DEFINE_DIRECTION_KEY_TYPE_FIXED_L = 2;

        /// <summary>
        /// 方向キータイプ(右固定)
        /// </summary>
        public const int DEFINE_DIRECTION_KEY_TYPE_FIXED_R = 3;

        /// <summary>
        /// This field is private, so only the parts of the partial RpgScript class can read or
        /// replace it.
        /// </summary>
        private byte[] f_buffer;

        /// <summary>
        /// This field is private to RpgScript and paired with f_buffer. Any part that changes one
        /// should keep the other consistent with it.
        /// </summary>
        private int f_bufferCursor;
    }
}
