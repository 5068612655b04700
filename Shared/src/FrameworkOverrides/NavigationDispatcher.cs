/*
 * Wraps an INavigation so each change to the navigation stacks runs on the main thread through
 * MainThread.InvokeOnMainThreadAsync, letting code on other threads navigate. The push and pop
 * methods return the dispatched task, so awaiting it covers both the switch to the main thread and
 * the wrapped navigation call; the pop methods pass back the page that call returns.
 * InsertPageBefore and RemovePage are void and return at once, possibly before their change has
 * happened. ModalStack and NavigationStack are read directly without dispatching.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.FrameworkOverrides
{
    public class NavigationDispatcher : INavigation
    {
        /// <summary>
        /// The stack properties use ?. on this field and return null when it is null.
        /// </summary>
        INavigation _navigation;

        public NavigationDispatcher(INavigation navigation)
        {
            _navigation = navigation;
        }

        public IReadOnlyList<Page> ModalStack => _navigation?.ModalStack;
        public IReadOnlyList<Page> NavigationStack => _navigation?.NavigationStack;
        public void InsertPageBefore(Page page, Page before)
        {
            // The task is not awaited, so code after this call may run before the page is in
            // NavigationStack when called off the main thread.
            MainThread.InvokeOnMainThreadAsync(() =>
            {
                _navigation.InsertPageBefore(page, before);
            });
        }

        public Task<Page> PopAsync()
        {
            // On the main thread the delegate runs at once; from another thread it is queued, and
            // the task completes with the page the wrapped PopAsync returns.
            return MainThread.InvokeOnMainThreadAsync<Page>(async () =>
            {
                return await _navigation.PopAsync();
            });
        }

        public Task<Page> PopAsync(bool animated)
        {
            return MainThread.InvokeOnMainThreadAsync<Page>(async () =>
            {
                return await _navigation.PopAsync(animated);
            });
        }

        public Task<Page> PopModalAsync()
        {
            return MainThread.InvokeOnMainThreadAsync<Page>(async () =>
            {
                return await _navigation.PopModalAsync();
            });
        }

        public Task<Page> PopModalAsync(bool animated)
        {
            return MainThread.InvokeOnMainThreadAsync<Page>(async () =>
            {
                return await _navigation.PopModalAsync(animated);
            });
        }

        public Task PopToRootAsync()
        {
            return MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await _navigation.PopToRootAsync();
            });
        }

        public Task PopToRootAsync(bool animated)
        {
            return MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await _navigation.PopToRootAsync(animated);
            });
        }

        public Task PushAsync(Page page)
        {
            return MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await _navigation.PushAsync(page);
            });
        }

        public Task PushAsync(Page page, bool animated)
        {
            return MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await _navigation.PushAsync(page, animated);
            });
        }

        public Task PushModalAsync(Page page)
        {
            return MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await _navigation.PushModalAsync(page);
            });
        }

        public Task PushModalAsync(Page page, bool animated)
        {
            return MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await _navigation.PushModalAsync(page, animated);
            });
        }

        public void RemovePage(Page page)
        {
            MainThread.InvokeOnMainThreadAsync(() =>
            {
                _navigation.RemovePage(page);
            });
        }
    }
}
