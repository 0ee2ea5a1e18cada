/*
 * Shows the closing screen of a course stage: one section with two text lines taken from LWGlobals
 * and a button that leads back to the course menu. The whole screen is put into Root once, during
 * OnCreate, and never rebuilt.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Views;
using MonoDroid.Dialog;

namespace Peldeto
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan, ConfigurationChanges=ConfigChanges.KeyboardHidden | ConfigChanges.Orientation, LaunchMode=LaunchMode.SingleTop)]
    public class FinalActivity : PeldetoDialogActivity
	{
        public FinalActivity()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            // Root must be built before base.OnCreate, which builds the list from it.
            InitializeRoot();
            base.OnCreate(bundle);
        }

        private void InitializeRoot()
        {
            var root = new RootElement("Peldeto Languages");

            var section = new PeldetoSection(@"END");
            section.Add(new PeldetoStringElement(LWGlobals.strLblSctnEnd));
            section.Add(new PeldetoStringElement(LWGlobals.strLblClckNext));
            section.Add(new PeldetoLabelButtonElement("", LWGlobals.strLblBack2Menu, MenuButton_Click));

            root.Add(section);

            Root = root;
        }

        /// <summary>
        /// Finish closes this screen before StartNew opens the course menu, so pressing back from
        /// the menu does not come back to this end page.
        /// </summary>
        void MenuButton_Click ()
        {
            Finish ();
            StartNew (typeof(CourseMenuActivity));
        }
    }
}
