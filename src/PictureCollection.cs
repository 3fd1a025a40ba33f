/*
 * Shows collected event pictures one per page. A page shows the picture's own prefab once it has
 * been viewed or its flag is set in every slot, and a locked prefab otherwise. OnStart counts
 * pictures by collection number until a lookup fails, giving f_pageMax, and OnAwake creates the
 * menu sprite plus three still sprites for the picture, a detail overlay and its backing. OnUpdate
 * runs a phase machine: open with fade-in, selection by buttons or by tapping the picture, an
 * instant page change, a detail view for pages that have one, and close with fade-out.
 */
using UnityEngine;

namespace Evlelia
{
	public class PictureCollection : Task
	{
		/// <summary>
		/// Unlocked pictures load this directory plus the info's prefabName; LOCKED_PREFAB_NAME is
		/// used for locked pages and DETAIL_PREFAB_NAME for the overlay in _Detail.
		/// </summary>
		private const string PREFAB_DIRECTORY_NAME = "SpritePrefabs/Pictures/";
		private const string LOCKED_PREFAB_NAME  = "SpritePrefabs/Pictures/picture_00";
		private const string DETAIL_PREFAB_NAME    = "SpritePrefabs/Pictures/picture_17";
		private const string BASE_PREFAB_NAME      = "SpritePrefabs/Pictures/picture_base";

		private enum Button { None = -1, Close, Prev, Next, Num }
		private const int PHASE_OPEN = 0;
		private const int PHASE_MENU_SELECT = 1;
		private const int PHASE_PAGE_CHANGE = 2;
		private const int PHASE_DETAIL = 3;
		private const int PHASE_CLOSE = 4;

		private static string[] ButtonNames = {
			"button_close",
			"button_prev",
			"button_next",
		};

		private MenuSprite f_sprite;
		private StillSprite f_picture;
		private StillSprite f_detail;
		private StillSprite f_base;
		private Button f_selectedButton = Button.None;
		private int f_pageNo = 0;
		/// <summary>
		/// Number of pictures, counted in OnStart; valid pages run from 0 to f_pageMax - 1.
		/// </summary>
		private int f_pageMax = 0;

        /// <summary>
        /// True only while the current page shows an unlocked picture_18, which lets a tap on the
        /// picture open the detail view.
        /// </summary>
        private bool f_hasDetail = false;

		public PictureCollection() { }

		public override void OnAwake()
		{
			SetName("Collection");
			SetPauseGroup(PauseGroup.E, false);
			CreateSprite();
		}

		public override void OnStart()
		{
			// No upper bound: counting stops at the first collection number with no picture info,
			// so only a contiguous run from 1 is counted.
			for (int i = 0; ; ++i)
			{
				EventPictureInfo info = Data.GetEventPictureInfoByCollectionNo(1 + i);
				if (info != null)
				{
					++f_pageMax;
				}
				else
				{
					break;
				}
			}
		}

		public override void OnUpdate()
		{
			switch (GetPhase())
			{
				case PHASE_OPEN:  _Open(); break;
				case PHASE_MENU_SELECT: _MenuSelect(); break;
				case PHASE_PAGE_CHANGE: _PageChange(); break;
				case PHASE_DETAIL: _Detail(); break;
				case PHASE_CLOSE: _Close(); break;
			}
		}

		public override void OnDestroy()
		{
			DeleteSprite();
		}

