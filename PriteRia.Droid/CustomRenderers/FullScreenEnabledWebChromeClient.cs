/*
 * Turns the WebView's show and hide custom-view callbacks into two .NET events, which the renderer
 * subscribes to so it can enter or leave full screen.
 */
using Android.Views;
using Android.Webkit;
using System;
using Xamarin.Forms.Platform.Android;

namespace PriteRia.Droid.CustomRenderers
{
    public class FullScreenEnabledWebChromeClient : FormsWebChromeClient
    {
        public event EventHandler<EnterFullScreenRequestedEventArgs> EnterFullScreenRequested;

        public event EventHandler ExitFullScreenRequested;

        public override void OnShowCustomView(View view, WebChromeClient.ICustomViewCallback callback)
        {
            // With no subscriber, the request is ignored.
            EnterFullScreenRequested?.Invoke(this, new EnterFullScreenRequestedEventArgs(view));
        }

        public override void OnHideCustomView()
        {
            ExitFullScreenRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
