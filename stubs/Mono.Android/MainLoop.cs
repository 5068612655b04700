// Stand-in for the Android main (UI) thread and its message queue (android.os.Looper/MessageQueue): one dedicated
// thread that runs queued work in order, with a SynchronizationContext on it so awaits come back to it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace AndroidDevice.Host
{
    public class MainLoop
    {
        class WorkItem
        {
            public long Seq;
            public long DueMs;
            public Action Work;
            public bool Background;
            public object Token;
        }

        readonly object gate = new object();
        readonly List<WorkItem> queue = new List<WorkItem>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly Thread thread;
        long seq;
        volatile bool executing;
        int animations;

        public MainLoop()
        {
            SyncContext = new MainLoopSynchronizationContext(this);
            thread = new Thread(Run) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public SynchronizationContext SyncContext { get; }

        public Thread Thread => thread;

        public bool IsMainThread => Thread.CurrentThread == thread;

        /// <summary>Runs after each work item, on the main thread (the Forms platform keeps page appearance in step here).</summary>
        public event Action AfterWork;

        /// <summary>Milliseconds since the loop started (its own clock, as SystemClock.UptimeMillis).</summary>
        public long NowMs => clock.ElapsedMilliseconds;

        /// <summary>
        /// Queues work. Background work (repeating timers, animation frames, alarm checks) does not keep the
        /// loop "busy" for <see cref="WaitForIdle"/>.
        /// </summary>
        public void Post(Action work, long delayMs = 0, bool background = false, object token = null)
        {
            if (work == null) throw new ArgumentNullException(nameof(work));
            lock (gate)
            {
                var item = new WorkItem { Seq = ++seq, DueMs = NowMs + Math.Max(0, delayMs), Work = work, Background = background, Token = token };
                int index = queue.Count;
                while (index > 0 && queue[index - 1].DueMs > item.DueMs)
                {
                    index--;
                }
                queue.Insert(index, item);
                Monitor.PulseAll(gate);
            }
        }

        public void RemoveCallbacks(object token, Action work = null)
        {
            lock (gate)
            {
                queue.RemoveAll(i => i.Token == token && (work == null || i.Work == work));
            }
        }

        /// <summary>Runs work on the main thread and waits for it (directly when already on it). Rethrows its exception.</summary>
        public void Invoke(Action work, int timeoutMs = 30000)
        {
            Invoke<object>(() =>
            {
                work();
                return null;
            }, timeoutMs);
        }

        public T Invoke<T>(Func<T> work, int timeoutMs = 30000)
        {
            if (IsMainThread)
            {
                return work();
            }
            T result = default(T);
            Exception error = null;
            using (var done = new ManualResetEventSlim(false))
            {
                Post(() =>
                {
                    try
                    {
                        result = work();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                if (!done.Wait(timeoutMs))
                {
                    throw new TimeoutException("The main thread did not respond within " + timeoutMs + " ms (Application Not Responding).");
                }
            }
            if (error != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }
            return result;
        }

        /// <summary>Animation frames running (the Forms ticker counts here); the loop is busy while any run.</summary>
        public void AnimationStarted()
        {
            Interlocked.Increment(ref animations);
        }

        public void AnimationStopped()
        {
            Interlocked.Decrement(ref animations);
        }

        /// <summary>True while work is running, work is due now, or an animation runs.</summary>
        public bool IsBusy
        {
            get
            {
                if (executing || Volatile.Read(ref animations) > 0) return true;
                lock (gate)
                {
                    long now = NowMs;
                    foreach (var item in queue)
                    {
                        if (item.DueMs > now) break;
                        if (!item.Background) return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Waits (from another thread) until the loop has been idle for <paramref name="settleMs"/>, or
        /// <paramref name="maxMs"/> passed. Returns whether it became idle.
        /// </summary>
        public bool WaitForIdle(int settleMs = 150, int maxMs = 5000)
        {
            if (IsMainThread) throw new InvalidOperationException("WaitForIdle cannot run on the main thread.");
            var watch = Stopwatch.StartNew();
            long idleSince = 0;
            while (watch.ElapsedMilliseconds < maxMs)
            {
                if (IsBusy)
                {
                    idleSince = watch.ElapsedMilliseconds;
                }
                else if (watch.ElapsedMilliseconds - idleSince >= settleMs)
                {
                    return true;
                }
                Thread.Sleep(10);
            }
            return false;
        }

        void Run()
        {
            SynchronizationContext.SetSynchronizationContext(SyncContext);
            while (true)
            {
                WorkItem item = null;
                lock (gate)
                {
                    while (item == null)
                    {
                        long now = NowMs;
                        if (queue.Count > 0 && queue[0].DueMs <= now)
                        {
                            item = queue[0];
                            queue.RemoveAt(0);
                        }
                        else if (queue.Count > 0)
                        {
                            Monitor.Wait(gate, (int)Math.Min(int.MaxValue, queue[0].DueMs - now));
                        }
                        else
                        {
                            Monitor.Wait(gate);
                        }
                    }
                    executing = true;
                }
                try
                {
                    item.Work();
                }
                catch (Exception e)
                {
                    DeviceHost.RecordCrash(e);
                }
                try
                {
                    AfterWork?.Invoke();
                }
                catch (Exception e)
                {
                    DeviceHost.RecordCrash(e);
                }
                // Restore the context in case the work replaced it.
                if (SynchronizationContext.Current != SyncContext)
                {
                    SynchronizationContext.SetSynchronizationContext(SyncContext);
                }
                executing = false;
            }
        }
    }

    /// <summary>Sends await continuations back to the main loop.</summary>
    public class MainLoopSynchronizationContext : SynchronizationContext
    {
        readonly MainLoop loop;

        public MainLoopSynchronizationContext(MainLoop loop)
        {
            this.loop = loop;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            loop.Post(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            loop.Invoke(() => d(state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }
    }
}
