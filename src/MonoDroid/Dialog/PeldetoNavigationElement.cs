/*
 * Renders a list row with a speaker toggle, a next button and an exit button, wiring each to an
 * action given at construction. GetView decodes the two speaker bitmaps once per element, loads
 * the row layout, labels the buttons and hooks the taps. The speaker tap flips the shared
 * PlayAudio setting, writes the settings, redraws the icon and then runs the audio action. Without
 * an audio action the speaker is hidden.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using MonoDroid.Dialog;
using Android.Graphics;
using Android.Media;
using Peldeto;

namespace MonoDroid.Dialog
{
	public class PeldetoNavigationElement : StringElement
	{
		private Action _audioTapped;

		private Action _nextTapped;

		private Action _exitTapped;

		private Android.Widget.Button _nextButton = null;

		private Android.Widget.Button _exitButton = null;

		private Android.Widget.ImageView _audioButton = null;

		private Android.Graphics.Bitmap _audioOn = null;

		private Android.Graphics.Bitmap _audioOff = null;

		public PeldetoNavigationElement(string caption, string value, Action aAudioTapped, Action aNextTapped, Action aExitTapped)
			: base(caption, value, 20)
		{
			_audioTapped = aAudioTapped;
			_nextTapped = aNextTapped;
			_exitTapped = aExitTapped;
		}

		/// <summary>
		/// Needs GetView to have run first, since both bitmaps and _audioButton are only set there.
		/// </summary>
		private void SetAudioImage()
		{
			if (Peldeto.UserSettings.PlayAudio)
			{
				_audioButton.SetImageBitmap(_audioOn);
			}
			else
			{
				_audioButton.SetImageBitmap(_audioOff);
			}
		}

		public override View GetView(Context context, View convertView, ViewGroup parent)
		{
			if (_audioOn == null)
			{
				_audioOn = BitmapFactory.DecodeResource(context.Resources, Peldeto.Resource.Drawable.audioon);
			}
			if (_audioOff == null)
			{
				_audioOff = BitmapFactory.DecodeResource(context.Resources, Peldeto.Resource.Drawable.audiooff);
			}

			View mainView = DroidResources.LoadNavigationLayout(context, convertView, parent, LayoutId, out _audioButton, out _nextButton, out _exitButton);
			
			if (mainView != null)
			{
				// The caption labels the next button and the value labels the exit button, so the
				// constructor's caption and value end up as button texts rather than row text.
				_nextButton.Text = Caption;
				_exitButton.Text = Value;
				if (_audioTapped != null)
				{
					// A reused convertView may come from a row whose speaker was hidden.
					_audioButton.Visibility = ViewStates.Visible;
					_audioButton.SetClick(delegate
					{
						// The setting is written before the audio action runs, so the action
						// already sees the new value.
						Peldeto.UserSettings.PlayAudio = !Peldeto.UserSettings.PlayAudio;
						Peldeto.UserSettings.Write();
						SetAudioImage();
						_audioTapped();
					});
					SetAudioImage();
				}
				else
				{
					_audioButton.Visibility = ViewStates.Invisible;
				}
				
				_nextButton.SetClick(delegate {
					_nextTapped();
				});
				
				_exitButton.SetClick(delegate {
					_exitTapped();
				});
			}
			
			return mainView;
		}

		public override string Summary()
		{
			return Caption;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_nextButton = null;
				_exitButton = null;
				_audioButton = null;
			}
		}
	}
}
