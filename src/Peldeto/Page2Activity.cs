using System;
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
    public class Page2Activity : PeldetoDialogActivity
    {
        public Page2Activity ()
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
            PeldetoSection copyrightSection = new PeldetoSection(LWGlobals.strLblCpyrt + " ©");
            // The fixed holder line ends in a newline and each consultant line starts with one, so
            // a blank line separates the holder from the first consultant.
            string copyrightText = "Dr Alex Morgan" + System.Environment.NewLine;
            // Up to three consultants are listed, each as the consultant label, a space and the
            // name, and each only when that name is non-empty.
            if (!String.IsNullOrEmpty(LWGlobals.strLangCons1))
                copyrightText = copyrightText + System.Environment.NewLine + LWGlobals.strLblLangCons + " " + LWGlobals.strLangCons1;
            if (!String.IsNullOrEmpty(LWGlobals.strLangCons2))
                copyrightText = copyrightText + System.Environment.NewLine + LWGlobals.strLblLangCons + " " + LWGlobals.strLangCons2;
            if (!String.IsNullOrEmpty(LWGlobals.strLangCons3))
                copyrightText = copyrightText + System.Environment.NewLine + LWGlobals.strLblLangCons + " " + LWGlobals.strLangCons3;
            copyrightSection.Add (new PeldetoStringElement (copyrightText));
            string softwareCredit = LWGlobals.strLblSoftCons2 + System.Environment.NewLine + "in collaboration with" + System.Environment.NewLine
                + LWGlobals.strLblSoftCons1;
            // The HTML element gets the credit text and, as its second argument, the link text
            // followed by two newlines.
            copyrightSection.Add (new PeldetoHtmlElement (softwareCredit, LWGlobals.strLblSoftConsURL2 + System.Environment.NewLine + System.Environment.NewLine));
            // An empty string element adds a blank row before the button.
            copyrightSection.Add (new PeldetoStringElement (""));
            
            copyrightSection.Add (new PeldetoLabelButtonElement ("", LWGlobals.strLblNext, () => {
                Finish ();
                StartNew (typeof(Page3Activity)); }));

            Root.Add(copyrightSection);
        }
    }
}