		protected void CreateSprite()
		{
			if (f_sprite == null)
			{
				f_sprite = graphic.AddSprite(typeof(MenuSprite)) as MenuSprite;

				f_sprite.SetName("PictureCollection_sprite");
				f_sprite.SetData("MenuPrefabs/Subs/sub_collection_still");
				f_sprite.SetRenderTarget(Define.LAYER_UI_2);
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
				f_sprite.SetPosition(0.0f, 0.0f, Define.Z_SUB);
				f_sprite.SetDepth(3, true);
				f_sprite.SetScale(Screen.width * display.GetScreenScale(), Screen.height * display.GetScreenScale(), 1.0f, "base");
				f_sprite.Hide();
			}
			if (f_picture == null)
			{
				f_picture = graphic.AddSprite(typeof(StillSprite)) as StillSprite;

				f_picture.SetName("PictureCollection_picture");
				f_picture.SetRenderTarget(Define.LAYER_TRANSITION);
				f_picture.SetPosition(0.0f, 0.0f, Define.Z_SUB);
				f_picture.Hide();
			}
			if (f_detail == null)
			{
				f_detail = graphic.AddSprite(typeof(StillSprite)) as StillSprite;

				f_detail.SetName("PictureCollection_detail");
				f_detail.SetRenderTarget(Define.LAYER_TRANSITION);
				f_detail.SetPosition(0.0f, 0.0f, -2001.0f);
				f_detail.Hide();
			}
			if (f_base == null)
			{
				f_base = graphic.AddSprite(typeof(StillSprite)) as StillSprite;

				f_base.SetName("PictureCollection_base");
				f_base.SetRenderTarget(Define.LAYER_TRANSITION);
				f_base.SetPosition(0.0f, 0.0f, -2000.5f);
				f_base.Hide();
			}
		}
		protected
		void DeleteSprite()
		{
			if (f_picture != null)
			{
				graphic.RemoveSprite(f_picture);
				f_picture = null;
			}
            if (f_sprite != null)
            {
                graphic.RemoveSprite(f_sprite);
				f_sprite = null;
			}
            if (f_detail != null)
            {
				graphic.RemoveSprite(f_detail);
				f_detail = null;
			}
            if (f_base != null)
            {
				graphic.RemoveSprite(f_base);
				f_base = null;
			}
        }

		private void _Open()
		{
			if (GetPhaseTime() == 0)
			{
				f_sprite.Show();
				f_sprite.PlayAnimation("open", true);
				f_picture.Show();
				UpdatePage();
				Work.transition.FadeIn(5); // collection
			}
			if (!Work.transition.IsPlaying())
				SetPhase(PHASE_MENU_SELECT);
		}

