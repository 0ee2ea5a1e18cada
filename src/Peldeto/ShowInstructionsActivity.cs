/*
 * Shows a block of instruction text read from LessonList, with a Next button that passes control
 * to LWGlobals.CheckNextStage. Lines are collected from the line after the cursor up to a "*"
 * line. A "#" line is not shown; the line after it is taken in its place.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Views;
using MonoDroid.Dialog;

namespace Peldeto
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan, ConfigurationChanges=ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize, LaunchMode=LaunchMode.SingleTop)]
	public class ShowInstructionsActivity : PeldetoDialogActivity
    {
		public ShowInstructionsActivity()
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
			InitializeRoot();
			base.OnCreate(bundle);
		}

		private void InitializeRoot()
		{
			Root = new RootElement("Peldeto Languages");
			ShowInstructions();
		}

		private bool _firstPage = true;

		private void ShowInstructions()
		{
			Root.Clear();
			PeldetoSection section = new PeldetoSection("");
            LWGlobals.CurrentLessonLinePosition++;
            string instructions = string.Empty;
			while (LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition] != "*")
            {
                // The cursor moves past the "#" line, and the next line is appended whatever it
                // holds.
                if (LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition] == "#")
                {
                    LWGlobals.CurrentLessonLinePosition++;
                }
                instructions = instructions + LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition] 
					+ System.Environment.NewLine;
				LWGlobals.CurrentLessonLinePosition++;
			}
			section.Add(new PeldetoIntroStringElement(instructions));
			section.Add(new PeldetoNavigationElement(LWGlobals.strLblNext, LWGlobals.strLblBack2Menu,
				null, delegate
				{
                    LWGlobals.CurrentLessonLinePosition++;
                    LWGlobals.CheckNextStage();
				}, delegate {
					Finish();
					StartActivity(typeof(CourseMenuActivity));
				}));
			Root.Add(section);
			if (_firstPage)
			{
				_firstPage = false;
			}
			else
			{
				ReloadData();
			}
		}
    }
}
