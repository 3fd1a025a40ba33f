/*
 * Places a pickup item whose body sprite comes from the item record for its serial number, with a
 * character shadow prefab under it. SetType reloads both prefabs and sends the object back to the
 * prefab-load phase. The glitter switches store a flag and call SetType again with forced set, so
 * the body is rebuilt from the record that matches the new flag.
 */
using UnityEngine;

namespace Evlelia {

public class Item : MapObject {

  public enum Category : int {
    None,
    Weapon,
    Medicine,
    Key,
    Tool,
    Map,
    File,
    Bullet,
    Num
  }

  const string PREFAB_DIRECTORY_NAME = "SpritePrefabs/Items/";
  const string SHADOW_PREFAB_NAME    = "character_shadow";

  public const int TYPE_NONE         = 0,
                   TYPE_EMPTY_BOTTLE = 500560;

  int     f_type;
  bool    f_glitterEnabled;

  //============================
  // タスク処理
  //============================

  // 初期化
  public override void OnAwake() {
    base.OnAwake();

    SetName("Item");
  }

  // アイテム種類を設定
  public void SetType(int type, bool forced = true) {
    // forced defaults to true, so the same type reloads unless the caller passes false.
    if(f_type == type && !forced) { return; }

    SetName("Item - " + type);

    f_type = type;

    if(!f_glitterEnabled) {
      ItemInfo item_info = Data.GetItemInfoBySerialNo(f_type);

      if(item_info != null) {
        // 本体のプレハブを作る
        SetPartsPrefab(MapObject.Parts.Body, PREFAB_DIRECTORY_NAME + item_info.prefabName);

        // 影のプレハブを作る
        SetPartsPrefab(MapObject.Parts.Shadow, "SpritePrefabs/Characters/" + SHADOW_PREFAB_NAME);
        f_shadowAlpha = 0;
      }
    }
    else {
      // With glitter on, the record comes from this local serial number rather than f_type, while
      // f_type and the name still keep the requested type.
      int empty_bottle_serial_no = 0;

      ItemInfo item_info = Data.GetItemInfoBySerialNo(empty_bottle_serial_no);

      if(item_info != null) {
        // 本体のプレハブを作る
        SetPartsPrefab(MapObject.Parts.Body, PREFAB_DIRECTORY_NAME + item_info.prefabName);

        // 影のプレハブを作る
        SetPartsPrefab(MapObject.Parts.Shadow, "SpritePrefabs/Characters/" + SHADOW_PREFAB_NAME);
        f_shadowAlpha = 0;
      }
    }

    // This runs even when no record is found, unlike the prefab calls above.
    SetPhase(PHASE_PREFAB_LOAD, false);
  }

  // アイテム種類を取得
  public int GetType() {
    return f_type;
  }

  //============================
  // 更新処理
  //============================

  // 画像更新
  protected override void UpdateImage(MapObject.Parts parts) {
    switch(parts) {
      case MapObject.Parts.Body   :
        f_sprites[(int)MapObject.Parts.Body].PlayAnimation("wait");
        f_sprites[(int)MapObject.Parts.Body].SetScale(24, 24, 1);

        break;

      case MapObject.Parts.Shadow :
        // The shadow keeps the base class's image handling; only the body is overridden here.
        base.UpdateImage(parts);

        break;
    }
  }

  //============================
  // その他処理
  //============================

  // キラキラエフェクトのオン
  public void EnableGlitter() {
    f_glitterEnabled = true;

    SetType(f_type, true);
  }

  // キラキラエフェクトのオフ
  public void DisableGlitter() {
    f_glitterEnabled = false;

    SetType(f_type, true);
  }
}

}
