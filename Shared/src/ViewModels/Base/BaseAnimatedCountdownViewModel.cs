/*
 * Gives countdown view models empty asynchronous load and unload hooks to override, plus an IsBusy
 * flag that raises change notifications.
 */
namespace Shared.ViewModels.Base
{
    public abstract class BaseAnimatedCountdownViewModel : ExtendedBindableObject
    {
        bool _isBusy;

        public virtual System.Threading.Tasks.Task LoadAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public virtual System.Threading.Tasks.Task UnloadAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                // Unlike SetProperty, this raises a change notification on every set, even when
                // the value is unchanged.
                OnPropertyChanged();
            }
        }
    }
}
