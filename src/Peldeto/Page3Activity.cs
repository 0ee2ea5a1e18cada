/*
 * Shows the author rights page with the rights and conditions texts from LWGlobals, then a Next
 * button that closes this page and starts InfoActivity.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MonoDroid.Dialog;

namespace Peldeto
{
    [Activity (WindowSoftInputMode=Android.Views.SoftInput.AdjustPan, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.KeyboardHidden, LaunchMode = global::Android.Content.PM.LaunchMode.SingleTop)] 
    public class Page3Activity : PeldetoDialogActivity
    {
        public Page3Activity ()
            : base()
        {
        }
        
        protected override void OnCreate (Bundle bundle)
        {
            InitializeRoot();
            base.OnCreate (bundle);
        }
        
        private void InitializeRoot()
        {
         	Root = new RootElement("Peldeto Languages");
            // Unlike the other sections, this header caption is fixed English text rather than a
            // LWGlobals label.
            PeldetoSection authorRightsSection = new PeldetoSection("Author Rights");
            authorRightsSection.Add (new PeldetoStringElement (LWGlobals.strLblRgts));
            authorRightsSection.Add (new PeldetoStringElement (LWGlobals.strLblCnds));
            
            // Finish comes first, so Back from InfoActivity does not land on this page.
            authorRightsSection.Add (new PeldetoLabelButtonElement ("", LWGlobals.strLblNext, () => {
                Finish ();
                StartNew (typeof(InfoActivity)); }));

            Root.Add(authorRightsSection);
        }
    }
}
