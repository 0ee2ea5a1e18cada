/*
 * Shows a web page full screen in a WebView with JavaScript enabled, taking the address and the
 * window title from the starting intent's extras.
 */
using System.Runtime;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Peldeto
{
	[Activity]
	public class PeldetoHtmlActivity : Activity
	{
		public PeldetoHtmlActivity ()
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate (bundle);
			Intent intent = Intent;
		    // Both URL and Title come from the extras that PeldetoHtmlElement sets.
		    string strURL = intent.GetStringExtra("URL");
			Title = intent.GetStringExtra("Title");

			WebView webview = new WebView(this);
			webview.Settings.JavaScriptEnabled = true;
			SetContentView(webview);
			webview.LoadUrl(strURL);
		}
	}
}
