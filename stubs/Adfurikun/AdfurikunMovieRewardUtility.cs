// Stand-in for the Adfurikun reward movie utility: shows no movie; reports PREPARED when asked to load, FINISH then CLOSE when played, one status a frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
	public enum ADF_MovieStatus
	{
		ADF_MOVIE_PREPARE,
		ADF_MOVIE_UNPREPARE,
		ADF_MOVIE_PREPARED,
		ADF_MOVIE_PREPAREERROR,
		ADF_MOVIE_START,
		ADF_MOVIE_FINISH,
		ADF_MOVIE_CLOSE,
	}

	GameObject f_target;
	readonly Queue<ADF_MovieStatus> f_pending = new Queue<ADF_MovieStatus>();

	public void setMovieRewardSrcObject(GameObject target) { f_target = target; }
	public void initializeMovieReward() { f_pending.Enqueue(ADF_MovieStatus.ADF_MOVIE_PREPARED); }
	public void reloadMovieReward() { f_pending.Enqueue(ADF_MovieStatus.ADF_MOVIE_PREPARED); }

	public void playMovieReward()
	{
		f_pending.Enqueue(ADF_MovieStatus.ADF_MOVIE_FINISH);
		f_pending.Enqueue(ADF_MovieStatus.ADF_MOVIE_CLOSE);
	}

	// Statuses go out on later frames, never inside the call that asked for them.
	void Update()
	{
		if (f_pending.Count == 0) return;
		var status = f_pending.Dequeue();
		if (f_target != null) f_target.SendMessage("MovieRewardCallback", new ArrayList { status }, SendMessageOptions.DontRequireReceiver);
	}
}
