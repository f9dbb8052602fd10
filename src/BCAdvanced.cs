/*
 * Adds callbacks to Stop: after the base cleanup, OnComplete fires for completed stops and OnFail
 * otherwise, each only if set.
 */
using System;

public class BCAdvanced : BC {

    public Action OnComplete { get; set; }
    public Action OnFail { get; set; }

    public override void Stop(bool completed = false) {
        base.Stop(completed);
        if (completed) {
            if (OnComplete != null) { OnComplete(); }
        } else {
            if (OnFail != null) { OnFail(); }
        }
    }
}
