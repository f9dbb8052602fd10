/*
 * Runs coroutines on BCMB host components rather than on the caller. Begin stops whatever is still
 * running in the caller's ref variable, stores a fresh object there, adds it to Running and starts
 * its IE through CR_YieldCoroutine. Awake must run first, because it sets I, ThisGo and Running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BCManager : MonoBehaviour
{
    public static GameObject ThisGo { get; private set; }

    public static List<BC> Running { get; set; }

    private void Awake()
    {
        // A second manager destroys its own GameObject, so only the first instance's statics are
        // used.
        if (BCManager.I != null)
        {
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        BCManager.I = this;
        BCManager.ThisGo = base.gameObject;
        UnityEngine.Object.DontDestroyOnLoad(this);
        BCManager.Running = new List<BC>();
    }

    /// <summary>
    /// The source argument is not read; the host comes from the pool or from ThisGo.
    /// </summary>
    public static void Begin(ref BC bc, IEnumerator f, MonoBehaviour source, string name = "??")
    {
        if (BCManager.BcIsRunning(bc))
        {
            bc.Stop(false);
        }
        bc = new BC();
        bc.Name = name;
        bc.IE = f;
        BCManager.StartBc(bc);
    }

    public static void Begin(ref BCAdvanced bca, IEnumerator f, MonoBehaviour source, Action onComplete = null, Action onFail = null, string name = "??")
    {
        if (BCManager.BcIsRunning(bca))
        {
            bca.Stop(false);
        }
        bca = new BCAdvanced();
        bca.Name = name;
        bca.IE = f;
        bca.OnComplete = onComplete;
        bca.OnFail = onFail;
        BCManager.StartBc(bca);
    }

    private static void StartBc(BC bc)
    {
        BCManager.Running.Add(bc);
        BCManager.CreateAndStartBCMB(bc);
    }

    private static void CreateAndStartBCMB(BC bc)
    {
        // Reuses a pooled BCMB when one is available, otherwise adds a new one to the manager's
        // GameObject.
        bc.Bcmb = PoolerComponent<BCMB>.Get();
        if (bc.Bcmb == null)
        {
            bc.Bcmb = BCManager.ThisGo.AddComponent<BCMB>();
        }
        else
        {
            bc.Bcmb.enabled = true;
        }
        bc.Bcmb.StartCoroutine(bc.CR_YieldCoroutine(bc.Bcmb, bc.IE));
    }

    public static void Continue(BC bc)
    {
        BCManager.CreateAndStartBCMB(bc);
    }

    public static bool BcIsRunning(BC bc)
    {
        return bc != null && bc.IsRunning;
    }

    public static BCManager I;
}
