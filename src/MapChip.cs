/*
 * Holds the per-cell behaviour data of a map chip as public fields, with enums for animation,
 * allowed movement and floor type. Each enum ends in Num, whose value equals the count of members
 * before it.
 */
namespace Evlelia {

public class MapChip {
  //----------------------------
  // 挙動パターン(SystemData.MapChipAction.xlsを元に記述中)
  //

  // アニメーションフラグ
  public enum AnimationType : int {
    None,
    Loop2,
    Loop3,
    Num
  }

  // 移動可能方向
  public enum MovableDirection : int {
    All,
    Unmovable,
    TopOnly,
    BottomOnly,
    LeftOnly,
    RightOnly,
    Dummy1,
    Dummy2,
    Dummy3,
    Dummy4,
    Dummy5,
    FloatingFloor_12,
    StairsFromTop_12,
    StairsFromBottom_12,
    StairsFromLeft_12,
    StairsFromRight_12,
    StairsFromTopAndBottom_12,
    StairsFromLeftAndRight_12,
    Dummy8,
    Dummy9,
    UnmovableCharacterAndEnemy,
    UnmovableEnemyOnly,
    Num
  }

  // 床タイプ
  public enum FloorType : int {
    Normal,
    Num
  }

  //----------------------------

  // データ変更フラグ
  public bool               updated;

  // アニメーションフラグ
  public AnimationType      animationType;

  // 移動可能方向
  public MovableDirection   movableDirection;

  // イメージ番号
  public int                imageNo;

  // サウンド番号
  public int                soundNo;
  
  // 表示
  public bool               shown;
  
  // 閉鎖
  public bool               closed;
  
  // 床タイプ
  public FloorType          floorType;
  
  // エフェクト種類
  public int                effectType;
  
  // 明るさ
  public int                lightNo;
  
  // マップチップ挙動データ
  public MapChip() {
    // A new chip starts flagged as updated, unmovable, shown and open, with -1 in imageNo and
    // soundNo and zero in effectType and lightNo.
    updated         = true;
    animationType   = AnimationType.None;
    movableDirection = MovableDirection.Unmovable;
    imageNo         = -1;
    soundNo         = -1;
    shown           = true;
    closed          = false;
    floorType       = FloorType.Normal;
    effectType      = 0;
    lightNo         = 0;
  }
}

}
