// Does the Android host's part: launches SplashActivity, then passes on what the web engine and the
// user do, one typed command a line, and prints the app's state after each.
using System;
using Android.App;
using PriteRia.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

// SplashActivity's OnCreate starts MainActivity and finishes, so Started holds the activity that
// loaded the app and whose orientation is printed.
var main = (MainActivity)Activity.Launch(typeof(SplashActivity)).Started;
var page = (ContentPage)Application.Current.MainPage;
var webView = page.FindByName<WebView>("DravoraWebView");
// This is the native web view behind the Forms one: its chrome client receives the full-screen
// commands, and its Reloads counts reload requests.
var control = Platform.GetRenderer(webView).Control;
var retry = page.FindByName<Button>("BtnRetry");
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    // A limit of two keeps everything after the first space as the URL, spaces included; a lone
    // word gives one element.
    var words = line.Split(' ', 2);
    switch (words[0])
    {
        case "loaded":
        case "failed":
            var result = words[0] == "loaded" ? WebNavigationResult.Success : WebNavigationResult.Failure;
            ((IWebViewController)webView).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, webView.Source, "https://shop.example", result));
            break;
        // An open with no URL fails this guard and falls through to unknown command.
        case "open" when words.Length > 1:
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = words[1] }, words[1]);
            ((IWebViewController)webView).SendNavigating(navigating);
            // Cancel tells whether a navigating handler stopped the web view from loading the URL.
            Console.WriteLine(navigating.Cancel ? "cancelled" : "loads " + words[1]);
            break;
        case "retry":
            ((IButtonController)retry).SendClicked();
            break;
        case "fullscreen":
            control.WebChromeClient.OnShowCustomView(new Android.Views.View(main), null);
            break;
        case "exitfullscreen":
            control.WebChromeClient.OnHideCustomView();
            break;
        default:
            Console.WriteLine("unknown command");
            break;
    }
    Print();
}

void Print()
{
    bool Shown(string name) => page.FindByName<VisualElement>(name).IsVisible;
    // fullscreen reads true whenever any modal page is on the stack.
    Console.WriteLine($"loading={Shown("loading")} notice={Shown("BoxMessage")} webview={Shown("WebViewBox")} retry=\"{retry.Text}\" enabled={retry.IsEnabled} reloads={control.Reloads} orientation={main.RequestedOrientation} fullscreen={page.Navigation.ModalStack.Count > 0}");
}
