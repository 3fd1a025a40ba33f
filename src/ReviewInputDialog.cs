/*
 * Star-rating dialog in which five star buttons set a 1-to-5 rating and redraw the stars. The OK
 * button stays disabled until a star is picked, then decides the menu so the caller can read the
 * rating through GetReviewResult. It adds its own prefab and button checks after Dialog's base
 * select step.
 */
namespace Evlelia
{
	using UnityEngine;

	public class ReviewInputDialog : Dialog
	{
		/// <summary>
		/// Stays Star_None until a star is pressed.
		/// </summary>
		private ReviewRequest.ReviewResult f_reviewResult;

		public ReviewInputDialog()
		{
		}


		public override void OnAwake()
		{
			base.OnAwake();

			SetName("ReviewInputDialog");
			SetPauseGroup(Task.PauseGroup.B, false);
		}

		protected override void CreateSprite()
		{
			base.CreateSprite();

			f_sprite.SetData("MenuPrefabs/Systems/review_dialog_2");
			// All five stars start unlit.
			for(int i = 0; i < 5; i++)
            {
                f_sprite.SetSprite("star_off", "1", "button_star_" + (i+1));
            }
			
		}

		protected override void _MenuSelect()
		{
            base._MenuSelect();
			
			 if (GetPhaseTime() == 0)
            {
				// OK is disabled on entering the select phase and enabled again by UpdateStar.
				f_sprite.DisableButton("button_ok");
            }

			if (f_sprite.GetButtonStatus("button_ok") == MenuSprite.ButtonStatus.Decided)
			{
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_selectedMenu = Menu.OK;
				SetPhase(PHASE_MENU_DECIDE);
			}
			else if (f_sprite.GetButtonStatus("button_star_1") == MenuSprite.ButtonStatus.Decided)
			{
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_reviewResult = ReviewRequest.ReviewResult.Star_1;

				UpdateStar();
			}
			else if (f_sprite.GetButtonStatus("button_star_2") == MenuSprite.ButtonStatus.Decided)
			{
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_reviewResult = ReviewRequest.ReviewResult.Star_2;

				UpdateStar();
			}
			else if (f_sprite.GetButtonStatus("button_star_3") == MenuSprite.ButtonStatus.Decided)
			{
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_reviewResult = ReviewRequest.ReviewResult.Star_3;

				UpdateStar();
			}
			else if (f_sprite.GetButtonStatus("button_star_4") == MenuSprite.ButtonStatus.Decided)
			{
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_reviewResult = ReviewRequest.ReviewResult.Star_4;

				UpdateStar();
			}
			else if (f_sprite.GetButtonStatus("button_star_5") == MenuSprite.ButtonStatus.Decided)
			{
				sound.effect.Play(Define.SE_DECISION, false, 0, 0, 0, Sound.Effect.Channel.Error);
				f_reviewResult = ReviewRequest.ReviewResult.Star_5;

				UpdateStar();
			}
		}

		private void UpdateStar()
		{
			// Lights every star up to the chosen one: with Star_3, whose value is 3, stars 1 to 3
			// get star_on, and stars 4 and 5, where 3 < 4 and 3 < 5, get star_off.
			for(var i = 0; i < 5; i++)
			{
				if(f_reviewResult < (ReviewRequest.ReviewResult)(i + 1))
				{
					f_sprite.SetSprite("star_off", "1", "button_star_" + (i+1));

				}
				else
				{
					f_sprite.SetSprite("star_on", "1", "button_star_" + (i+1));
				}
			}

			f_sprite.EnableButton("button_ok");

		}

		public ReviewRequest.ReviewResult GetReviewResult()
		{
			return f_reviewResult;
		}

	}
}
