// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that hosts a Xamarin.Forms Application.
using System;
using Android.OS;
using AndroidDevice.Host;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        Xamarin.Forms.Application application;
        bool started;
        bool asleep;

        /// <summary>
        /// OnCreate does nothing here beyond the base call, while the real FormsAppCompatActivity
        /// also builds its content layout in OnCreate.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            if (application == null) throw new ArgumentNullException(nameof(application));
            if (!Forms.IsInitialized)
            {
                throw new InvalidOperationException("Call Forms.Init (Activity, Bundle) before LoadApplication.");
            }
            this.application = application;
            Xamarin.Forms.Application.Current = application;
            FormsHost.Attach(application, this);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (application != null && !started)
            {
                started = true;
                application.SendStart();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (application != null && asleep)
            {
                asleep = false;
                application.SendResume();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            if (application != null && !asleep && started)
            {
                asleep = true;
                application.SendSleep();
            }
        }

        protected override void OnDestroy()
        {
            FormsHost.Detach(this);
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            if (FormsHost.SendBackButtonPressed())
            {
                return;
            }
            base.OnBackPressed();
        }
    }
}
