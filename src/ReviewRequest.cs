/*
 * Runs the review prompt as a phase machine: load the dialog prefabs, fade in, ask whether the
 * player will review, and on yes collect a star rating. Three stars or fewer open a mail draft,
 * and four or five open the store's review page. Both paths then show a thanks dialog that marks
 * the review as answered and saves before fading out, while a no answer fades out at once. Each
 * child dialog is added as a task, polled until decided, closed, read and exited.
 */
namespace Evlelia
{
	using System;
	using UnityEngine;

	public class ReviewRequest : Task
	{
		private const int PHASE_LOAD = 0;
		private const int PHASE_FADE_IN = 1;
		private const int PHASE_CONFIRM = 2;
        private const int PHASE_REVIEW = 3;
		private const int PHASE_MAIL = 4;
		private const int PHASE_APPJUMP = 5;
        private const int PHASE_THANKS = 6;
		private const int PHASE_FADE_OUT = 7;
	

		/// <summary>
		/// Star_None is 0, so Star_1 to Star_5 equal their star counts, which UpdateStar and the
		/// Star_3 threshold depend on.
		/// </summary>
		public enum ReviewResult {
			Star_None,
			Star_1,
			Star_2,
			Star_3,
			Star_4,
			Star_5
		}

		/// <summary>
		/// All loaded together in _Load before any dialog opens.
		/// </summary>
		private static string[] MenuFileNames = new string[]{
            "MenuPrefabs/Systems/review_dialog_1",
            "MenuPrefabs/Systems/review_dialog_2",
			"MenuPrefabs/Dialog/ok_dialog"
			};

		private OKDialog f_okDialog;
		private ReviewRequestDialog f_reviewRequestDialog;
		private ReviewInputDialog f_reviewInputDialog;
		/// <summary>
		/// Overwritten from the input dialog before _Mail reads it.
		/// </summary>
		private ReviewResult f_reviewResult = ReviewResult.Star_5;

		public ReviewRequest()
		{
		}

		public override void OnAwake()
		{
			SetName("ReviewRequest");
		}

		public override void OnUpdate()
		{
			switch(GetPhase())
			{
			case PHASE_LOAD : _Load(); break;
			case PHASE_FADE_IN : _FadeIn(); break;
			case PHASE_CONFIRM : _Confirm(); break;
			case PHASE_REVIEW: _Review(); break;
			case PHASE_MAIL : _Mail(); break;
			case PHASE_APPJUMP : _AppJump(); break;
            case PHASE_THANKS : _Thanks(); break;
			case PHASE_FADE_OUT : _FadeOut(); break;
		
			}
		}

		private void _Load ()
		{
			if (GetPhaseTime() == 0)
			{
				resourceLoader.LoadRsPrefab(ReviewRequest.MenuFileNames);
			}
			else
			{
				if (resourceLoader.IsLoading() == false)
				{
					SetPhase(PHASE_FADE_IN);
				}
			}
		}

		private void _FadeIn()
		{
			if (GetPhaseTime() == 0)
			{
				Work.transition.FadeIn(5);
			}
			else
			{
				if (Work.transition.IsPlaying() == false)
				{
					SetPhase(PHASE_CONFIRM);
				}
			}
		}

		private void _Confirm()
		{

			if (GetPhaseTime() == 0)
			{
                // 確認ダイアログ表示
				f_reviewRequestDialog = AddTask(typeof(ReviewRequestDialog)) as ReviewRequestDialog;
				f_reviewRequestDialog.SetMessage(Data.GetText((int)Data.TextNo.ReviewRequest));
				f_reviewRequestDialog.Open(14);
				sound.effect.PlayOneShot(Define.SE_DECISION);
			}
			else
			{
				// メニュー操作が決定しているか
				if (f_reviewRequestDialog.IsMenuDecided() == true)
				{
					// A decided dialog is first closed; only once fully closed is its choice read,
					// the task exited and the field dropped.
					if (f_reviewRequestDialog.IsOpened() == true)
					{
						f_reviewRequestDialog.Close();
					}
					else if (f_reviewRequestDialog.IsClosed() == true)
					{
						// 選択肢でフェーズ変更
           	            if (f_reviewRequestDialog.GetSelectedMenu() == Dialog.Menu.Yes)
            	        {
							SetPhase(PHASE_REVIEW);
						}
						else
						{
							SetPhase(PHASE_FADE_OUT);
						}

						f_reviewRequestDialog.Exit();
						f_reviewRequestDialog = null;
					}
				}
			}
		}

