/*
 * Data holders for shop items, sounds, story and tutorial events, system parameters, texts and
 * weapons. Each scalar property keeps its value in a CryptInt, CryptString or CryptBool field
 * created with 0, an empty string or false, and its getter and setter only forward to that
 * wrapper's value member, so these classes add no checks or conversions of their own. List
 * properties have getters only and are held as bare List<int> instances that callers fill in
 * place. No class here refers to another; StoryEventInfo and TutorialEventInfo only add fields to
 * EventInfo.
 */
using System.Collections.Generic;

namespace Evlelia {
    /// <summary>
    /// ショップアイテム情報
    /// </summary>
    public class ShopItemInfo {

        /// <summary>
        /// A fresh ShopItemInfo reports 0 here; the wrapper object is created with the field and
        /// never replaced, only its value changes.
        /// </summary>
        private CryptInt f_no = new CryptInt(0);
        public int no {
            get { return f_no.value; }
            set { f_no.value = value; }
        }

        private CryptString f_name = new CryptString(string.Empty);
        public string name {
            get { return f_name.value; }
            set { f_name.value = value; }
        }

        /// <summary>
        /// description and featureDescription are separate strings; setting one leaves the other as
        /// it was.
        /// </summary>
        private CryptString f_description = new CryptString(string.Empty);
        public string description {
            get { return f_description.value; }
            set { f_description.value = value; }
        }

        private CryptString f_featureDescription = new CryptString(string.Empty);
        public string featureDescription {
            get { return f_featureDescription.value; }
            set { f_featureDescription.value = value; }
        }

        /// <summary>
        /// Stored exactly as set; nothing in this class keeps the count non-negative or ties it to
        /// itemNum.
        /// </summary>
        private CryptInt f_salesNum = new CryptInt(0);
        public int salesNum {
            get { return f_salesNum.value; }
            set { f_salesNum.value = value; }
        }

        private CryptString f_spriteName = new CryptString(string.Empty);
        /// <summary>
        /// スプライト名
        /// </summary>
        public string spriteName {
            get { return f_spriteName.value; }
            set { f_spriteName.value = value; }
        }

        private CryptString f_productID = new CryptString(string.Empty);
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productID {
            get { return f_productID.value; }
            set { f_productID.value = value; }
        }

        /// <summary>
        /// itemID and itemNum are independent wrapped ints; this class does not relate either of
        /// them to setItemList.
        /// </summary>
        private CryptInt f_itemID = new CryptInt(0);
        public int itemID {
            get { return f_itemID.value; }
            set { f_itemID.value = value; }
        }

        private CryptInt f_itemNum = new CryptInt(0);
        public int itemNum {
            get { return f_itemNum.value; }
            set { f_itemNum.value = value; }
        }

        /// <summary>
        /// Getter only: one List&lt;int&gt; lives as long as the object, so callers add or remove
        /// item numbers on this instance directly; it is not wrapped, so its entries are plain
        /// ints.
        /// </summary>
        private List<int> f_salesTermsItemList = new List<int>();
        public List<int> salesTermsItemList {
            get { return f_salesTermsItemList; }
        }

        private List<int> f_setItemList = new List<int>();
        /// <summary>
        /// セットで販売するアイテムの品番リスト
        /// </summary>
        public List<int> setItemList {
            // Returns the same instance on every call, so two readers see each other's changes.
            get { return f_setItemList; }
        }

        private CryptBool f_warningDisplayed = new CryptBool(false);
        /// <summary>
        /// 警告表示されたか
        /// </summary>
        public bool warningDisplayed {
            // Starts false and is never set inside this class, so only an outside setter call
            // changes it.
            get { return f_warningDisplayed.value; }
            set { f_warningDisplayed.value = value; }
        }

        private CryptInt f_shelfNo = new CryptInt(0);
        /// <summary>
        /// 陳列棚の番号
        /// </summary>
        public int shelfNo {
            get { return f_shelfNo.value; }
            set { f_shelfNo.value = value; }
        }

        /// <summary>
        /// Starts at 0 like every other int in ShopItemInfo; this class does not decide whether 0
        /// is a usable flag number.
        /// </summary>
        private CryptInt f_buyableFlagNo = new CryptInt(0);
        /// <summary>
        /// 商品が購入可能になるフラグ番号
        /// </summary>
        public int buyableFlagNo {
            get { return f_buyableFlagNo.value; }
            set { f_buyableFlagNo.value = value; }
        }

        private CryptInt f_price = new CryptInt(0);
        /// <summary>
        /// 価格（ローカルストレージの設定参照）
        /// </summary>
        public int price {
            // price and formattedPrice are held apart: changing one does not update the other, so
            // a new price leaves the old formatted text in place until formattedPrice is set as
            // well.
            get { return f_price.value; }
            set { f_price.value = value; }
        }

