/*
 * Plays a one-cell map effect animation chosen from the Type enum. SetType maps the type to a
 * prefab name by its integer value and loads it as the body. It also loads an enemy shadow prefab
 * that is hidden at once, and sets an optional lifetime. Each call of _WaitAndMove then counts
 * that lifetime down and exits the object when it reaches zero. UpdateImage only drives the body,
 * which plays its "play" animation.
 */
using UnityEngine;

namespace Evlelia {

public class MapChipEffect : MapObject {
  // エフェクト種類
  public enum Type : int {
    /// <summary>
    /// Each value is also the index into PrefabNames, so adding a member means inserting its prefab
    /// name at the same position.
    /// </summary>
    None,
    Grass,
    GlassBreak_1,
    GlassBreak_2,
    Water1,
    Water2,
    AttackMiss,
    DamageAttack_1,
    DamageAttack_2,
    DamageAttack_3,
    DamageAttack_4_1,
    DamageAttack_4_2,
    DamageAttack_4_3,
    DamageAttack_5,
    DamageAttack_6,
    DamageAttack_7,
    DamageAttack_7_EV,
    DamageBlood_1,
    DamageBlood_2,
    DamageChimera_1,
    DamageChimera_2,
    DamagePlant_1,
    DamagePlant_2,
    DamagePlant_3,
    DamageSpider_1,
    DamageSpider_2,
    DamageSpider_3,
    DamageYawn_1,
    DamageYawn_2,
    DamageYawn_3,
    DamageBee_1,
    DamageBee_2,
    WalkBakarant_1,
    WalkBakarant_2,
    WalkBakarant_3,
    WalkBakarant_4,
    Bee,
    DamageBakarant_2,
    DamageBakarant_3,
    RollingStone_1,
    RollingStone_2,
    RollingStone_3,
    MoveWall_1,
    Movegimmick_1,
    Movegimmick_2,
    Map_Yawn_1,
    Map_Yawn_2,
    Map_Yawn_3,
    Map_Bakarant_1,
    Map_Bakarant_2,
    Map_Bakarant_3,
    SweatRerere,
    MapGas,
    Map_Fountain_1,
    Map_Fountain_2,
    Map_Hidden_1,
    Map_Hidden_2,
    Map_Waterfall_1,
    Light_01,
    Light_02,
    Light_03,
    Light_04,
    Light_05,
    Light_06,
    Light_07,
    Light_08,
    Light_09,
    Light_10,
    Light_11,
    Light_12,
    Light_13,
    Light_14,
    Light_15,
    Light_16,
    Light_17,
    Light_18,
    Light_19,
    Light_20,
    Light_21,
    Light_22,
    Light_23,
    Light_24,
    Light_25,
    Light_26,
    Light_27,
    Light_28,
    Light_29,
    Light_30,
    SpeedLine_1,
    NoAmmo,
    TouchTarget,
    TouchCharacter,
    TouchFloor,
    TouchDoor,
    TouchObject,
    Num
  }

