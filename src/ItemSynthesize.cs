/*
 * Shows the result of combining two inventory items and works out what the player ends up holding.
 * SetItemType looks up both items, fills the two-slot result array from the synthesis table or,
 * failing that, by stacking two of the same item, and then sets the message and OK label. It
 * should run before the dialog opens, because _Open picks its sound from the first result slot. A
 * slot with item type 0 means nothing is produced there, and the caller reads the outcome through
 * GetResult once the menu phase has recorded OK or Cancel.
 */
using UnityEngine;

namespace Evlelia {
    public class ItemSynthesize : Dialog {
        /// <summary>
        /// アイテム生成個数
        /// </summary>
        public const int RESULT_NUM = 2;

        /// <summary>
        /// アイテム生成結果
        /// </summary>
        public class Result {
            public int itemType;    // アイテムタイプ
            public int count;       // 個数

            public Result(int itemType, int count) {
                this.itemType = itemType;
                this.count = count;
            }
        }

        /// <summary>
        /// Slots are created once in OnAwake and then overwritten in place; SetItemType does not
        /// clear them first, so a slot it does not touch keeps its earlier values.
        /// </summary>
        private Result[] f_results = new Result[RESULT_NUM];

        public ItemSynthesize() {
        }

        public override void OnAwake() {
            base.OnAwake();

            this.SetName("ItemSynthesize");

            for (int i = 0; i < RESULT_NUM; i++) {
                // Type 0 marks an empty slot; every check on the outcome compares itemType against
                // 0.
                f_results[i] = new Result(0, 0);
            }

            CreateSprite();
        }

        protected override void CreateSprite() {
            base.CreateSprite();

            f_sprite.SetData("MenuPrefabs/Dialogs/itemcombine_dialog");
        }

        protected override void _Open() {
            // Only on the first tick of the open phase, so the sound plays once; a filled first
            // slot counts as success and an empty one as failure.
            if (GetPhaseTime() == 0) {
                if (f_results[0].itemType != 0) {
                    sound.effect.Play(Define.SE_EXCLAMATION);
                } else {
                    sound.effect.Play(Define.SE_ERROR);
                }
            }

            base._Open();
        }

        protected override void _MenuSelect() {
            base._MenuSelect();

            // Both buttons are tested in turn, so if both report Decided in the same tick the
            // Cancel assignment wins.
            if (f_sprite.GetButtonStatus("button_ok") == MenuSprite.ButtonStatus.Decided) {
                sound.effect.Play(Define.SE_DECISION);
                f_selectedMenu = Menu.OK;
                SetPhase(PHASE_MENU_DECIDE, false);
            }
            if (f_sprite.GetButtonStatus("button_close") == MenuSprite.ButtonStatus.Decided) {
                sound.effect.Play(Define.SE_CANCEL);
                f_selectedMenu = Menu.Cancel;
                SetPhase(PHASE_MENU_DECIDE, false);
            }
        }

