/*
 * Drives the app through its Android host and checks what the user would see. xUnit builds a new
 * AppTests for every test, and the field initialiser launches SplashActivity, which starts
 * MainActivity before the constructor reads the page, the web view and its renderer. Tests then
 * play the web engine and the user by sending navigation, click and chrome-client events, and they
 * check named views, the retry button and what the native control recorded.
 */
using System;
using System.IO;
using Android.App;
using Android.Content.PM;
using PriteRia;
using PriteRia.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

public class AppTests
{
    /// <summary>
    /// Field initialisers run before the constructor body, so Started is already set when the
    /// constructor casts it.
    /// </summary>
    readonly Activity _splash = Activity.Launch(typeof(SplashActivity));
    readonly MainActivity _main;
    readonly ContentPage _page;
    readonly AdvancedWebView _webView;
    readonly WebViewRenderer _renderer;

    public AppTests()
    {
        _main = (MainActivity)_splash.Started;
        _page = (ContentPage)Application.Current.MainPage;
        _webView = _page.FindByName<AdvancedWebView>("DravoraWebView");
        _renderer = Platform.GetRenderer(_webView);
    }

    bool Shown(string name) => _page.FindByName<VisualElement>(name).IsVisible;

    Button Retry => _page.FindByName<Button>("BtnRetry");

    /// <summary>
    /// Reports a finished page load for the current source with the given result, as the web engine
    /// would.
    /// </summary>
    void Load(WebNavigationResult result) =>
        ((IWebViewController)_webView).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, _webView.Source, "https://shop.example", result));

    [Fact]
    public void LaunchShowsLoadingAndAttachesTheRenderer()
    {
        Assert.True(_splash.IsFinishing);
        Assert.True(Shown("loading"));
        Assert.Equal("https://shop.example", ((UrlWebViewSource)_webView.Source).Url);
        // By the time launch returns, the native control must have JavaScript and app cache
        // enabled and its cache cleared.
        Assert.True(_renderer.Control.Settings.JavaScriptEnabled);
        Assert.True(_renderer.Control.Settings.AppCacheEnabled);
        Assert.True(_renderer.Control.CacheCleared);
    }

    [Fact]
    public void PageLoadShowsWebViewOrNotice()
    {
        Load(WebNavigationResult.Success);
        Assert.Equal((false, false, true), (Shown("loading"), Shown("BoxMessage"), Shown("WebViewBox")));

        // A failure after a success still switches to the notice, so each load result sets all
        // three views anew.
        Load(WebNavigationResult.Failure);
        Assert.Equal((false, true, false), (Shown("loading"), Shown("BoxMessage"), Shown("WebViewBox")));
        Assert.True(Retry.IsEnabled);
    }

    [Fact]
    public void RetryShowsLoadingAndReloadsOnce()
    {
        Load(WebNavigationResult.Failure);
        ((IButtonController)Retry).SendClicked();

        Assert.True(Shown("loading"));
        Assert.Equal("لطفا چند لحظه صبر کنید", Retry.Text);
        Assert.False(Retry.IsEnabled);
        // One click must produce exactly one Reload on the native control.
        Assert.Equal(1, _renderer.Control.Reloads);
    }

    [Theory]
    [InlineData("https://shop.example/files/Catalog.PDF", true, "browser: https://shop.example/files/Catalog.PDF")]
    [InlineData("instagram://user?username=shop", true, "alert: امکان اجرای اینستاگرام وجود ندارد")]
    [InlineData("tg://resolve?domain=shop", true, "alert: امکان اجرای تلگرام وجود ندارد")]
    [InlineData("mailto:info@shop.example", true, "alert: امکان اجرای برنامه ایمیل وجود ندارد")]
    [InlineData("https://shop.example/product/12", false, "")]
    [InlineData("https://shop.example/about.php", false, "")]
    public void LinksOpenOutsideOrLoad(string url, bool cancelled, string printed)
    {
        Load(WebNavigationResult.Success);
        var stdout = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
        ((IWebViewController)_webView).SendNavigating(navigating);
        Console.SetOut(stdout);

        Assert.Equal(cancelled, navigating.Cancel);
        // Trim drops WriteLine's newline; an empty expectation means nothing was printed, as for
        // links that load in place.
        Assert.Equal(printed, output.ToString().Trim());
        // Loading shows only when the link loads here; a cancelled link leaves the state of the
        // earlier successful load.
        Assert.Equal(!cancelled, Shown("loading"));
        Assert.True(Shown("WebViewBox"));
    }

    [Fact]
    public void FullScreenVideoShowsModalInLandscape()
    {
        var video = new Android.Views.View(_main);
        _renderer.Control.WebChromeClient.OnShowCustomView(video, null);

        var modal = (ContentPage)Assert.Single(_page.Navigation.ModalStack);
        Assert.Same(video, ((NativeViewWrapper)modal.Content).NativeView);
        Assert.Equal(ScreenOrientation.Landscape, _main.RequestedOrientation);

        _renderer.Control.WebChromeClient.OnHideCustomView();
        Assert.Empty(_page.Navigation.ModalStack);
        // Leaving full screen sets Portrait, not the Unspecified the activity starts with.
        Assert.Equal(ScreenOrientation.Portrait, _main.RequestedOrientation);
    }
}