  // プレハブ名
  string[] PrefabNames = {
    "effect_grass_1",
    "effect_walk_grass",
    "effect_broken_glass_1",
    "effect_broken_glass_2",
    "effect_walk_water",
    "effect_walk_overwater",
    "effect_attack_miss",
    "effect_damage_attack_1",
    "effect_damage_attack_2",
    "effect_damage_attack_3",
    "effect_damage_attack_4_1",
    "effect_damage_attack_4_2",
    "effect_damage_attack_4_3",
    "effect_damage_attack_5",
    "effect_damage_attack_6",
    "effect_damage_attack_7",
    "effect_damage_attack_7_ev",
    "effect_damage_blood_1",
    "effect_damage_blood_2",
    "effect_damage_chimera_1",
    "effect_damage_chimera_2",
    "effect_damage_plant_1",
    "effect_damage_plant_2",
    "effect_damage_plant_3",
    "effect_damage_spider_1",
    "effect_damage_spider_2",
    "effect_damage_spider_3",
    "effect_damage_yawn_1",
    "effect_damage_yawn_2",
    "effect_damage_yawn_3",
    "effect_damage_bee_1",
    "effect_damage_bee_2",
    "effect_walk_bakarant_1",
    "effect_walk_bakarant_2",
    "effect_walk_bakarant_3",
    "effect_walk_bakarant_4",
    "effect_bee",
    "effect_damage_bakarant_2",
    "effect_damage_bakarant_3",
    "effect_map_rollingstone_1",
    "effect_map_rollingstone_2",
    "effect_map_rollingstone_3",
    "effect_map_movewall_1",
    "effect_map_movegimmick_1",
    "effect_map_movegimmick_2",
    "effect_map_yawn_1",
    "effect_map_yawn_2",
    "effect_map_yawn_3",
    "effect_map_bakarant_1",
    "effect_map_bakarant_2",
    "effect_map_bakarant_3",
    "effect_sweat_rerere",
    "effect_map_gas_1",
    "effect_map_fountain1",
    "effect_map_fountain2",
    "effect_map_hidden_1",
    "effect_map_hidden_2",
    "effect_map_waterfall_1",
    "effect_map_01",
    "effect_map_02",
    "effect_map_03",
    "effect_map_04",
    "effect_map_05",
    "effect_map_06",
    "effect_map_07",
    "effect_map_08",
    "effect_map_09",
    "effect_map_10",
    "effect_map_11",
    "effect_map_12",
    "effect_map_13",
    "effect_map_14",
    "effect_map_15",
    "effect_map_16",
    "effect_map_17",
    "effect_map_18",
    "effect_map_19",
    "effect_map_20",
    "effect_map_21",
    "effect_map_22",
    "effect_map_23",
    "effect_map_24",
    "effect_map_25",
    "effect_map_26",
    "effect_map_27",
    "effect_map_28",
    "effect_map_29",
    "effect_map_30",
    "effect_speedline_1",
    "effect_noammo",
    "effect_touch_target",
    "effect_touch_character",
    "effect_touch_base",
    "effect_touch_door",
    "effect_touch_object"
  };

  /// <summary>
  /// PrefabNames entries are appended to this directory. For example, Type.Grass (1) loads
  /// SpritePrefabs/Effects/effect_walk_grass, and even None (0) has an entry.
  /// </summary>
  const string PREFAB_DIRECTORY_NAME = "SpritePrefabs/Effects/";

  Type  f_type;
  bool  f_loopForced;
  /// <summary>
  /// Remaining lifetime, counted in _WaitAndMove calls; 0 means the effect never exits by itself.
  /// </summary>
  int   f_time;

  //============================
  // タスク処理
  //============================

  //初期化
  public override void OnAwake() {
    base.OnAwake();

    SetName("MapChipEffect");

    // The effect occupies exactly one map chip in each dimension.
    SetSize(Define.MAP_CHIP_SIZE_W, Define.MAP_CHIP_SIZE_H, Define.MAP_CHIP_SIZE_D);
  }

  //============================
  // エフェクト処理
  //============================

  // エフェクト種類を設定
  public void SetType(Type type, int time = 0) {
    // Nothing happens when the type is unchanged, including the time argument, so repeating the
    // same type can't restart the lifetime. A fresh effect already holds None, so
    // SetType(Type.None) does nothing.
    if(f_type != type) {
      f_type = type;
      f_time = time;

      // エフェクトのプレハブを作る
      SetPartsPrefab(MapObject.Parts.Body, PREFAB_DIRECTORY_NAME + PrefabNames[(int)f_type]);

      // 影プレハブを作る
      SetPartsPrefab(MapObject.Parts.Shadow, "SpritePrefabs/Enemies/enemy_shadow");
      // The shadow part is loaded but hidden right away, and UpdateImage never shows it again.
      Hide(MapObject.Parts.Shadow);

      DisableExists();

      SetPhase(PHASE_PREFAB_LOAD, false);
    }
  }

  // エフェクト種類を取得
  public Type GetType() {
    return f_type;
  }

  //============================
  // マップオブジェクト処理
  //============================

  // 移動処理
  protected override void _WaitAndMove() {
    // Replaces the base movement without calling it. For time 3, the three calls leave 2, 1 and 0,
    // and the third call exits; with 0 the countdown never starts.
    if(f_time > 0 &&
      --f_time == 0){ Exit(); }
  }

  //============================
  // 更新処理
  //============================

  // 画像更新
  protected override void UpdateImage(MapObject.Parts parts) {
    // Shadow and any other part fall through without action, which leaves the shadow hidden.
    switch(parts) {
      case MapObject.Parts.Body     :
        f_sprites[(int)MapObject.Parts.Body].PlayAnimation("play");

        break;
    }
  }
}

}
