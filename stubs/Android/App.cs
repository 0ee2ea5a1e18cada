// Stand-in for the Android host (Android.App): not part of the app. The device in Device.cs
// creates each activity and calls its lifecycle methods.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    /// <summary>The manifest entry of an activity.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    public class Activity : Context
    {
        public Intent Intent { get; set; }
        public string Title { get; set; }
        public IWindowManager WindowManager { get; internal set; }
        public Android.Media.Stream VolumeControlStream { get; set; }
        public bool IsFinishing { get; private set; }
        internal View ContentView { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnLowMemory()
        {
        }

        public void SetContentView(View view)
        {
            ContentView = view;
        }

        /// <summary>Takes the activity off the back stack: OnPause, then OnDestroy.</summary>
        public void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Device.Remove(this);
            OnPause();
            OnDestroy();
        }

        internal void Create()
        {
            OnCreate(null);
        }
    }
}
