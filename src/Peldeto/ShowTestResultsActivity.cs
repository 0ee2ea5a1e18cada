/*
 * Lists the results of the test just taken: a header row, then one row per entry in AnswerList
 * giving the expected text, the user's answer and a clip to tap. Rows walk the lesson forward from
 * the cursor, which ShowTestsActivity sets to StartOfTestPosition, in steps of the "WordSpacing"
 * extra. AnswerList is read from its end, because the test asked the entries in reverse order.
 * Next resumes the lesson after NextLessonLinePosition through CheckNextStage.
 */
using Android.App;
using System.IO;
using Android.OS;
using Android.Content.PM;
using Android.Views;
using Android.Views.InputMethods;
using Android.Content;
using MonoDroid.Dialog;

namespace Peldeto
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan, ConfigurationChanges=ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize, LaunchMode=LaunchMode.SingleTop)]
    public class ShowTestResultsActivity : PeldetoDialogActivity
    {
        private TestType testType;
        private int wordSpacing;

        public ShowTestResultsActivity()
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
            // If the extras are missing, the test type defaults to 0 and the spacing to 6.
            testType = (TestType)Intent.GetIntExtra("TestType", 0);
            wordSpacing = Intent.GetIntExtra("WordSpacing", 6);

            if (testType == TestType.Gender)
            {
                // After stepping backwards past the first entry, the gender test leaves its cursor
                // 6 lines before that entry; this brings it back onto the first entry.
                LWGlobals.CurrentGenderPosition += 6;
            }
            var section = new PeldetoSection(@"");
            section.Add(new PeldetoResultElement(LWGlobals.strLblNatv, LWGlobals.strLanguage, LWGlobals.strLblAnsHead, null, this));

            // answerIndex counts down while index counts up, so the first lesson entry is paired
            // with the last recorded answer. With 3 answers, entry 0 gets AnswerList[2] and entry
            // 2 gets AnswerList[0].
            int answerIndex = LWGlobals.AnswerList.Count - 1;
            for (int index = 0; index < LWGlobals.AnswerList.Count; index++, answerIndex--)
            {
                switch (testType)
                {
                    case TestType.Gender:
                        string strGenderData = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition];
                        string strGenderType = strGenderData.Substring(0, 1);                        
                        int intNounPosition = LWGlobals.CurrentGenderPosition + 1;
                        // Builds the same expected text the gender test revealed: the prefix for
                        // the gender digit, the noun one line after the gender cursor, and the
                        // short gender in brackets.
                        string answerText = LWGlobals.arrGenderPrefixes[int.Parse(strGenderType)] + LWGlobals.LessonList[intNounPosition] + " (" + LWGlobals.ShortGender(LWGlobals.arrGenderSexes[int.Parse(strGenderType)]) + ")";
                        section.Add(new PeldetoResultElement(LWGlobals.LessonList[LWGlobals.CurrentGenderPosition], answerText, LWGlobals.AnswerList[answerIndex], LWGlobals.strAudioPath + Path.DirectorySeparatorChar + LWGlobals.LessonList[LWGlobals.CurrentGenderPosition].ToLower(), this));
                        LWGlobals.CurrentLessonLinePosition += wordSpacing;
                        LWGlobals.CurrentGenderPosition += 6;
                        break;
                    default:
                        // The caption is the native line and the value is the line after it. The
                        // audio file is named after the native line in lower case.
                        section.Add(new PeldetoResultElement(LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition], LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition + 1], LWGlobals.AnswerList[answerIndex], LWGlobals.strAudioPath + Path.DirectorySeparatorChar + LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition].ToLower(), this));
                        LWGlobals.CurrentLessonLinePosition += wordSpacing;
                        break;
                }
            }
            section.Add(new PeldetoStringElement(LWGlobals.strLblClckFrgn));
            section.Add(new PeldetoNavigationElement(LWGlobals.strLblNext, LWGlobals.strLblBack2Menu, delegate
            {
            }, delegate
            {
                // Moves to the line after where the lesson paused for the test.
                LWGlobals.CurrentLessonLinePosition = LWGlobals.NextLessonLinePosition + 1;
                LWGlobals.CheckNextStage();
            }, delegate
            {
                Finish();
                StartActivity(typeof(CourseMenuActivity));
            }));
            Root.Add(section);
        }
    }
}
