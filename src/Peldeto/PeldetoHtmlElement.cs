/*
 * Renders a tappable text row that opens its Url in PeldetoHtmlActivity, passing the address and
 * the caption as intent extras.
 */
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

namespace Peldeto
{
	public class PeldetoHtmlElement : StringElement
	{
		/// <summary>
		/// Both constructors pass 21 to the base; this one parses the string into an Android Uri.
		/// </summary>
		public PeldetoHtmlElement(string aCaption, string aURL) : base(aCaption, 21)
		{
			Url = Android.Net.Uri.Parse(aURL);
		}
		
		public PeldetoHtmlElement(string aCaption, Android.Net.Uri aURL) : base(aCaption, 21)
		{
			Url = aURL;
		}
		
		public Android.Net.Uri Url { get; set; }

		private void OpenUrl(Context context)
		{
			Android.Content.Intent urlIntent = new Android.Content.Intent(context, typeof(PeldetoHtmlActivity));
			urlIntent.PutExtra("URL", Url.ToString());
			urlIntent.PutExtra("Title", Caption);
			// NewTask lets StartActivity succeed when the context given to GetView is not an
			// Activity.
			urlIntent.AddFlags(Android.Content.ActivityFlags.NewTask);
			context.StartActivity(urlIntent);
		}
	
		public override View GetView(Context context, View convertView, ViewGroup parent)
		{	
			View mainView = DroidResources.LoadPeldetoStringElementLayout(context, convertView, parent, base.LayoutId, out _caption);
			
			if (mainView != null)
			{
				_caption.Text = Caption;
				// Set the text size, if provided
				if (FontSize != 0)
				{
					_caption.TextSize = FontSize;
				}
				// Wait for a tap event
				Tapped = () => { OpenUrl(context); };
			}
			return mainView;
		}
	}
}