        /// <summary>
        ///配合するアイテムをセットする
        /// </summary>
        /// <param name="itemTypeA">配合アイテム</param>
        /// <param name="itemTypeB">配合アイテム</param>
        public void SetItemType(int itemTypeA, int countA, int itemTypeB, int countB) {
            // Both lookups are by serial number; if either is missing, nothing below runs and the
            // slots and message stay as they were.
            ItemInfo infoA = Data.GetItemInfoBySerialNo(itemTypeA);
            ItemInfo infoB = Data.GetItemInfoBySerialNo(itemTypeB);

            if (infoA != null && infoB != null) {
                f_sprite.SetSprite(Work.GetSpriteNameOfItem(itemTypeA), "item_a");
                f_sprite.SetSprite(Work.GetSpriteNameOfItem(itemTypeB), "item_b");

                // Each item's identified flag sits at a fixed offset from the item-000 flag, so
                // the flag index is that base plus the serial number.
                bool identifiedA = Work.playData.IsFlagSet(Define.FLAG_ITEM_000_CHECKED + itemTypeA);
                bool identifiedB = Work.playData.IsFlagSet(Define.FLAG_ITEM_000_CHECKED + itemTypeB);

                // Names are taken here, before any weapon swap below, so the message keeps the
                // argument order.
                string itemNameA = identifiedA ? infoA.name2 : infoA.name;
                string itemNameB = identifiedB ? infoB.name2 : infoB.name;

                // 合成結果を得る
                ItemSynthesisInfo synthesisInfo = Data.GetItemSynthesisInfo(infoA.ID, infoB.ID);
                if (synthesisInfo != null) {
                    // Each synthesized ID fills the slot with the same index, using the result
                    // item's own serial number and its configured quantity.
                    for (int i = 0; i < RESULT_NUM; i++) {
                        ItemInfo synthesizedItemInfo = Data.GetItemInfo(synthesisInfo.synthesizedItemIDs[i]);
                        if (synthesizedItemInfo != null) {
                            f_results[i].itemType = synthesizedItemInfo.serialNo;
                            f_results[i].count = synthesizedItemInfo.num;

                            // 武器同士のの場合は武器分解生成
                            if (synthesizedItemInfo.category == Item.Category.Weapon) {
                                // Bのカテゴリが武器ならAと入れ替える 武器が配合後に来るようにするため
                                if (infoB.category == Item.Category.Weapon) {
                                    // 武器２つの場合は常に銃器が左側にくる
                                    int temp = itemTypeA;
                                    // When B is a weapon it becomes A; serials, infos and counts
                                    // are swapped together so the stacking below stays consistent.
                                    itemTypeA = itemTypeB;
                                    itemTypeB = temp;

                                    ItemInfo temp2 = infoA;
                                    infoA = infoB;
                                    infoB = temp2;

                                    int temp3 = countA;
                                    countA = countB;
                                    countB = temp3;
                                }

                                // A weapon result overrides the table slots: the pair is stacked
                                // into A up to A's maxNum and any surplus stays as B. Example:
                                // maxNum 10, countA 7, countB 5 gives 12 > 10, so slot 0 holds 10
                                // of A and slot 1 holds 5 - (10 - 7) = 2 of B.
                                if (countA + countB > infoA.maxNum) {
                                    f_results[0].itemType = infoA.serialNo;
                                    f_results[0].count = infoA.maxNum;
                                    f_results[1].itemType = infoB.serialNo;
                                    f_results[1].count = countB - (infoA.maxNum - countA);
                                    if (f_results[1].count == 0) {
                                        f_results[1].itemType = 0;
                                    }
                                } else {
                                    f_results[0].itemType = infoA.serialNo;
                                    // Everything fits in A; slot 1 is not written here and keeps
                                    // whatever the loop or an earlier call left in it.
                                    f_results[0].count = countA + countB;
                                }
                                
                                // After the swap, a grenade gun in A records B's serial number as
                                // the grenade gun's item type in the play data.
                                if (itemTypeA == Define.ITEM_TYPE_WEAPON_GRENADE_GUN) {
                                    Work.playData.grenadeGunItemType = itemTypeB;
                                }
                                // The weapon case ends the loop, so any later synthesized IDs are
                                // not read.
                                break;
                            }
                        }
                    }
                }
                // 配合情報がない場合（同じアイテムを２つ合成した場合）
                else if (itemTypeA == itemTypeB && infoA.maxNum > 1) {
                    // Same stacking rule for two of one stackable item (maxNum above 1). Different
                    // items with no table entry, or a non-stackable item, leave the slots
                    // untouched, which on a fresh dialog leads to the failure branch below.
                    if (countA + countB > infoA.maxNum) {
                        f_results[0].itemType = itemTypeA;
                        f_results[0].count = infoA.maxNum;
                        f_results[1].itemType = itemTypeB;
                        f_results[1].count = countB - (infoA.maxNum - countA);
                    }
                    else {
                        f_results[0].itemType = itemTypeA;
                        f_results[0].count = countA + countB;
                    }
                }
                
                // Success shows text 1080 with both names filled in; the failure branch hides
                // Close so OK is the only button and uses text 1090.
                if (f_results[0].itemType != 0) {
                    string text = Data.GetText(1080);
                    text = text.Replace("<ITEM_NAME_A>", itemNameA);
                    text = text.Replace("<ITEM_NAME_B>", itemNameB);
                    
                    SetMessage(text);
                    SetMenuLabel(Menu.OK, Data.GetText(1081));
                } else {
                    f_sprite.Hide("button_close");

                    string text = Data.GetText(1090);
                    text = text.Replace("<ITEM_NAME_A>", itemNameA);
                    text = text.Replace("<ITEM_NAME_B>", itemNameB);

                    SetMessage(text);
                    SetMenuLabel(Menu.OK, Data.GetText(1091));
                }
            }
        }

        /// <summary>
        /// Returns the dialog's own array, not a copy, so later SetItemType calls change what a
        /// holder of this reference sees.
        /// </summary>
        public Result[] GetResult() {
            return f_results;
        }
    }
}
