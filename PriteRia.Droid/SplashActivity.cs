/*
 * Launcher activity shown with the splash theme that immediately starts MainActivity and finishes
 * itself.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace PriteRia.Droid
{
    [Activity(Label = "Dravora", Icon = "@mipmap/icon", Theme = "@style/SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
            // Finishing removes the splash from the back stack, so Back does not return to it.
            Finish();
            // Passing zero for both animations suppresses the transition.
            OverridePendingTransition(0, 0);
        }
    }
}
