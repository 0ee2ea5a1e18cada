/*
 * Shows the opening title page with the program title, course title, level and authors, then a
 * Next button. Tapping Next closes this page and starts Page2Activity.
 */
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
    public class Page1Activity : PeldetoDialogActivity
    {
        public Page1Activity ()
            : base()
        {
        }
        
        protected override void OnCreate (Bundle bundle)
        {
            // InitializeRoot fills Root before base.OnCreate runs, in the same order as the other
            // pages.
            InitializeRoot();
            base.OnCreate (bundle);
        }
        
        private void InitializeRoot()
        {
         	Root = new RootElement("Peldeto Languages");

            string titleSectionCaption = "";
            PeldetoSection titleSection = new PeldetoSection(titleSectionCaption);
            titleSection.Add (new PeldetoStringElement (LWGlobals.strProgramTitle));
            titleSection.Add (new PeldetoStringElement (LWGlobals.strCourseTitle));
            titleSection.Add (new PeldetoStringElement (LWGlobals.strLevel));

            string strAuthors = "Alex R. Morgan";
            // Each co-author is added on its own line only when set, so an empty entry leaves no
            // blank line.
            if (!string.IsNullOrEmpty (LWGlobals.strCoAuthor1))
                strAuthors = strAuthors + System.Environment.NewLine + LWGlobals.strCoAuthor1;
            if (!string.IsNullOrEmpty (LWGlobals.strCoAuthor2))
                strAuthors = strAuthors + System.Environment.NewLine + LWGlobals.strCoAuthor2;

            titleSection.Add (new PeldetoStringElement (strAuthors));

            // The empty caption leaves the label blank; Finish closes this page, so Back does not
            // return to it.
            titleSection.Add (new PeldetoLabelButtonElement ("", LWGlobals.strLblNext, () => {
                Finish ();
                StartNew (typeof(Page2Activity)); }));

            Root.Add(titleSection);
        }
    }
}
