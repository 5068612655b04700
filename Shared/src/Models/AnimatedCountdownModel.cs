/*
 * Counts down to EndDate on a Xamarin.Forms device timer, recomputing RemainTime on each tick and
 * raising Ticked until the timer stops and raises Completed.
 */
using System;
using Xamarin.Forms;

namespace Shared.Models
{ 
    public class AnimatedCountdownModel: BindableObject
    {

        private TimeSpan _remainTime;
        public DateTime EndDate { get; set; }

        public event Action Completed;
        public event Action Ticked;

        public TimeSpan RemainTime
        {
            get => _remainTime;
            private set
            {
                _remainTime = value;
                OnPropertyChanged("RemainTime");
            }
        }

        /// <summary>
        /// Each call starts its own timer; the interval defaults to 100 ms.
        /// </summary>
        public void Start(int miliSeconds = 100)
        {
            Device.StartTimer(TimeSpan.FromMilliseconds(miliSeconds), () => {

                RemainTime = EndDate - DateTime.Now;

                // With 1.5 s left, Ticked fires; with 0.9 s left or a past EndDate, Completed
                // fires, and returning false stops this timer.
                var tickResult = RemainTime.TotalSeconds > 1;

                if (tickResult)
                    Ticked?.Invoke();
                else
                    Completed?.Invoke();

                return tickResult;
            });
        }
    }
}
