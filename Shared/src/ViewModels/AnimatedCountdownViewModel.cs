/*
 * Drives a live trip countdown for display. It builds a trip record from app settings and points a
 * countdown model at the departure time. On each tick it splits the remaining time into day, hour,
 * minute and second values, plus fractional progress values for the rings. LoadAsync must run
 * before ticks update anything, because it creates the trip and attaches the tick and completion
 * handlers; UnloadAsync detaches them. When the countdown completes, every value drops to zero.
 */
using System;
using System.Windows.Input;
using Shared.Models;
using Shared.ViewModels.Base;
using Xamarin.Forms;

namespace Shared.ViewModels
{
    public class AnimatedCountdownViewModel : BaseAnimatedCountdownViewModel
    {
        AnimatedCountdownTripModel _trip;
        AnimatedCountdownModel _countdown;

        int _days;
        int _hours;
        int _minutes;
        int _seconds;

        double _daysProgress;
        double _hoursProgress;
        double _minutesProgress;
        double _secondsProgress;

        public AnimatedCountdownViewModel()
        {
            _countdown = new AnimatedCountdownModel();
        }

        public AnimatedCountdownTripModel MyTrip { get { return _trip; } set { SetProperty(ref _trip, value); } }

        public double ScreenWidthMinus20 => AppSettings.ScreenWidth - 20;
        public bool ShowNewUI1Ring => AppSettings.ShowNewUI1Ring;
        public bool ShowNewUI4Ring => AppSettings.ShowNewUI4Ring;

        // Narrow RemainTime in Days part,Hours part,Minutes part,Seconds part
        public int Days { get { return _days; } set { SetProperty(ref _days, value); } }
        public int Hours { get { return _hours; } set { SetProperty(ref _hours, value); } }
        public int Minutes { get { return _minutes; } set { SetProperty(ref _minutes, value); } }
        public int Seconds { get { return _seconds; } set { SetProperty(ref _seconds, value); } }

        // Countdown Progress [0 ... 1]
        public double DaysProgress { get { return _daysProgress; } set { SetProperty(ref _daysProgress, value); } }
        public double HoursProgress { get { return _hoursProgress; } set { SetProperty(ref _hoursProgress, value); } }
        public double MinutesProgress { get { return _minutesProgress; } set { SetProperty(ref _minutesProgress, value); } }
        public double SecondsProgress { get { return _secondsProgress; } set { SetProperty(ref _secondsProgress, value); } }

        public ICommand RestartCommand => new Command(Restart);

        /// <summary>
        /// LoadTrip must come first: MyTrip is null until it runs, and the next line reads its
        /// departure time.
        /// </summary>
        public override System.Threading.Tasks.Task LoadAsync()
        {
            LoadTrip();
            _countdown.EndDate = MyTrip.DepartureDateAndTime;
            _countdown.Start(100);
            // Each LoadAsync call adds another subscription, so the handlers run once for every
            // load that has no matching unload.
            _countdown.Ticked += OnCountdownTicked;
            _countdown.Completed += OnCountdownCompleted;
            return base.LoadAsync();
        }

        public override System.Threading.Tasks.Task UnloadAsync()
        {
            _countdown.Ticked -= OnCountdownTicked;
            _countdown.Completed -= OnCountdownCompleted;
            return base.UnloadAsync();
        }

        void OnCountdownTicked()
        {
            // EndDate is refreshed from settings on every tick, so a departure time changed
            // elsewhere takes effect without reloading. MyTrip keeps the value it was created
            // with.
            _countdown.EndDate = AppSettings.DepartureDateAndTime;
            Days = _countdown.RemainTime.Days;
            Hours = _countdown.RemainTime.Hours;
            Minutes = _countdown.RemainTime.Minutes;
            Seconds = _countdown.RemainTime.Seconds;

            // DaysProgress is the share of the whole wait still left, measured from when the
            // departure date was set: a 10-day wait with 2.5 days left gives 0.25. If departure
            // equals creation, the divisor is zero and the double division yields NaN or infinity.
            var totalbudgetSeconds = (AppSettings.DepartureDateAndTime - MyTrip.Creation).TotalSeconds;
            var currentTimeSeconds = _countdown.RemainTime.TotalSeconds;
            DaysProgress = currentTimeSeconds / totalbudgetSeconds;
            HoursProgress = Hours / 24.0;
            MinutesProgress = Minutes / 60.0;
            // The milliseconds smooth the seconds ring between whole seconds: 30 s 500 ms gives
            // 0.5 + 0.00833 = 0.50833.
            SecondsProgress = Seconds / 60.0 + _countdown.RemainTime.Milliseconds / 60000.0;
        }

        void OnCountdownCompleted()
        {
            Days = 0;
            Hours = 0;
            Minutes = 0;
            Seconds = 0;

            DaysProgress = 0;
            HoursProgress = 0;
            MinutesProgress = 0;
            SecondsProgress = 0;
        }

        void LoadTrip()
        {
            var trip = new AnimatedCountdownTripModel
            {
                Picture = AppSettings.SelectedImage,
                DepartureDateAndTime = AppSettings.DepartureDateAndTime,
                Creation = AppSettings.DepartureDateSetDate
            };

            MyTrip = trip;
        }

        void Restart()
        {
        }
    }
}
