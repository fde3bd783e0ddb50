/*
 * Hosts a web view and routes its navigations: web pages load in place, while links to other file
 * types and to instagram, tg and mailto schemes go to the device through Device.OpenUri and are
 * cancelled in the view. The Navigating and Navigated handlers share the loading indicator.
 * Navigated swaps the web view for a message box when a load fails, and the retry button reloads,
 * staying disabled until a failed Navigated re-enables it.
 */
using System;
using System.ComponentModel;
using System.IO;
using Xamarin.Forms;

namespace PriteRia
{
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }


        private void DravoraWebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            loading.IsVisible = true;

            var url = e.Url.ToLower();
            var uri = new Uri(e.Url);

            var ext = Path.GetExtension(uri.AbsolutePath).ToLower();

            // The URL is lowercased, so "HTTPS" also matches the "http" prefix.
            if (url.StartsWith("http") && ext.Length > 0 &&
                ext[0] == '.' && Array.IndexOf(new[] { ".htm", ".html", ".php", ".asp", ".aspx", ".jsp" }, ext) < 0)
            {
                try
                {
                    Device.OpenUri(uri);
                }
                catch (Exception ex)
                {
                    DisplayAlert("", "امکان دانلود فایل وجود ندارد", "تایید");
                }
                e.Cancel = true;
            }
            else if (url.StartsWith("instagram") || url.StartsWith("tg") || url.StartsWith("mailto"))
            {
                try
                {
                    Device.OpenUri(uri);
                }
                catch (Exception ex)
                {
                    string msg = "";
                    if (url.StartsWith("instagram"))
                        msg = "امکان اجرای اینستاگرام وجود ندارد";
                    else if (url.StartsWith("tg"))
                        msg = "امکان اجرای تلگرام وجود ندارد";
                    else if (url.StartsWith("mailto"))
                        msg = "امکان اجرای برنامه ایمیل وجود ندارد";

                    DisplayAlert("", msg, "تایید");
                }
                e.Cancel = true;
            }
            // The spinner stays on only while the view will actually navigate.
            loading.IsVisible = !e.Cancel;
        }

        private void BtnRetry_Clicked(object sender, EventArgs e)
        {
            loading.IsVisible = true;
            BtnRetry.Text = "لطفا چند لحظه صبر کنید";
            BtnRetry.IsEnabled = false;
            // Reload raises Navigating and Navigated again, which restore the button on failure.
            DravoraWebView.Reload();
        }

        private void DravoraWebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            // Only Success counts; Failure, Timeout or Cancel give false.
            bool res = e.Result == WebNavigationResult.Success;

            BoxMessage.IsVisible = !res;
            WebViewBox.IsVisible = res;
            loading.IsVisible = false;

            if (!res)
            {
                BtnRetry.Text = "تلاش مجدد";
                BtnRetry.IsEnabled = true;
                loading.IsVisible = false;
            }
        }
    }
}