		private void _Review()
		{
			
			if (GetPhaseTime() == 0)
			{
                // 評価入力ダイアログ
				f_reviewInputDialog = AddTask(typeof(ReviewInputDialog)) as ReviewInputDialog;
				f_reviewInputDialog.SetMessage(Data.GetText((int)Data.TextNo.ReviewSelect));
				f_reviewInputDialog.Open(14);
				sound.effect.PlayOneShot(Define.SE_QUESTION);
			}
			else
			{
				// メニュー操作が決定しているか
				if (f_reviewInputDialog.IsMenuDecided() == true)
				{
					if (f_reviewInputDialog.IsOpened() == true)
					{
						f_reviewInputDialog.Close();
					}
					else if (f_reviewInputDialog.IsClosed() == true)
					{
						// 評価で選択肢兼フェーズ変更
						f_reviewResult = f_reviewInputDialog.GetReviewResult();

						// Star_1 to Star_3, and Star_None as 0, take the mail path; Star_4 and
						// Star_5 go to the store page.
						if (f_reviewResult <= ReviewResult.Star_3) {
							SetPhase(PHASE_MAIL);
						}
						else {
							SetPhase(PHASE_APPJUMP);
						}

						f_reviewInputDialog.Exit();
						f_reviewInputDialog = null;
					}
				}
			}
		}

		private void _Mail()
		{	
			if (GetPhaseTime() == 0)
			{
				// The texts are percent-encoded below so spaces, & or ? in them cannot break the
				// mailto query string.
				string toAddress = Data.GetText((int)Data.TextNo.ToAddress);
				string title = Data.GetText((int)Data.TextNo.MailTitle);
				string body;
				
				// アンケート結果によって本文変更
				if (f_reviewResult == ReviewResult.Star_1) {
					body = Data.GetText((int)Data.TextNo.MailBody_Star_1);
				} else if (f_reviewResult == ReviewResult.Star_2) {
					body = Data.GetText((int)Data.TextNo.MailBody_Star_2);
				} else {
					body = Data.GetText((int)Data.TextNo.MailBody_Star_3);
				}

				// メール内文字エンコード
				body = System.Uri.EscapeDataString(body);
				title =  System.Uri.EscapeDataString(title);

				// UriSchemeを開く
				Application.OpenURL("mailto:" + toAddress + 
										"?subject=" + title + 
										"&body=" + body);

			}else if(GetPhaseTime() == 10){

				// Moves on to the thanks dialog when phase time reaches 10.
				SetPhase(PHASE_THANKS);
			}
			
		}

		private void _AppJump()
		{
			if (GetPhaseTime() == 0)
			{
				// Opens the app's store listing at its reviews section; like _Mail, it advances
				// when phase time reaches 10.
				string url = 
							"https://play.google.com/store/apps/details?" +
							"id=jp.evlelia.bakahaza" +
							"#details-reviews";
				Application.OpenURL(url);

			}else if(GetPhaseTime() == 10){

				SetPhase(PHASE_THANKS);
			}

		}

		private void _Thanks()
		{
			if (GetPhaseTime() == 0)
			{
				sound.effect.PlayOneShot(Define.SE_TYPEWRITER);
                // 確認ダイアログ表示
				f_okDialog = AddTask(typeof(OKDialog)) as OKDialog;
				f_okDialog.SetMessage(Data.GetText((int)Data.TextNo.ReviewAnswered));
				f_okDialog.Open(12);
			}
			else
			{
				// メニュー操作が決定しているか
				if (f_okDialog.IsMenuDecided() == true)
				{
				
					if (f_okDialog.IsOpened() == true)
					{
						f_okDialog.Close();
					}
					else if (f_okDialog.IsClosed() == true)
					{
						// Set and saved through Save(0) only after the thanks dialog closes, so a
						// no answer leaves reviewAnswered unchanged.
						Work.playData.reviewAnswered = true;
						Work.playData.Save(0);
						f_okDialog.Exit();
						f_okDialog = null;
						SetPhase(PHASE_FADE_OUT);
					}
				}
			}
		}

		private void _FadeOut()
		{
			if (GetPhaseTime() == 0)
			{
				Work.transition.FadeOut(5);
			}
			else
			{
				if (Work.transition.IsPlaying() == false)
				{
					// Exit only after the fade-out stops.
					Exit();
				}
			}
		}
	}
}
