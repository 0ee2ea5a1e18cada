/*
 * Runs a sentence translation test. Each page shows a prompt line from LessonList with a sized
 * text entry. The first press of Next records the typed answer and reveals the expected one; the
 * second press moves on. A "Data" extra of "sf" picks the native-language question label, and any
 * other value picks the foreign one. Each sentence record spans 4 lesson lines: the prompt, the
 * answer and two further lines. At a "*" line the cursor steps past it and CheckNextStage takes
 * over.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Views;
using Android.Views.InputMethods;
using Android.Content;
using MonoDroid.Dialog;

namespace Peldeto
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan, ConfigurationChanges=ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize, LaunchMode=LaunchMode.SingleTop)]
	public class ShowSentencesActivity : PeldetoDialogActivity
    {
		public ShowSentencesActivity()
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
			// Clears the previous test's answers so AnswerList holds only this test's typed
			// answers, in page order.
			LWGlobals.AnswerList.Clear ();
            LWGlobals.CurrentLessonLinePosition++;
            LWGlobals.StartOfTestPosition = LWGlobals.CurrentLessonLinePosition;
            string strUnitCode = Intent.GetStringExtra("Data");
            ShowSentenceTest("", strUnitCode);
        }

        private bool _firstPage = true;

        private void ShowSentenceTest(string aWordHeading, string aStrUnitCode)
        {
            if (LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition] != "*")
            {
                Root.Clear();
                var section = new PeldetoSection(aWordHeading);
                string engForForeign;
                if (aStrUnitCode == "sf")
                {
                    engForForeign = LWGlobals.strLblWhatNatv;
                }
                else
                {
                    engForForeign = LWGlobals.strLblWhatFrgn;
                }
                string strForeignText = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition];
                section.Add(new PeldetoStringElement(string.Format("{0} \n {1}", engForForeign, strForeignText)));

                PeldetoEntryElement enteredAnswer = new PeldetoEntryElement(GetSystemService("input_method") as InputMethodManager);
                string answerText = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition + 1];
                // The entry is sized from the expected answer. A width larger than the screen is
                // capped, and the number of lines grows instead. For example, width 700 on a
                // ScreenWidth of 320 gives 700/320+1 = 3 lines at width 320.
                int width = PeldetoExtensions.ElementWidth(answerText);
                int lines = 1;
                if (width > LWGlobals.ScreenWidth)
                {
                    lines = width / LWGlobals.ScreenWidth + 1;
                    width = LWGlobals.ScreenWidth;
                }

                enteredAnswer.Width = width;
                enteredAnswer.Lines = lines;
                section.Add(enteredAnswer);

                var answer = new PeldetoStringElement("");
                section.Add(answer);

                section.Add(new PeldetoNavigationElement(LWGlobals.strLblNext, LWGlobals.strLblBack2Menu, null, delegate
                {
                    // An empty caption means this page's answer has not been revealed yet, so this
                    // is the first press of Next.
                    if (string.IsNullOrEmpty(answer.Caption))
                    {
                        LWGlobals.AnswerList.Add(enteredAnswer.Value); 
                        // Disabling the entry keeps the text on screen the same as the answer just
                        // recorded.
                        enteredAnswer.Enabled=false;
                        answer.Caption = answerText;
                        ReloadData();
                    }
                    else
                    {
                        // Skips the 4 lines of this record, landing on the next prompt or on "*".
                        LWGlobals.CurrentLessonLinePosition += 4;
                        ShowSentenceTest(aWordHeading, aStrUnitCode);
                    }   
                }, delegate
                {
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
            else
            {
                // Steps past "*" so that CheckNextStage starts on the following line.
                LWGlobals.CurrentLessonLinePosition++;
                Finish();
                LWGlobals.CheckNextStage();
            }
        }
    }
}
