// Stand-in for Xamarin.Essentials.MainThread: runs work on the Android device stand-in's main-thread loop (Looper/Handler).
using System;
using System.Threading.Tasks;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        /// <summary>
        /// True on the device's main looper thread. Before the device has a main looper (code run
        /// outside the device program) the calling thread counts as the main thread.
        /// </summary>
        internal static bool IsMainThread
        {
            get
            {
                var mainLooper = Looper.MainLooper;
                return mainLooper == null || Looper.MyLooper() == mainLooper;
            }
        }

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            if (IsMainThread)
            {
                action();
            }
            else
            {
                new Handler(Looper.MainLooper).Post(action);
            }
        }

        public static Task InvokeOnMainThreadAsync(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            return Run<bool>(() =>
            {
                action();
                return Task.FromResult(true);
            });
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            if (funcTask == null)
            {
                throw new ArgumentNullException(nameof(funcTask));
            }

            return Run<bool>(async () =>
            {
                await funcTask();
                return true;
            });
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            if (funcTask == null)
            {
                throw new ArgumentNullException(nameof(funcTask));
            }

            return Run(funcTask);
        }

        /// <summary>
        /// Starts the work on the main thread (inline when already there) and hands back a task
        /// that ends with the work's own result or exception.
        /// </summary>
        private static Task<T> Run<T>(Func<Task<T>> funcTask)
        {
            var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    completion.TrySetResult(await funcTask());
                }
                catch (Exception ex)
                {
                    completion.TrySetException(ex);
                }
            });
            return completion.Task;
        }
    }
}
