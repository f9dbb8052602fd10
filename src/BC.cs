/*
 * Tracks a coroutine's enumerator together with the BCMB host running it. A non-null Bcmb means
 * running; pausing pools the host but keeps IE, so Resume can pass it back to BCManager.
 */
using System;
using System.Collections;
using UnityEngine;

public class BC {

	public delegate bool Predicate();
	
	// PROPERTIES ----------------
    private static GameObject _go;
	
	public string Name { get; set; }
	public IEnumerator IE { get; set; }
	public BCMB Bcmb { get; set; }
    public bool IsRunning { get { return Bcmb != null; } }

    /// <summary>
    /// Stop(true) is reached only after f has finished on bcmb, so it reports completion only on a
    /// normal end.
    /// </summary>
    public IEnumerator CR_YieldCoroutine(BCMB bcmb, IEnumerator f) {
        yield return bcmb.StartCoroutine(f);
        Stop(true);
    }

    public void Pause() {
        if (IE == null || Bcmb == null) { throw new System.Exception("BC never started but you are trying to pause! This message can occur if you've manually adjusted the run settings of the coroutine."); }
        PoolBcmb();
    }

    public void Resume() {
        if (IE == null || IsRunning) { throw new System.Exception("BC either not created, or not paused! This message can occur if you've manually adjusted the run settings of the coroutine."); }
        BCManager.Continue(this);
    }

    public virtual void Stop(bool completed = false) {
        PoolBcmb();
        IE = null;
        BCManager.Running.Remove(this);
    }

    /// <summary>
    /// Returns without effect when Bcmb is null, so Stop after Pause skips pooling and only clears
    /// IE.
    /// </summary>
    protected void PoolBcmb() {
        if (IsRunning) {
            Bcmb.StopAllCoroutines();
            PoolerComponent<BCMB>.Pool(Bcmb);
            Bcmb = null;
        }
    }

    /// <summary>
    /// Checks cond before each call, so a false first check runs action zero times; each pass
    /// yields a fresh T.
    /// </summary>
    public static IEnumerator CR_DoWhileCond<T>(Action action, Predicate cond) where T : YieldInstruction, new() {
        while (cond()) {
            action();
            yield return new T();
        }
    }
}
