/*
 * Steps through a lesson's gender entries one page at a time, using two shared cursors into
 * LWGlobals.LessonList. CurrentLessonLinePosition reads each entry's gender line and note, and
 * CurrentGenderPosition reads the word and its noun form. Each page shows the word, plays its
 * audio and offers Next and Back to menu. When the lesson cursor lands on a "*" line, both cursors
 * are wound back to the last entry and ShowTestsActivity is started as a gender test with a word
 * spacing of 3.
 */
using Android.App;
using System.IO;
using Android.OS;
using Android.Content.PM;
using Android.Views;
using Android.Content;
using MonoDroid.Dialog;

namespace Peldeto
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan, ConfigurationChanges=ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize, LaunchMode=LaunchMode.SingleTop)]
	public class GendersActivity : PeldetoDialogActivity
	{
        /// <summary>
        /// Only pages after the first call ReloadData; the first page is already in Root when
        /// base.OnCreate runs.
        /// </summary>
        private bool _firstPage = true;

		public GendersActivity()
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
			string strHeading = "Gender";
            // Moves past the current line and records the first gender line as
            // StartOfTestPosition. ShowTestsActivity stops when its cursor drops below this line,
            // and ShowTestResultsActivity starts reading from it.
            LWGlobals.CurrentLessonLinePosition++;
            LWGlobals.StartOfTestPosition = LWGlobals.CurrentLessonLinePosition;
            ShowNextWord(strHeading);
		}

		private void ShowNextWord(string wordHeading)
		{
			if (!(LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition] == "*"))
			{
				Root.Clear();

				var section = new PeldetoSection(wordHeading);

                string theGender;
                if (LWGlobals.strLanguage != "Welsh")
                {
                    theGender = "The " + LWGlobals.LessonList[LWGlobals.CurrentGenderPosition];
                }
                else
                {
                    theGender = LWGlobals.LessonList[LWGlobals.CurrentGenderPosition];
                }
                string foreignWord = LWGlobals.LessonList[LWGlobals.CurrentGenderPosition];
                section.Add(new PeldetoStringElement(LWGlobals.strLblTheGend + System.Environment.NewLine + theGender));
                // Each entry takes a gender line and then a note line, which may be empty. The
                // gender line's first character is a digit that indexes arrGenderSexes and
                // arrGenderPrefixes, and the rest is the image text. For example, "2abc" gives
                // digit "2" and image "abc".
                string genderLine = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition];
				LWGlobals.CurrentLessonLinePosition++;
				string note = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition];
				LWGlobals.CurrentLessonLinePosition++;
				string image = genderLine.Substring(1);
				string genderDigit = genderLine.Substring(0, 1);
				// The gender cursor moves before the audio label is built, so the label shows the
				// noun at the next gender line. foreignWord, read earlier, still names the audio
				// file.
				LWGlobals.CurrentGenderPosition++;
				PeldetoAudioElement audioElement = new PeldetoAudioElement(LWGlobals.strLblIs + LWGlobals.arrGenderSexes[int.Parse(genderDigit)] 
                    + System.Environment.NewLine + LWGlobals.arrGenderPrefixes[int.Parse(genderDigit)] 
                    + LWGlobals.LessonList[LWGlobals.CurrentGenderPosition], LWGlobals.strAudioPath + Path.DirectorySeparatorChar + foreignWord.ToLower(), this);
                section.Add(audioElement);
                audioElement.Play ();
                section.Add(new PeldetoStringElement(LWGlobals.strLblImage + " " + image));
				if (!string.IsNullOrEmpty(note)) {
                    section.Add(new PeldetoStringElement(note));
                }
                section.Add(new PeldetoNavigationElement(LWGlobals.strLblNext, LWGlobals.strLblBack2Menu, delegate {
				}, delegate {
                    // Next skips one more lesson line and adds 5 to the gender cursor. Each entry
                    // therefore spans 3 lesson lines and 6 gender lines.
                    LWGlobals.CurrentLessonLinePosition++;
                    LWGlobals.CurrentGenderPosition += 5;
					ShowNextWord(wordHeading);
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
			else
			{
				Finish();
                // The lesson continues from here after the test. Going back 3 lesson lines and 6
                // gender lines leaves both cursors on the last entry, because the test walks the
                // entries backwards.
                LWGlobals.NextLessonLinePosition = LWGlobals.CurrentLessonLinePosition;
                LWGlobals.CurrentLessonLinePosition -= 3;
                LWGlobals.CurrentGenderPosition -= 6;
                Intent intent = new Intent(this, typeof(ShowTestsActivity));
                intent.PutExtra("TestType", (int)TestType.Gender); 
                intent.PutExtra("WordSpacing", 3); 
                StartActivity(intent);
            }
		}
    }
}
