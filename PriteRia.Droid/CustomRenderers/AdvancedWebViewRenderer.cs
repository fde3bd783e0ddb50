/*
 * Renders AdvancedWebView on Android. When the element changes, it clears the native WebView's
 * cache and turns on app cache and JavaScript. It also supplies a chrome client whose full-screen
 * show and hide events are passed to the element's enter and exit commands, and it then rotates
 * the hosting activity.
 */
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Webkit;
using PriteRia;
using PriteRia.Droid.CustomRenderers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(AdvancedWebView), typeof(AdvancedWebViewRenderer))]
namespace PriteRia.Droid.CustomRenderers
{
    public class AdvancedWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Reassigned on each element change and read by both full-screen handlers.
        /// </summary>
        private AdvancedWebView _webView;

        public AdvancedWebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);
            _webView = (AdvancedWebView)e.NewElement;

            // Control is the native Android WebView, so the settings below are applied only once
            // it exists.
            if (Control == null)
            {
                return;
            }
            Control.ClearCache(true);
            Control.Settings.SetAppCacheEnabled(true);
            Control.Settings.JavaScriptEnabled = true;
        }

        /// <summary>
        /// The base renderer calls this to get its chrome client, so returning the subclass lets
        /// this renderer hear custom-view requests.
        /// </summary>
        protected override FormsWebChromeClient GetFormsWebChromeClient()
        {
            FullScreenEnabledWebChromeClient client = new FullScreenEnabledWebChromeClient();
            client.EnterFullScreenRequested += OnEnterFullScreenRequested;
            client.ExitFullScreenRequested += OnExitFullScreenRequested;

            return client;
        }
        
        private void OnEnterFullScreenRequested(object sender, EnterFullScreenRequestedEventArgs e)
        {
            // The command receives the Android view converted to a Forms view, and landscape is
            // forced only when the command actually runs.
            if (_webView.EnterFullScreenCommand != null && _webView.EnterFullScreenCommand.CanExecute(null))
            {
                _webView.EnterFullScreenCommand.Execute(e.View.ToView());
                ((MainActivity)Context).RequestedOrientation = ScreenOrientation.Landscape;
            }
        }

        private void OnExitFullScreenRequested(object sender, EventArgs e)
        {
            // Mirrors the enter handler: portrait is restored only if the exit command runs.
            if (_webView.ExitFullScreenCommand != null && _webView.ExitFullScreenCommand.CanExecute(null))
            {
                _webView.ExitFullScreenCommand.Execute(null);
                ((MainActivity)Context).RequestedOrientation = ScreenOrientation.Portrait;
            }
        }
    }
}
