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
		// The shared player is loaded by every element in turn, so each load is numbered; an
		// element that has not loaded it yet holds -1.
		static int _playerLoads = 0;
		int _audioLoad = -1;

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
					// Preparing happens again only when another element has loaded the shared
					// player since, so later taps replay without reloading.
					if (_audioLoad != _playerLoads)
					{
					 	AssetFileDescriptor afd = PeldetoActivity.Assets.OpenFd(PathToAudio);
						if (afd != null)
						{
							LWGlobals.PeldetoMediaPlayer.Reset();
							LWGlobals.PeldetoMediaPlayer.SetDataSource(afd.FileDescriptor, afd.StartOffset, afd.Length);
							afd.Close();
							LWGlobals.PeldetoMediaPlayer.Prepare();
							// These handlers are added on every prepare, so they pile up on the
							// shared player.
							LWGlobals.PeldetoMediaPlayer.VideoSizeChanged += delegate { };
							LWGlobals.PeldetoMediaPlayer.Prepared += delegate { };
							LWGlobals.PeldetoMediaPlayer.Completion += delegate { };
							LWGlobals.PeldetoMediaPlayer.Looping = false;
							_audioLoad = ++_playerLoads;
						}
					}
					if (_audioLoad == _playerLoads)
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
