/*
 * Places a map gimmick whose footprint and body sprite come from the gimmick record for its serial
 * number. SetType looks up that record, multiplies its w, h and d by the map chip size, requests
 * the body prefab and sends the object back to the prefab-load phase. UpdateImage then plays the
 * animation picked by the current action and keeps the shadow hidden.
 */
using UnityEngine;

namespace Evlelia {

public class Gimmick : MapObject {
  const string PREFAB_DIRECTORY_NAME = "SpritePrefabs/Gimmicks/";
  const string SHADOW_PREFAB_NAME    = "character_shadow";

  public const int TYPE_NONE = 0;

  //----------------------------
  // プレハブに合わせたアニメーション名(動かさない物はwaitに)
  static readonly string[] BodyAnimationNames = {
    "wait", "wait", "wait", "wait", "wait", "wait", "wait", "wait", "wait", "wait", 
    "wait", "wait", "special1", "special2", "wait", "wait", "wait"
  };

  int f_type;

  //============================
  // タスク処理
  //============================

  // 初期化
  public override void OnAwake() {
    base.OnAwake();

    SetName("Gimmick");
  }

  // ギミック種類を設定
  public void SetType(int type) {
    // f_type starts at 0 (TYPE_NONE), so SetType(0) on a fresh gimmick changes nothing.
    if(f_type == type) { return; }

    SetName("Gimmick - " + type);

    f_type = type;

    GimmickInfo gimmick_info = Data.GetGimmickInfoBySerialNo(f_type);

    // With no record, the name and type still change, but the size, prefab and phase stay as they
    // were.
    if(gimmick_info != null) {
      f_size.w = gimmick_info.w * Define.MAP_CHIP_SIZE_W;
      f_size.h = gimmick_info.h * Define.MAP_CHIP_SIZE_H;
      f_size.d = gimmick_info.d * Define.MAP_CHIP_SIZE_D;
      
      // 本体のプレハブを作る
      SetPartsPrefab(MapObject.Parts.Body, PREFAB_DIRECTORY_NAME + gimmick_info.prefabName);

      SetPhase(PHASE_PREFAB_LOAD, false);
    }
  }

  // ギミック種類を取得
  public int GetType() {
    return f_type;
  }

  //============================
  // マップオブジェクト処理
  //============================

  // 移動開始
  protected override void OnPositionMoveStart() {
  }

  //============================
  // 更新処理
  //============================

  // 画像更新
  protected override void UpdateImage(MapObject.Parts parts) {
    switch(parts) {
      case MapObject.Parts.Body   :
        // (int)f_action indexes the 17-entry table, so the action must stay below 17.
        f_sprites[(int)MapObject.Parts.Body].PlayAnimation(BodyAnimationNames[(int)f_action]);
        f_sprites[(int)MapObject.Parts.Body].SetScale(24, 24, 1);

        break;

      case MapObject.Parts.Shadow :
        // 影は表示しない
        f_sprites[(int)MapObject.Parts.Shadow].Hide();
  
        break;
    }
  }
}

}
