/*
 * Wraps an ad SDK's banner, interstitial and rewarded-movie utilities behind a task that tracks ad
 * state in boolean flags. OnAwake finds each utility by game object name. The public Show, Play
 * and Reload calls set their flags at once and forward to the utilities. The private callbacks and
 * MovieRewardCallback then clear or confirm those flags as status events arrive. Game code polls
 * the Is* getters, and movie start pauses the stream sound channel while finish or close resumes
 * it.
 */
namespace Evlelia
{
	using System.Collections;
	using Toutiao;
	using UnityEngine;

	public class Adfurikun : Task
	{
		AdfurikunUtility f_adfurikunUtility;
		AdfurikunMovieRewardUtility f_adfurikunMovieRewardUtility;
		bool f_interstitialShown;
		bool f_bannerShown;
		bool f_moviePlaying;
		bool f_moviePrepareSucceeded;
		bool f_movieAutoReloaded;
		bool f_moviePlaySucceeded;
		bool f_moviePreparing;
		public Adfurikun()
		{
		}
		/// <summary>
		/// Either lookup may fail. The matching field then stays null, and every call that needs it
		/// does nothing and leaves its flags untouched. The task's game object is registered as the
		/// reward source before initializeMovieReward runs.
		/// </summary>
		public override void OnAwake()
		{
			SetName("Adfrikun");
			var go = GameObject.Find("AdfurikunUtility");
			if (go != null)
			{
				f_adfurikunUtility = go.GetComponent(typeof(AdfurikunUtility)) as AdfurikunUtility;
			}
			go = GameObject.Find("AdfurikunMovieRewardUtility");
			if (go != null)
			{
				f_adfurikunMovieRewardUtility = go.GetComponent(typeof(AdfurikunMovieRewardUtility)) as AdfurikunMovieRewardUtility;
				f_adfurikunMovieRewardUtility.setMovieRewardSrcObject(gameObject);
				f_adfurikunMovieRewardUtility.initializeMovieReward();
			}
		}
		public void ShowBanner()
		{
			// The flag records the request, not a confirmation, so IsBannerShown reports the last
			// Show or Hide call that found a utility.
			if (f_adfurikunUtility != null)
			{
				f_bannerShown = true;
				f_adfurikunUtility.showBannerAd(0);
			}
		}
		public void HideBanner()
		{
			if (f_adfurikunUtility != null)
			{
				f_bannerShown = false;
				f_adfurikunUtility.hideBannerAd(0);
			}
		}
		public bool IsBannerShown()
		{
			return f_bannerShown;
		}
		public void ShowInterstitial()
		{
			if (f_adfurikunUtility != null)
			{
				f_interstitialShown = true;
				f_adfurikunUtility.showIntersAd(gameObject, 0);
			}
		}
		public bool IsInterstitialShown()
		{
			return f_interstitialShown;
		}
		/// <summary>
		/// Close, custom close and not-displayed all end the interstitial the same way: each clears
		/// the flag that ShowInterstitial set.
		/// </summary>
		void AdfurikunIntersAdClose(int index)
		{
			f_interstitialShown = false;
		}
		void AdfurikunIntersAdCustomClose(int index)
		{
			f_interstitialShown = false;
		}
		void AdfurikunIntersAdNotDisplayed(int index)
		{
			f_interstitialShown = false;
		}
		public void PlayMovie()
		{
			if (f_adfurikunMovieRewardUtility != null)
			{
				f_moviePlaying = true;
				f_moviePlaySucceeded = false;
				f_adfurikunMovieRewardUtility.playMovieReward();
			}
		}
		public void ReloadMovie()
		{
			if (f_adfurikunMovieRewardUtility != null)
			{
				f_adfurikunMovieRewardUtility.reloadMovieReward();
			}
			// This is cleared even when there is no utility, so IsMoviePrepareSucceed stays false
			// until the next PREPARED status.
			f_moviePrepareSucceeded = false;
		}
		public void EnableReloadAuto()
		{
			f_movieAutoReloaded = true;
		}
		public void DisableReloadAuto()
		{
			f_movieAutoReloaded = false;
		}
		public bool IsMoviePrepareSucceed()
		{
			return f_moviePrepareSucceeded;
		}
		public bool IsMoviePlaying()
		{
			return f_moviePlaying;
		}
		public bool IsMovieSucceed()
		{
			return f_moviePlaySucceeded;
		}
		public bool IsMoviePreparing()
		{
			return f_moviePreparing;
		}
		/// <summary>
		/// Only vars[0], the status, is read. Example: after PREPARED, then START, then FINISH,
		/// IsMovieSucceed is true and IsMoviePlaying is false. The reload that FINISH always
		/// triggers leaves IsMoviePrepareSucceed false until the next PREPARED.
		/// </summary>
		void MovieRewardCallback(ArrayList vars)
		{
			switch ((AdfurikunMovieRewardUtility.ADF_MovieStatus)vars[0])
			{
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.ADF_MOVIE_PREPARE:
				f_moviePreparing = true;
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.ADF_MOVIE_UNPREPARE:
				f_moviePreparing = true;
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.ADF_MOVIE_PREPARED:
				f_moviePreparing = false;
				f_moviePrepareSucceeded = true;
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.ADF_MOVIE_PREPAREERROR:
				f_moviePreparing = false;
				f_moviePlaying = false;
				f_moviePlaySucceeded = false;
				// The movie reloads here only when auto reload is enabled; otherwise it stays
				// unprepared until ReloadMovie is called.
				if (f_movieAutoReloaded)
				{
					ReloadMovie();
				}
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.ADF_MOVIE_START:
				f_moviePlaying = true;
				sound.stream.Pause(Work.streamSoundChannel, true);
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.ADF_MOVIE_FINISH:
				f_moviePlaying = false;
				f_moviePlaySucceeded = true;
				sound.stream.Pause(Work.streamSoundChannel, false);
                ReloadMovie();
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.ADF_MOVIE_CLOSE:
				f_moviePlaying = false;
				f_moviePlaySucceeded = false;
				sound.stream.Pause(Work.streamSoundChannel, false);
				break;
			}
		}
	}
}
