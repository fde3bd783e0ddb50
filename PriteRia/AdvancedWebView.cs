using System.Windows.Input;
using Xamarin.Forms;

namespace PriteRia
{
    /// <summary>
    /// A web view whose page can show a view full screen. By default the view is shown as a modal
    /// page on the app's main page, and leaving full screen pops it.
    /// </summary>
    public class AdvancedWebView : WebView
    {
        public static readonly BindableProperty EnterFullScreenCommandProperty = BindableProperty.Create(
            nameof(EnterFullScreenCommand), typeof(ICommand), typeof(AdvancedWebView),
            defaultValueCreator: bindable => new Command<View>(view =>
                Application.Current.MainPage.Navigation.PushModalAsync(new ContentPage { Content = view })));

        public static readonly BindableProperty ExitFullScreenCommandProperty = BindableProperty.Create(
            nameof(ExitFullScreenCommand), typeof(ICommand), typeof(AdvancedWebView),
            defaultValueCreator: bindable => new Command(() =>
                Application.Current.MainPage.Navigation.PopModalAsync()));

        public ICommand EnterFullScreenCommand
        {
            get => (ICommand)GetValue(EnterFullScreenCommandProperty);
            set => SetValue(EnterFullScreenCommandProperty, value);
        }

        public ICommand ExitFullScreenCommand
        {
            get => (ICommand)GetValue(ExitFullScreenCommandProperty);
            set => SetValue(ExitFullScreenCommandProperty, value);
        }
    }
}
