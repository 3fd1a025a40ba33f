/*
 * A falling acid drop. It starts outside existence and hit checks with its body raised 200 units.
 * It waits 9 updates, then falls faster each update. If the player is on its landing chip once it
 * is 24 units high or lower, it damages them and removes itself. Otherwise it lands, plays Damage
 * and removes itself 10 updates later.
 */
using UnityEngine;

namespace Evlelia
{
/// <summary>
/// ボス戦　その２の酸
/// </summary>
public class PlantB : Enemy
{
	private const float START_HEIGHT = 200.0f;

	private float f_height;
	private float f_gravity;
	private bool f_fallen;
	private Position f_landingPosition;
	private int f_count;

	public PlantB()
	{
	}

	public override void OnAwake()
	{	
		base.OnAwake();
		
		// 名前をセット
		SetName("PlantB");
		
		// タイプをセット
		SetType(Enemy.Type.PlantB);

		SetPositionOffset(0, START_HEIGHT, 0, MapObject.Parts.Body);
		f_height = START_HEIGHT;
		f_gravity = 2.0f;
		DisableExists();
		DisableHit();
		f_count = 0;
		
		f_knockBackEnabled = false;
	}

	public override void OnStart() 
	{
		// The landing chip is fixed at start, from wherever FallAcid placed the drop.
		f_landingPosition = GetPositionOfMapChip();
		SetAction(MapObject.Action.Attack_1);
	}

	private void Kill()
	{
		// Frees every enemy-table slot that holds this object and drops it from the stage list.
		for (int i = 0; i < Define.ENEMY_NUM; i++) {
			if (Work.enemies[i] == this) {
				Work.stage.RemoveMapObjectFromList(this);
				Work.enemies[i].Exit();
				Work.enemies[i] = null;
			}
		}
	}

	/// <summary>
	/// ダメージ開始
	/// </summary>
	protected override void OnDamageStart(MapObject attackerMapObject, MapObject.DamageMode damageMode, int damagePoint)
	{
		base.OnDamageStart(attackerMapObject, damageMode, damagePoint);
		// Any accepted damage destroys the drop at once; _Damage below skips the normal damage
		// phase.
		Kill();
	}

	/// <summary>
	/// ダメージ処理
	/// </summary>
	protected override void _Damage()
	{
		SetPhase(PHASE_WAIT_AND_MOVE);
	}

	// 挙動更新
	protected override void OnBehaviorUpdate()
	{
		base.OnBehaviorUpdate();
		
		if (f_fallen) {
			if (f_count == 0) {
				SetAction(MapObject.Action.Damage);
			} else if (f_count == 10) {
				Kill();
			}
			f_count++;
		} else {
			// Pre-increment returns on counts 1 to 9, so the fall begins on the 10th update.
			if (++f_count < 10) {
				return;
			}
			f_height -= f_gravity;
			// Speed grows by 0.5 each update: 200 becomes 198, then 195.5, then 192.5.
			f_gravity += 0.5f;
			SetPositionOffset(0, f_height, 0, MapObject.Parts.Body);
			if (f_height <= 24) {
				Position pos = Work.player.GetPositionOfMapChip();
				if (pos.x == f_landingPosition.x && pos.y == f_landingPosition.y) {
					Work.player.DamageFrom(this, MapObject.DamageMode.OnSite, f_attackPoint, 30);
					Kill();
					PlaySound(77, 1.0f, Sound.Effect.Channel.Error);
				}
			}
			// On landing, f_count restarts at 0 so the Damage action plays at once and Kill
			// follows at count 10.
			if (f_height <= 0) {
				SetPositionOffset(0, f_height, 0, MapObject.Parts.Body);
				f_height = 0;
				f_fallen = true;
				f_count  = 0;
				PlaySound(77, 1.0f, Sound.Effect.Channel.Error);
			}
		}
	}
}
} // namespace Evlelia
