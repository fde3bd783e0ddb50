/*
 * Hosts the Forms app in an Android activity. OnCreate calls the base first, then Forms.Init,
 * because LoadApplication depends on the renderers Init registers to attach one to the page's web
 * view.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace PriteRia.Droid
{
    // The full-screen video rotates this activity, so rotation must not recreate it.
    [Activity(Label = "Dravora", Icon = "@mipmap/icon", Theme = "@style/MainTheme", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }
    }
}
