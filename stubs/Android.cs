// Stand-in for Mono.Android: only the members this app calls. It draws and loads nothing; activities
// start each other as Android would, and the web view records what it was asked.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content
{
    public class Context
    {
    }

    public class Intent
    {
        public Intent(Context context, Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }
}

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        /// <summary>
        /// Here the value is only stored; on Android, setting it can rotate the screen.
        /// </summary>
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
        public Activity Started { get; private set; }
        public bool IsFinishing { get; private set; }

        // The host's start: creates the activity and runs its OnCreate.
        public static Activity Launch(Type type)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            activity.OnCreate(null);
            return activity;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// Runs the new activity's OnCreate within this call and keeps it in Started, whereas
        /// Android starts the activity asynchronously, after the call returns.
        /// </summary>
        public void StartActivity(Intent intent)
        {
            Started = Launch(intent.Type);
        }

        public void Finish()
        {
            IsFinishing = true;
        }

        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }
    }
}

namespace Android.Views
{
    public class View
    {
        public View(Context context)
        {
        }
    }
}

namespace Android.Webkit
{
    public class WebSettings
    {
        public bool JavaScriptEnabled { get; set; }
        public bool AppCacheEnabled { get; private set; }

        public void SetAppCacheEnabled(bool flag)
        {
            AppCacheEnabled = flag;
        }
    }

    public class WebView : Views.View
    {
        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();
        public WebChromeClient WebChromeClient { get; private set; }
        public bool CacheCleared { get; private set; }
        public int Reloads { get; private set; }

        /// <summary>
        /// Only records the call, whereas Android's ClearCache deletes the web view's cached files.
        /// </summary>
        public void ClearCache(bool includeDiskFiles)
        {
            CacheCleared = true;
        }

        public void SetWebChromeClient(WebChromeClient client)
        {
            WebChromeClient = client;
        }

        public void Reload()
        {
            Reloads++;
        }
    }

    public class WebChromeClient
    {
        public virtual void OnShowCustomView(Views.View view, ICustomViewCallback callback)
        {
        }

        public virtual void OnHideCustomView()
        {
        }

        public interface ICustomViewCallback
        {
        }
    }
}
