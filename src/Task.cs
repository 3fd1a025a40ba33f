using UnityEngine;
using System;

namespace Evlelia
{

/// <summary>
/// The base of Main and every screen: a component that runs in phases, owns child tasks, exits
/// with a code, and stops updating while its pause group is paused.
/// </summary>
public class Task : Object
{
	/// <summary>
	/// The groups that Pause stops together: the letters and System (Num of them, which Main,
	/// Header and DebugMode walk); a task starts in Base, which nothing pauses, and Exception1 is
	/// where a script moves the tasks that must keep running.
	/// </summary>
	public enum PauseGroup
	{
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		System,
		Num,
		Base,
		Exception1,
	}
	
	private static bool[]	f_pausedGroups	= new bool[(int)PauseGroup.Exception1 + 1];
	
	private int			f_phase			= 0;
	private int			f_lastPhase		= 0;
	private int			f_phaseTime		= 0;
	private int			f_nextPhaseTime	= 0;
	private int			f_aliveTime		= 0;
	private bool		f_exited		= false;
	private bool		f_exitDelayed	= false;
	private int			f_exitCode		= 0;
	private PauseGroup	f_pauseGroup	= PauseGroup.Base;
	private bool		f_paused		= false;
	
	protected override void Awake()
	{
		Task parent = GetParentTask();
		if (parent != null)
		{
			f_pauseGroup = parent.f_pauseGroup;
		}
		base.Awake();
	}
	
	protected override void Update()
	{
		if (f_exited)
		{
			// The exit stays visible for one whole frame so that the parent sees IsExited before
			// the task is gone: the task goes at the end of the frame after its exit, before a
			// task that replaces it can be started.
			if (!f_exitDelayed)
			{
				Destroy(gameObject);
			}
			f_exitDelayed = true;
			return;
		}
		// A task goes with its parent: once the parent has exited, it no longer updates.
		if (IsParentExited())
		{
			return;
		}
		
		bool paused = CheckPause(f_pauseGroup);
		if (paused != f_paused)
		{
			f_paused = paused;
			OnPause(paused);
		}
		if (paused)
		{
			OnPausing();
			return;
		}
		
		if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackKey();
		}
		
		if (f_nextPhaseTime >= 0)
		{
			f_phaseTime = f_nextPhaseTime;
			f_nextPhaseTime = -1;
		}
		else
		{
			f_phaseTime ++;
		}
		OnUpdate();
		f_aliveTime ++;
	}
	
	protected override void LateUpdate()
	{
		if (!f_exited && !f_paused)
		{
			OnLateUpdate();
		}
	}
	
	public virtual void OnPause(bool paused)
	{
	}
	public virtual void OnPausing()
	{
	}
	protected virtual void OnBackKey()
	{
	}
	
	public void SetPhase(int phase)
	{
		SetPhase(phase, true);
	}
	/// <summary>
	/// The next update sees the new phase with phase time 0; logged tells whether the change is
	/// written to the debug log.
	/// </summary>
	public void SetPhase(int phase, bool logged)
	{
		if (logged)
		{
			DebugPrint("phase " + f_phase + " -> " + phase);
		}
		f_lastPhase = f_phase;
		f_phase = phase;
		f_nextPhaseTime = 0;
	}
	public int GetPhase()
	{
		return f_phase;
	}
	public int GetLastPhase()
	{
		return f_lastPhase;
	}
	public void ReturnLast()
	{
		SetPhase(f_lastPhase);
	}
	public int GetPhaseTime()
	{
		return f_phaseTime;
	}
	/// <summary>
	/// The next update sees this phase time; a task that sets 0 runs its phase's first frame again.
	/// </summary>
	public void SetPhaseTime(int time)
	{
		f_nextPhaseTime = time;
	}
	public int GetAliveTime()
	{
		return f_aliveTime;
	}
	
	public Task AddTask(Type type)
	{
		return AddTask(type, null);
	}
	/// <summary>
	/// A new child task on a GameObject of its own under this one. The callers pass an empty
	/// argument list; no task takes arguments.
	/// </summary>
	public Task AddTask(Type type, object[] args)
	{
		GameObject obj = new GameObject(type.Name);
		obj.transform.parent = transform;
		return obj.AddComponent(type) as Task;
	}
	public Task GetParentTask()
	{
		Transform parent = transform.parent;
		return (parent != null) ? parent.GetComponent(typeof(Task)) as Task : null;
	}
	
	private bool IsParentExited()
	{
		Task parent = GetParentTask();
		return parent != null && (parent.f_exited || parent.IsParentExited());
	}
	
	public void Exit()
	{
		f_exited = true;
	}
	public bool IsExited()
	{
		return f_exited;
	}
	public void SetExitCode(int code)
	{
		f_exitCode = code;
	}
	public int GetExitCode()
	{
		return f_exitCode;
	}
	
	public void SetPauseGroup(PauseGroup group)
	{
		SetPauseGroup(group, true);
	}
	/// <summary>
	/// children tells whether the child tasks move into the group too.
	/// </summary>
	public void SetPauseGroup(PauseGroup group, bool children)
	{
		f_pauseGroup = group;
		if (children)
		{
			foreach (Task child in GetComponentsInChildren<Task>(true))
			{
				child.f_pauseGroup = group;
			}
		}
	}
	public PauseGroup GetPauseGroup()
	{
		return f_pauseGroup;
	}
	public bool IsPausing()
	{
		return f_paused;
	}
	
	/// <summary>
	/// Pauses or resumes every task of the group.
	/// </summary>
	public static void Pause(PauseGroup group, bool paused = true)
	{
		f_pausedGroups[(int)group] = paused;
	}
	public static bool CheckPause(PauseGroup group)
	{
		return f_pausedGroups[(int)group];
	}
}

}
