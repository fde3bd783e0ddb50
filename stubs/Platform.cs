// Stand-in for Xamarin.Forms' Android platform: only the members this app calls. Its device has a
// browser and no other app; alerts are printed and answered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using AWebView = Android.Webkit.WebView;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, PlatformServices>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        protected void LoadApplication(Application application)
        {
            var page = application.MainPage;
            ((IVisualElementController)page).IsPlatformEnabled = true;
            // Every alert is printed and answered true at once, whereas Android shows a dialog and
            // waits for the user.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (sender, alert) =>
            {
                Console.WriteLine("alert: " + alert.Message);
                alert.SetResult(true);
            }, page);
            // Only WebView descendants get renderers here, whereas the Android platform renders
            // every element of the page.
            foreach (var webView in page.Descendants().OfType<WebView>())
            {
                var renderer = Registrar.Registered.GetHandlerForObject<WebViewRenderer>(webView, this);
                Platform.Renderers[webView] = renderer;
                renderer.SetElement(webView);
            }
        }
    }

    public static class Platform
    {
        internal static readonly Dictionary<VisualElement, WebViewRenderer> Renderers = new Dictionary<VisualElement, WebViewRenderer>();

        public static WebViewRenderer GetRenderer(VisualElement element) => Renderers[element];
    }

    public class WebViewRenderer : IRegisterable
    {
        public WebViewRenderer(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public AWebView Control { get; private set; }
        public WebView Element { get; private set; }

        internal void SetElement(WebView element)
        {
            var args = new ElementChangedEventArgs<WebView>(Element, element);
            Element = element;
            OnElementChanged(args);
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            Control = new AWebView(Context);
            Control.SetWebChromeClient(GetFormsWebChromeClient());
            ((IWebViewController)e.NewElement).ReloadRequested += (sender, args) => Control.Reload();
        }

        protected virtual FormsWebChromeClient GetFormsWebChromeClient() => new FormsWebChromeClient();
    }

    public class FormsWebChromeClient : global::Android.Webkit.WebChromeClient
    {
    }

    public class ElementChangedEventArgs<TElement> : EventArgs
    {
        /// <summary>
        /// The old element is ignored and no OldElement is kept, unlike the Forms class, which
        /// exposes it.
        /// </summary>
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            NewElement = newElement;
        }

        public TElement NewElement { get; }
    }

    public class NativeViewWrapper : View
    {
        public NativeViewWrapper(global::Android.Views.View nativeView)
        {
            NativeView = nativeView;
        }

        public global::Android.Views.View NativeView { get; }
    }

    public static class LayoutExtensions
    {
        public static View ToView(this global::Android.Views.View view) => new NativeViewWrapper(view);
    }

    class PlatformServices : IPlatformServices, ISystemResourcesProvider
    {
        public string RuntimePlatform => Device.Android;
        public bool IsInvokeRequired => throw new NotSupportedException();
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        /// <summary>
        /// Runs the action on the calling thread before returning, whereas Android posts it to the
        /// main thread's queue.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        public void OpenUriAction(Uri uri)
        {
            // Any scheme but http and https throws, as if no app took it; on a device the result
            // depends on the apps installed.
            if (uri.Scheme != "http" && uri.Scheme != "https")
            {
                throw new InvalidOperationException("No app takes " + uri);
            }
            Console.WriteLine("browser: " + uri);
        }

        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }
}
