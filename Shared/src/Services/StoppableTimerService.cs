using System;
using System.Threading;
using Xamarin.Forms;

namespace Shared.Services
{
    /// <summary>
    /// A repeating timer on the UI thread that calls the callback every interval until stopped.
    /// Start after Stop begins a new run; Start while running restarts the interval.
    /// </summary>
    public class StoppableTimerService
    {
        readonly TimeSpan timespan;
        readonly Action callback;
        CancellationTokenSource cancellation = new CancellationTokenSource();

        public StoppableTimerService(TimeSpan timespan, Action callback)
        {
            this.timespan = timespan;
            this.callback = callback;
        }

        public void Start()
        {
            // Each run watches its own token, so a stopped run ends at its next tick even when a
            // new run has started since.
            Stop();
            CancellationTokenSource runCancellation = cancellation;
            Device.StartTimer(timespan, () =>
            {
                if (runCancellation.IsCancellationRequested)
                {
                    return false;
                }
                callback.Invoke();
                return !runCancellation.IsCancellationRequested;
            });
        }

        public void Stop()
        {
            Interlocked.Exchange(ref cancellation, new CancellationTokenSource()).Cancel();
        }
    }
}
