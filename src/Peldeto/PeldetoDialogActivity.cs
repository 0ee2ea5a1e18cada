namespace Peldeto
{
    using System;
	using System.IO;
	using Android.App;
	using Android.Content;
	using Android.OS;
	using Android.Runtime;
	using Android.Views;
	using Android.Widget;
	using MonoDroid.Dialog;
	using Android.Speech.Tts;
	using Android.Util;
    using Android.Media;

    public class PeldetoDialogActivity : DialogActivity
    {
        /// <summary>
        /// The most recently created dialog activity. The static helper below uses it to move
        /// between screens without needing an activity passed in.
        /// </summary>
        private static PeldetoDialogActivity self = null;

        public PeldetoDialogActivity()
            : base()
        {
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The base call builds the list and may set a title, so the settings below must come
            // after it.
            base.OnCreate(savedInstanceState);

            //  Reset after dialog title is set
            ListView.DividerHeight = 0;

            //  Use back/forward volume control buttons to control media volume
            VolumeControlStream = Android.Media.Stream.Music;

            //  Reset title (may have been set in HTML page layout
            Title = "";

            // Set last, so the static helper only ever sees an activity whose setup has finished.
            self = this;
        }

        protected void StartNew(Type aType)
        {
            Intent lIntent = new Intent(this, aType);
            Finish();
            StartActivity(lIntent);
        }

        /// <summary>
        /// Does nothing if no dialog activity has been created yet. The extra names "Data",
        /// "TestType" and "WordSpacing" must match the names the target activity reads.
        /// </summary>
        public static void StartNewActivity(Type aType, string aData, TestType aTestType, int aWordSpacing)
        {
            if (self != null)
            {
                Intent lIntent = new Intent(self, aType);
                lIntent.PutExtra("Data", aData);
                lIntent.PutExtra("TestType", (int)aTestType);
                lIntent.PutExtra("WordSpacing", aWordSpacing);
                // The current screen is finished before the next one starts, so Back does not
                // return to it.
                self.Finish();
                self.StartActivity(lIntent);
            }
        }
    }
}