		private void _MenuSelect()
		{
			if (GetPhaseTime() == 0)
			{
				f_sprite.EnableButton();
			}

			f_selectedButton = Button.None;
			for (int i = 0; i < (int)Button.Num; ++i)
			{
				if (f_sprite.GetButtonStatus(ButtonNames[i]) == MenuSprite.ButtonStatus.Decided)
					f_selectedButton = (Button)i;
			}

            // 拡大表示ボタン
            TouchPanel.TouchStatus touchStatus = input.touchPanel.GetTouchStatus(0);
            // Only a touch that begins this frame on the picture counts, and only when f_hasDetail
            // is set. It returns before the button switch, so a button decided in the same frame
            // is ignored.
            if (touchStatus == TouchPanel.TouchStatus.Began)
		    {
				Vector2 position = input.touchPanel.GetTouchPosition(0);
				if (f_picture.HitTest(position.x, position.y)  && f_hasDetail)
			    {
					sound.effect.PlayOneShot(Define.SE_DECISION, 1.0f);
					SetPhase(PHASE_DETAIL);
					return;
			    }
		    }

			switch (f_selectedButton)
			{
				case Button.Close:
					sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					SetPhase(PHASE_CLOSE);
					break;
				case Button.Prev:
					sound.effect.Play(Define.SE_PAGE, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					// Prev and Next wrap: before page 0 comes the last page, and after the last
					// page comes page 0.
					if (--f_pageNo < 0)
						f_pageNo = f_pageMax - 1;
					SetPhase(PHASE_PAGE_CHANGE);
					break;
				case Button.Next:
					sound.effect.Play(Define.SE_PAGE, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					if (++f_pageNo >= f_pageMax)
						f_pageNo = 0;
					SetPhase(PHASE_PAGE_CHANGE);
					break;
			}
		}

        // 拡大表示
        private void _Detail()
        {
            if (GetPhaseTime() == 0)
            {
                // Buttons are disabled and close, subtitle and prev are hidden, so only a tap on
                // the overlay acts while the detail is shown.
                f_sprite.DisableButton();
			    f_sprite.Hide(ButtonNames[(int)Button.Close]);
			    f_sprite.Hide("subtitle");
			    f_sprite.Hide(ButtonNames[(int)Button.Prev]);
			    resource.LoadRsPrefab(DETAIL_PREFAB_NAME);
			    resource.LoadRsPrefab(BASE_PREFAB_NAME);
			    f_detail.SetData(DETAIL_PREFAB_NAME);
			    f_detail.Show();
			    f_base.SetData(BASE_PREFAB_NAME);
				f_base.SetScale(100.0f, 100.0f, 1.0f);
			    f_base.Show();
            }
            else
            {
		        // 拡大表示ボタン
                TouchPanel.TouchStatus touchStatus = input.touchPanel.GetTouchStatus(0);
                if (touchStatus == TouchPanel.TouchStatus.Began)
		        {
				    Vector2 position = input.touchPanel.GetTouchPosition(0);
				    // A tap that begins on the overlay undoes what the first frame did and returns
				    // to selection.
				    if (f_detail.HitTest(position.x, position.y))
			        {
						sound.effect.PlayOneShot(Define.SE_DECISION, 1.0f);
				        f_detail.Hide();
                        SetPhase(PHASE_MENU_SELECT);
                        f_sprite.EnableButton();
                        f_base.Hide();
					    f_sprite.Show(ButtonNames[(int)Button.Close]);
					    f_sprite.Show("subtitle");
					    f_sprite.Show(ButtonNames[(int)Button.Prev]);
			        }
                }
            }
        }

		private void _PageChange()
		{
			if (GetPhaseTime() == 0)
			{
				f_sprite.DisableButton();
				f_picture.Show();
				// The page is swapped at once, and the phase returns to selection when the phase
				// time reaches 1.
				UpdatePage(1);
			}
			if (GetPhaseTime() == 1)
				SetPhase(PHASE_MENU_SELECT);
		}

		private void _Close()
		{
			if (GetPhaseTime() == 0)
			{
				f_sprite.DisableButton();
				f_sprite.PlayAnimation("close", true);
				Work.transition.FadeOut(5); // collection
			}
			if (!Work.transition.IsPlaying())
				Exit();
		}

		private void UpdatePage(int runTime = 0)
		{
			// Collection numbers start at 1, so page 0 shows picture 1.
			int n = 1 + f_pageNo;

			EventPictureInfo info = Data.GetEventPictureInfoByCollectionNo(n);

            bool isUnlocked = false;
			FlagInfo flagInfo = Data.GetFlagInfoByDefine(info.ID);
			// Same unlock rule as the event list: bit n of collectionPictureVieweds, packed 32 per
			// int (n = 33 tests bit 1 of word 1), or the picture's flag set in every slot.
			if ((Work.playData.collectionPictureVieweds[n / 32] & (0x00000001 << (n % 32))) != 0 || Work.playData.IsFlagSetAllSlot(flagInfo.no))
				isUnlocked = true;

            if (isUnlocked)
            {
			    // The prefab is loaded before SetData uses it.
			    resource.LoadRsPrefab(PREFAB_DIRECTORY_NAME + info.prefabName);
                f_picture.SetData(PREFAB_DIRECTORY_NAME + info.prefabName);
                if (info.prefabName == "picture_18") f_hasDetail = true;
                else                                 f_hasDetail = false;
            }
            else
            {
			    resource.LoadRsPrefab(LOCKED_PREFAB_NAME);
                f_picture.SetData(LOCKED_PREFAB_NAME);
                f_hasDetail = false;
            }

			f_sprite.Show("button_prev");
			f_sprite.Show("button_next");
			// Unlike the wrapping handlers, Prev is hidden on the first page and Next on the last.
			if (f_pageNo == 0)
				f_sprite.Hide("button_prev");
			if (f_pageNo >= f_pageMax - 1)
                f_sprite.Hide("button_next");

			// Two-digit number from the last two characters: picture 7 gives "007" and then "07",
			// picture 12 gives "0012" and then "12".
			string text_title = "00" + (1 + f_pageNo);
            // A locked picture shows ？？？ in place of its name.
            if (isUnlocked)
				f_sprite.SetText(
					text_title.Substring(text_title.Length - 2, 2) + " " + info.name,
					"text_title"
				);
            else
				f_sprite.SetText(
					text_title.Substring(text_title.Length - 2, 2) + " " + "？？？",
					"text_title"
				);
		}
	}
}
