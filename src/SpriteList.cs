/*
 * Holds an Inspector-editable array of sprites and finds one by name with a linear scan.
 */
using UnityEngine;

namespace Evlelia {
////////////////////////////////////////////////////////////////////////////////
/// スプライトリスト
////////////////////////////////////////////////////////////////////////////////
public class SpriteList : MonoBehaviour {

////////////////////////////////////////////////////////////////////////////////
// 定数

private static readonly int INIT_SPRITE_NUM = 10;   /// 初期スプライト数


////////////////////////////////////////////////////////////////////////////////
// メンバ変数

[SerializeField]
public UnityEngine.Sprite[] sprites = new UnityEngine.Sprite[INIT_SPRITE_NUM];  /// スプライト


////////////////////////////////////////////////////////////////////////////////
// メンバ関数

/// 名前を指定してスプライトを取得
public UnityEngine.Sprite GetSprite(string spriteName) {
    for (int i = 0; i < sprites.Length; i ++) {
        // Empty slots are skipped. With duplicate names the lowest index wins, and no match
        // returns null.
        if (sprites[i] != null
         && sprites[i].name == spriteName) {
            return sprites[i];
        }
    }

    return null;
}

}
}