    	private CryptString f_formattedPrice = new CryptString( string.Empty );
    	/// <summary>
    	/// 通貨記号付きの価格
    	/// </summary>
    	public string formattedPrice {
    		get { return f_formattedPrice.value; }
    		set { f_formattedPrice.value = value; }
    	}

    }// class ShopItemInfo

    /// <summary>
    /// サウンド情報
    /// </summary>
    public class SoundInfo {

        /// <summary>
        /// serialNo and ID are two unrelated wrapped ints in this class; both start at 0, so a new
        /// SoundInfo cannot be told apart by either until they are set.
        /// </summary>
        private CryptInt f_serialNo = new CryptInt(0);
        public int serialNo {
            get { return f_serialNo.value; }
            set { f_serialNo.value = value; }
        }

        private CryptInt f_ID = new CryptInt(0);
        public int ID {
            get { return f_ID.value; }
            set { f_ID.value = value; }
        }

        private CryptString f_name = new CryptString(string.Empty);
        public string name {
            get { return f_name.value; }
            set { f_name.value = value; }
        }

        private CryptString f_fileName = new CryptString(string.Empty);
        public string fileName {
            // The file name is returned as set, with no directory or extension added here.
            get { return f_fileName.value; }
            set { f_fileName.value = value; }
        }

    }// class SoundInfo

    /// <summary>
    /// ストーリーイベント情報
    /// </summary>
    public class StoryEventInfo : EventInfo {

        /// <summary>
        /// Adds its own wrapped fields on top of EventInfo; nothing here reads or changes the
        /// inherited members.
        /// </summary>
        private CryptInt f_mapID = new CryptInt(0);
        /// <summary>
        /// マップID
        /// </summary>
        public int mapID {
            get { return f_mapID.value; }
            set { f_mapID.value = value; }
        }

        private CryptBool f_autoPlay = new CryptBool(false);
        /// <summary>
        /// マップに入ったら自動再生するか
        /// </summary>
        public bool autoPlay {
            // Starts false, so a story event is not flagged for automatic play unless a caller
            // sets it.
            get { return f_autoPlay.value; }
            set { f_autoPlay.value = value; }
        }

        /// <summary>
        /// collectionNo and collectionName are set separately; nothing here checks that they
        /// describe the same entry.
        /// </summary>
        private CryptInt f_collectionNo = new CryptInt(0);
        public int collectionNo {
            get { return f_collectionNo.value; }
            set { f_collectionNo.value = value; }
        }

        private CryptString f_collectionName = new CryptString(string.Empty);
        public string collectionName {
            get { return f_collectionName.value; }
            set { f_collectionName.value = value; }
        }

        private CryptString f_remarks = new CryptString(string.Empty);
        /// <summary>
        /// 備考
        /// </summary>
        public string remarks {
            get { return f_remarks.value; }
            set { f_remarks.value = value; }
        }

        private List<int> f_debugFlagList = new List<int>();
        /// <summary>
        /// 再生時に強制的に設定するフラグ番号リスト
        /// </summary>
        public List<int> debugFlagList {
            // Like the shop lists, debugFlagList and debugMemberList are getter-only, start empty
            // and are filled in place by callers.
            get { return f_debugFlagList; }
        }

        private List<int> f_debugMemberList = new List<int>();
        /// <summary>
        /// カードセットから外されるメンバー番号リスト
        /// </summary>
        public List<int> debugMemberList {
            get { return f_debugMemberList; }
        }

        private CryptBool f_debugPlayable = new CryptBool(false);
        /// <summary>
        /// デバッグ再生できるか
        /// </summary>
        public bool debugPlayable {
            // Starts false like every flag in this file, so a new event is not debug-playable
            // until set.
            get { return f_debugPlayable.value; }
            set { f_debugPlayable.value = value; }
        }

        private CryptInt f_colorNo = new CryptInt(0);
        /// <summary>
        /// 再生中にエディタ上で表示する色の番号
        /// </summary>
        public int colorNo {
            get { return f_colorNo.value; }
            set { f_colorNo.value = value; }
        }

    }// class StoryEventInfo

    /// <summary>
    /// システムパラメータ情報
    /// </summary>
    public class SystemParamInfo {

        /// <summary>
        /// A plain number and value pair; both start at 0 and this class gives neither a meaning.
        /// </summary>
        private CryptInt f_no = new CryptInt(0);
        public int no {
            get { return f_no.value; }
            set { f_no.value = value; }
        }

        private CryptInt f_value = new CryptInt(0);
        public int value {
            // The property named value forwards to the wrapper's own value member, so
            // f_value.value is the stored int.
            get { return f_value.value; }
            set { f_value.value = value; }
        }

    }// class SystemParamInfo

    /// <summary>
    /// テキスト情報
    /// </summary>
    public class TextInfo {

        private CryptInt f_no = new CryptInt(0);
        /// <summary>
        /// 番号
        /// </summary>
        public int no {
            // no and text start as 0 and an empty string; this class holds no lookup by number.
            get { return f_no.value; }
            set { f_no.value = value; }
        }

