/*
 * A results row that shows a caption, a value and the user's answer, and plays an audio asset when
 * the value text is tapped. When the owning activity is a GlossaryActivity, the answer column is
 * hidden. Audio goes through the shared LWGlobals.PeldetoMediaPlayer, and only while
 * UserSettings.PlayAudio is on.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Media;
using MonoDroid.Dialog;

namespace Peldeto
{
    public class PeldetoResultElement: StringElement
    {
        private string _answer;
        public bool ShowingGlossary = false;

		public PeldetoResultElement (string caption, string value, string answer, string aPathToAudio, Activity aActivity)
			: base (caption, value, 23)
        {
            _answer = answer;
            // A null or empty path leaves PathToAudio null, so GetView attaches no tap handler;
            // the header row of the results screen is built this way. Any other path gets ".wav"
            // added, so "a/b" becomes "a/b.wav".
            if (!string.IsNullOrEmpty(aPathToAudio))
            {
                PathToAudio = aPathToAudio + ".wav";
            }
            PeldetoActivity = aActivity;
		}

        public override View GetView(Android.Content.Context context, View convertView, ViewGroup parent)
        {
            TextView nativeText;
            TextView foreignText;
            TextView answerText;
            View view = DroidResources.LoadResultLayout(context, convertView, parent, LayoutId, out nativeText, out foreignText, out answerText);
            if (view != null)
            {
                nativeText.Text = Caption;
                foreignText.Text = Value;
                if (!string.IsNullOrEmpty(PathToAudio))
                {
                    // SetClick takes off the handler an earlier GetView gave a recycled view.
                    foreignText.SetClick((sender, e) => PlayAudio());
                }
                // The check is on the runtime type of the owning activity, so one element class
                // serves both glossary lists and test results.
                if (PeldetoActivity is GlossaryActivity)
                {
                    answerText.Visibility = ViewStates.Gone;
                }
                else
                {
                    answerText.Text = _answer;
                }
            }
            return view;
        }

        public string PathToAudio { get; set; }
        public Activity PeldetoActivity { get; set; }

		private void PlayAudio ()
		{
			// Reset returns the shared player to idle, so a clip started from another row can be
			// replaced. The asset descriptor is closed once the data source is set. Any exception,
			// such as a missing asset, is swallowed and the tap stays silent.
			if (LWGlobals.PeldetoMediaPlayer != null && UserSettings.PlayAudio) {
				try {
					var afd = PeldetoActivity.Assets.OpenFd (PathToAudio);
					if (afd != null) {
						LWGlobals.PeldetoMediaPlayer.Reset ();
						LWGlobals.PeldetoMediaPlayer.SetDataSource (afd.FileDescriptor, afd.StartOffset, afd.Length);
						afd.Close ();
						LWGlobals.PeldetoMediaPlayer.Prepare ();
						LWGlobals.PeldetoMediaPlayer.Looping = false;
						LWGlobals.PeldetoMediaPlayer.Start ();
					}
				} catch (Exception) { 
				}
			}
        }    
    }
}
