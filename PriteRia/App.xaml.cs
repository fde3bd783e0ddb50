using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PriteRia
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // MainPage is the only page; it holds the loading screen, network notice and web view
            // together.
            MainPage = new MainPage();
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
