/*
 * Carries the Android view that the web page asks to show full screen.
 */
using Android.Views;
using System;

namespace PriteRia.Droid.CustomRenderers
{
    public class EnterFullScreenRequestedEventArgs : EventArgs
    {
        public View View { get; }

        public EnterFullScreenRequestedEventArgs(View view)
        {
            View = view;
        }
    }
}
