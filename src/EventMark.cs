/*
 * Map marker whose kind selects a coloured body animation and which carries a faint, small shadow.
 * SetType loads the body and shadow prefabs and enters the prefab-load phase only when the kind
 * changes. UpdateImage later plays that kind's animation, and the marker moves only through
 * position shifts.
 */
namespace Evlelia
{
	public class EventMark : MapObject
	{
		public enum Type
		{
			None = -1,
			Story,
			Move,
			Character,
			Enemy,
			Etc,
			Num,
		}
		Type f_type = Type.None;
		const string PREFAB_DIRECTORY_NAME = "SpritePrefabs/MapObjects/";
		const string SHADOW_PREFAB_NAME = "character_shadow";
		//生成
		public EventMark()
		{
		}
		//初期化
		public override void OnAwake()
		{
			base.OnAwake();
			SetName("EventMark");
		}
		//種類をセット
		public void SetType(Type type)
		{
			if(f_type != type)
			{
				f_type = type;
				//パーツ作成
				SetPartsPrefab(Parts.Body,     PREFAB_DIRECTORY_NAME + "debug_eventmark");
				SetPartsPrefab(Parts.Shadow,   "SpritePrefabs/Characters/" + SHADOW_PREFAB_NAME);
				SetPhase(PHASE_PREFAB_LOAD);
			}
		}
		//種類を取得
		public Type GetType()
		{
			return f_type;
		}
		//待機・移動
		protected override void _WaitAndMove()
		{
			UpdatePositionMove();
		}
		//表情関係の更新
		protected override void UpdateImage(Parts parts)
		{
			switch(parts)
			{
				case Parts.Body:
				{
					if(f_type != Type.None)
					{
						// The kind's enum value indexes EventAnimationNames, so Story through Etc
						// map in order to the five names. With None, no body animation plays.
						f_sprites[(int)Parts.Body].PlayAnimation(EventAnimationNames[(int)f_type], 0);
					}
					break;
				}
				case Parts.Shadow:
				{
					f_sprites[(int)Parts.Shadow].PlayAnimation("small", 0);
					f_sprites[(int)Parts.Shadow].SetAlpha(0.5f);
					f_sprites[(int)Parts.Shadow].SetScale(0.2f, 0.2f, 1);
					break;
				}
			}
		}

		static string[] EventAnimationNames =
		{
			"green", "blue", "red", "black", "white"
		};
	}
}
