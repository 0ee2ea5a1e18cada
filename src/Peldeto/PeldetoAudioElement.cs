using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using MonoDroid.Dialog;
using Android.Net;
using Android.Webkit;
using Android.Media;
using Android.Content.Res;

namespace Peldeto
{
	public class PeldetoAudioElement : StringElement
	{
		bool	_audioPrepared = false;

		public PeldetoAudioElement(string aCaption, string aPathToAudio, Activity aActivity) : base(aCaption, 21)
		{
			// Callers pass the path without an extension, and ".wav" is always added here.
			PathToAudio = aPathToAudio + ".wav";	// Append .wav extension
			PeldetoActivity = aActivity;
		}
		
		public string PathToAudio { get; set; }
		
		public Activity PeldetoActivity { get; set; }

		public void Play()
		{
			// Plays nothing when no shared player exists or when audio is switched off in the
			// settings.
			if (LWGlobals.PeldetoMediaPlayer != null && UserSettings.PlayAudio)
			{
				try
				{
					// Preparing happens once per element, so later taps replay without reloading.
					// If another element resets the shared player, this one still believes it is
					// prepared.
					if (!_audioPrepared)
					{
					 	AssetFileDescriptor afd = PeldetoActivity.Assets.OpenFd(PathToAudio);
						if (afd != null)
						{
							LWGlobals.PeldetoMediaPlayer.Reset();
							LWGlobals.PeldetoMediaPlayer.SetDataSource(afd.FileDescriptor, afd.StartOffset, afd.Length);
							LWGlobals.PeldetoMediaPlayer.Prepare();
							// These handlers are added on every prepare, so they pile up on the
							// shared player.
							LWGlobals.PeldetoMediaPlayer.VideoSizeChanged += delegate(object sender, MediaPlayer.VideoSizeChangedEventArgs e) { return;};
							LWGlobals.PeldetoMediaPlayer.Prepared += delegate {;return;};
							LWGlobals.PeldetoMediaPlayer.Completion += delegate {;return;};
							LWGlobals.PeldetoMediaPlayer.Looping = false;
							_audioPrepared = true;
						}
					}
					if (_audioPrepared)
					{
						LWGlobals.PeldetoMediaPlayer.Start();
					}
				}
				catch (Exception)
				{
				}
			}
		}
		
		public override View GetView(Context context, View convertView, ViewGroup parent)
		{
			View mainView = DroidResources.LoadPeldetoStringElementLayout(context, convertView, parent, LayoutId, out _caption);
			
			if (mainView != null)
			{
				// Set caption
				_caption.Text = Caption;
				
				// Set the text size, if provided
				if (FontSize != 0)
				{
					_caption.TextSize = FontSize;
				}
				
				// Wait for a tap event
				Tapped = () => { Play(); };
			}
			return mainView;
		}
	}
}
