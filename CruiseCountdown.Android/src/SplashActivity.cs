using Android.App;
using Android.Content;
using Android.OS;
using Android.Content.PM;
using AndroidX.AppCompat.App;
using System.Threading.Tasks;


namespace CruiseCountdown.Android
{
    /// <summary>
    /// NoHistory drops this activity from the back stack once MainActivity opens, so Back from the
    /// main screen never returns to the splash.
    /// </summary>
    [Activity(Theme = "@style/MyTheme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : AppCompatActivity
    {
        static readonly string TAG = "X:" + typeof(SplashActivity).Name;

        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            base.OnCreate(savedInstanceState, persistentState);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Launch extras such as push notification data are copied so MainActivity receives
            // them; with no extras, a bare intent is sent.
            Intent startupWork = new Intent(Application.Context, typeof(MainActivity));
            //if we have extras that we want to pass along for push notification maybe?
            if (this.Intent.Extras != null)
            {
                startupWork.PutExtras(this.Intent.Extras);
            }
            // StartActivity runs off the UI thread so OnResume returns and the splash theme stays
            // drawn until the main screen appears.
            new Task(() => {
                StartActivity(startupWork);
            }).Start();
        }

        // Prevent the back button from canceling the startup process
        public override void OnBackPressed() { }

        public void SimulateStartup()
        {
            Intent startupWork = new Intent(Application.Context, typeof(MainActivity));
            //if we have extras that we want to pass along for push notification maybe?
            if (this.Intent.Extras != null)
            {
                startupWork.PutExtras(this.Intent.Extras);
            }
            new Task(() => {
                StartActivity(startupWork);
            }).Start();
        }
    }
}
