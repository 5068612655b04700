// Stand-in for the Android.App types of Mono.Android (Application, Activity and its lifecycle, ActivityAttribute)
// and AndroidX.AppCompat's AppCompatActivity.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidDevice.Host;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static readonly Application Instance = new Application();

        /// <summary>The application context.</summary>
        public static Context Context => Instance;
    }

    public class Activity : ContextWrapper
    {
        ScreenOrientation requestedOrientation = ScreenOrientation.Unspecified;

        public virtual Intent Intent { get; set; }

        public Application Application => (Application)Application.Context;

        public string Title { get; set; }

        public bool IsFinishing { get; internal set; }

        internal bool Destroyed { get; set; }

        internal bool Resumed { get; private set; }

        internal bool Started { get; private set; }

        public virtual ScreenOrientation RequestedOrientation
        {
            get { return requestedOrientation; }
            set
            {
                requestedOrientation = value;
                ActivityLauncher.ApplyOrientation(value);
            }
        }

        public override void StartActivity(Intent intent)
        {
            ActivityLauncher.Start(intent);
        }

        public virtual void Finish()
        {
            if (IsFinishing || Destroyed) return;
            IsFinishing = true;
            DeviceHost.MainLoop.Post(() => ActivityLauncher.FinishActivity(this));
        }

        public virtual bool MoveTaskToBack(bool nonRoot)
        {
            // nonRoot is ignored and the result is always true. On Android, with nonRoot false,
            // the task moves back only when called from its root activity; otherwise the call
            // returns false.
            DeviceHost.MainLoop.Post(ActivityLauncher.MoveTaskToBack);
            return true;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>Only for activities with persistableMode; Android does not call it for ordinary launches.</summary>
        public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            OnCreate(savedInstanceState);
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        /// <summary>Default: finishes the activity (closes the app when it is the last one).</summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        internal void PerformStart()
        {
            Started = true;
            OnStart();
        }

        internal void PerformRestart() => OnRestart();

        internal void PerformResume()
        {
            Resumed = true;
            OnResume();
            OnPostResume();
        }

        internal void PerformPause()
        {
            if (!Resumed) return;
            Resumed = false;
            OnPause();
        }

        internal void PerformStop()
        {
            if (!Started) return;
            Started = false;
            OnStop();
        }

        internal void PerformDestroy()
        {
            if (Destroyed) return;
            Destroyed = true;
            OnDestroy();
        }

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public bool Exported { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;

        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Label { get; set; }

        public bool Enabled { get; set; }

        public bool Exported { get; set; }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity
    {
    }
}
