/*
 * Runs one delegate asynchronously and then a follow-up delegate. StartFunc stores the sync object
 * and the follow-up in a CallbackState, whose OnCompleted becomes the BeginInvoke callback. When
 * it finishes, the follow-up is marshalled through sync if one is given; otherwise it runs
 * directly on the callback thread.
 */
using System;
using System.ComponentModel;

namespace MPlayer
{
    public class DelegateClass
    {
        public static void StartFunc(ISynchronizeInvoke sync, Func t, Func t1)
        {
            CallbackState state = new CallbackState();
            state.sync = sync;
            state.t1 = t1;
            // Passing t itself as the async state lets OnCompleted get it back and call EndInvoke
            // on the same delegate.
            t.BeginInvoke(new AsyncCallback(state.OnCompleted), t);
        }

        private sealed class CallbackState
        {
            public ISynchronizeInvoke sync;
            public Func t1;

            public void OnCompleted(IAsyncResult r)
            {
                // Ends the work, throwing its exception if it failed
                ((Func)r.AsyncState).EndInvoke(r);
                if (t1 == null)
                    return;
                if (!r.IsCompleted)
                    return;

                // When done, notify the caller by invoking the synchronizing object
                if (sync != null)
                    sync.Invoke(t1, null);
                else
                    t1();
            }
        }
    }
}