        private CryptString f_text = new CryptString(string.Empty);
        /// <summary>
        /// テキスト
        /// </summary>
        public string text {
            get { return f_text.value; }
            set { f_text.value = value; }
        }

    }// class TextInfo

    /// <summary>
    /// チュートリアルイベント情報
    /// </summary>
    public class TutorialEventInfo : EventInfo {

        /// <summary>
        /// Adds a flag number and an auto-play switch to EventInfo; both are plain wrapped values
        /// with no logic around them.
        /// </summary>
        private CryptInt f_flagNo = new CryptInt(0);
        /// <summary>
        /// フラグ番号
        /// </summary>
        public int flagNo {
            get { return f_flagNo.value; }
            set { f_flagNo.value = value; }
        }

        private CryptBool f_autoPlayable = new CryptBool(false);
        /// <summary>
        /// 自動再生可能か
        /// </summary>
        public bool autoPlayable {
            get { return f_autoPlayable.value; }
            set { f_autoPlayable.value = value; }
        }

    }// class TutorialEventInfo

    /// <summary>
    /// 武器情報
    /// </summary>
    public class WeaponInfo {

        /// <summary>
        /// Weapon stats are separate wrapped ints; no stat is derived from another in this class.
        /// </summary>
        private CryptInt f_serialNo = new CryptInt(0);
        /// <summary>
        /// シリアル番号
        /// </summary>
        public int serialNo {
            get { return f_serialNo.value; }
            set { f_serialNo.value = value; }
        }

        private CryptInt f_itemID = new CryptInt(0);
        /// <summary>
        /// 品番
        /// </summary>
        public int itemID {
            get { return f_itemID.value; }
            set { f_itemID.value = value; }
        }
        
        private CryptString f_prefabName = new CryptString(string.Empty);
        /// <summary>
        /// プレハブ名
        /// </summary>
        public string prefabName {
            get { return f_prefabName.value; }
            set { f_prefabName.value = value; }
        }

        private CryptInt f_power = new CryptInt(0);
        /// <summary>
        /// 攻撃力
        /// </summary>
        public int power {
            get { return f_power.value; }
            set { f_power.value = value; }
        }

        private CryptInt f_speed = new CryptInt(0);
        /// <summary>
        /// 速度
        /// </summary>
        public int speed {
            get { return f_speed.value; }
            set { f_speed.value = value; }
        }

        /// <summary>
        /// Stored as a plain int with no unit or range applied here; this class never reduces power
        /// by this rate itself.
        /// </summary>
        private CryptInt f_powerDecreaseRate = new CryptInt(0);
        /// <summary>
        /// 攻撃力減少率
        /// </summary>
        public int powerDecreaseRate {
            get { return f_powerDecreaseRate.value; }
            set { f_powerDecreaseRate.value = value; }
        }

        private CryptInt f_shotLagTime = new CryptInt(0);
        /// <summary>
        /// 発射時の硬直時間
        /// </summary>
        public int shotLagTime {
            // shotLagTime, reloadTime and durationTime carry no unit in this class; each is stored
            // exactly as set.
            get { return f_shotLagTime.value; }
            set { f_shotLagTime.value = value; }
        }

        private CryptInt f_reloadTime = new CryptInt(0);
        /// <summary>
        /// リロード時間
        /// </summary>
        public int reloadTime {
            get { return f_reloadTime.value; }
            set { f_reloadTime.value = value; }
        }

        private CryptInt f_durationTime = new CryptInt(0);
        /// <summary>
        /// 攻撃力減少開始までの時間
        /// </summary>
        public int durationTime {
            get { return f_durationTime.value; }
            set { f_durationTime.value = value; }
        }

        private CryptInt f_proficiencyMin = new CryptInt(0);
        /// <summary>
        /// 熟練度最小値
        /// </summary>
        public int proficiencyMin {
            // proficiencyMin and proficiencyMax are set separately and never compared, so nothing
            // here keeps Min at or below Max.
            get { return f_proficiencyMin.value; }
            set { f_proficiencyMin.value = value; }
        }

        private CryptInt f_proficiencyMax = new CryptInt(0);
        /// <summary>
        /// 熟練度最大値
        /// </summary>
        public int proficiencyMax {
            get { return f_proficiencyMax.value; }
            set { f_proficiencyMax.value = value; }
        }

        private CryptInt f_proficiencyPoint = new CryptInt(0);
        /// <summary>
        /// 使用時に得られる熟練度ポイント
        /// </summary>
        public int proficiencyPoint {
            // Stored as given; this class neither adds these points to any total nor clamps them
            // to the Min to Max range.
            get { return f_proficiencyPoint.value; }
            set { f_proficiencyPoint.value = value; }
        }

    }// class WeaponInfo

}// namespace Evlelia
