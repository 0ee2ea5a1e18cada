/*
 * Runs a typed-answer test over lesson entries, in a mode set by the "TestType" extra: native to
 * foreign, foreign to native, or gender. Each page shows a prompt and an entry box. The first
 * press of Next records the typed answer in AnswerList, disables the box and reveals the expected
 * answer, with audio in some modes; the second press moves on. The test walks backwards from the
 * current cursor in steps of "WordSpacing" and stops below StartOfTestPosition or at a "*" line.
 * It then opens ShowTestResultsActivity, or goes straight to the next stage when the spacing is 4.
 */
using Android.App;
using System.IO;
using Android.OS;
using Android.Content.PM;
using Android.Views;
using Android.Views.InputMethods;
using Android.Content;
using System;
using MonoDroid.Dialog;

namespace Peldeto
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan, ConfigurationChanges=ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize, LaunchMode=LaunchMode.SingleTop)]
	public class ShowTestsActivity : PeldetoDialogActivity
	{
        private TestType testType;
        private int wordSpacing;
		private bool _firstPage = true;
        private bool _isSentence = false;

		public ShowTestsActivity()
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
			string strHeading = "";
			// ShowTestResultsActivity pairs one answer with each tested entry, so answers from any
			// earlier test are cleared first.
			LWGlobals.AnswerList.Clear ();
            testType = (TestType)Intent.GetIntExtra("TestType", 0);
            wordSpacing = Intent.GetIntExtra("WordSpacing", 6);
            string dataType = Intent.GetStringExtra("Data");
            if (dataType != null)
            {
                // Sentence tests get no speaker button.
                _isSentence = dataType.Contains("Sentence");
            }
            ShowTestWord(strHeading);
		}

		private void ShowTestWord(string wordHeading)
		{
			// The cursor moves backwards, so the run ends once it falls below StartOfTestPosition.
			// For example, with spacing 6, start 20 and a first cursor of 32, the pages are at 32,
			// 26 and 20, and the test stops at 14.
			if ((LWGlobals.CurrentLessonLinePosition >= LWGlobals.StartOfTestPosition &&
			     !(LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition] == "*")))
			{
				Root.Clear();

				var section = new PeldetoSection(wordHeading);
                // Three lines are read at the cursor: the native text, the foreign text and an
                // optional phonetic spelling. The gender mode reads its word through the gender
                // cursor instead.
                string whatNative = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition];
                string whatForeign = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition + 1];
                string whatForeignPhonetic = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition + 2];

				PeldetoAudioElement audioElement = null;
				string answerText = string.Empty;
				int width = 20;
				int lines = 1;
                switch (testType)
                {
                    case TestType.EnglishToForeign:
                        section.Add(new PeldetoStringElement(LWGlobals.strLblWhatFrgn + System.Environment.NewLine + whatNative));
                        // A phonetic spelling, when present, follows the foreign word in square
                        // brackets: foreign "x" with phonetic "y" shows as "x [y]".
                        if (!string.IsNullOrEmpty(whatForeignPhonetic))
                        {
                            // Outside the gender mode, the audio file is named after the
                            // lower-cased native text, whatever the direction of the test.
                            audioElement = new PeldetoAudioElement(string.Format("{0} [{1}]", whatForeign, whatForeignPhonetic), LWGlobals.strAudioPath + Path.DirectorySeparatorChar + whatNative.ToLower(), this);
                            answerText = string.Format("{0} [{1}]", whatForeign, whatForeignPhonetic);
                        }
                        else
                        {
                            audioElement = new PeldetoAudioElement(whatForeign, LWGlobals.strAudioPath + Path.DirectorySeparatorChar + whatNative.ToLower(), this);
                            answerText = whatForeign;
                        }
                        width = PeldetoExtensions.ElementWidth(whatForeign);

                        break;
                    case TestType.ForeignToEnglish:
                        string lblInfo;
                        if (!string.IsNullOrEmpty(whatForeignPhonetic))
                        {
                            lblInfo = string.Format("{0}\n{1} [{2}]", LWGlobals.strLblWhatNatv, whatForeign, whatForeignPhonetic);
                        }
                        else
                        {
                            lblInfo = string.Format("{0}\n{1}", LWGlobals.strLblWhatNatv, whatForeign);
                        }
                        var elmWhatNative = new PeldetoStringElement(lblInfo);
                        section.Add(elmWhatNative);

                        audioElement = new PeldetoAudioElement(string.Format("{0}\n{1}", LWGlobals.strLblWhatNatv, whatForeign), LWGlobals.strAudioPath + Path.DirectorySeparatorChar + whatNative.ToLower(), this);
                        // In this mode the prompt is the foreign word, so its clip plays as soon
                        // as the page is built and again whenever the prompt is tapped.
                        elmWhatNative.Tapped += delegate
                            {
                                audioElement.Play();
                            };
                        audioElement.Play();
                        answerText = whatNative;
                        width = PeldetoExtensions.ElementWidth(whatNative);
                        break;
                    case TestType.Gender:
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
                        section.Add(new PeldetoStringElement(LWGlobals.strLblWhatFrgnGend + "\n" + theGender));
                        // The gender digit is the first character of the line at the lesson
                        // cursor. A digit of "2" picks arrGenderPrefixes[2] and arrGenderSexes[2],
                        // and the expected answer takes the same form as on the results screen.
                        string strGenderData = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition];
                        string strGenderType = strGenderData.Substring(0, 1);
                        int intNounPosition = LWGlobals.CurrentGenderPosition + 1;
                        answerText = LWGlobals.arrGenderPrefixes[int.Parse(strGenderType)] + LWGlobals.LessonList[intNounPosition] + " (" + LWGlobals.ShortGender(LWGlobals.arrGenderSexes[int.Parse(strGenderType)]) + ")";
                        width = PeldetoExtensions.ElementWidth(answerText);
                        audioElement = new PeldetoAudioElement(answerText, LWGlobals.strAudioPath + Path.DirectorySeparatorChar + foreignWord.ToLower(), this);
                        break;
                    // Any other test type adds no prompt row and no clip, only the entry box and
                    // the answer.
                    default:
                        answerText = whatNative;
                        width = PeldetoExtensions.ElementWidth(whatNative);
                        break;
                }
                PeldetoEntryElement enteredAnswer = new PeldetoEntryElement(GetSystemService("input_method") as InputMethodManager);

                // Same sizing rule as the sentence test: width 700 on a 320 screen gives 3 lines
                // at width 320.
                if (width > LWGlobals.ScreenWidth)
                {
                    lines = width / LWGlobals.ScreenWidth + 1;
                    width = LWGlobals.ScreenWidth;
                }
                
                // The floor of 85 is applied after the screen cap, so it holds even when
                // ScreenWidth is below 85.
                if (width < 85)
                {
                    width = 85;
                }

                enteredAnswer.Width = width;
                enteredAnswer.Lines = lines;
                section.Add(enteredAnswer);


				var answer = new PeldetoStringElement("");
				section.Add(answer);
                Action audioTapped = delegate
                {
                };
                if (_isSentence)
                {
                    audioTapped = null;
                }

				section.Add(new PeldetoNavigationElement(LWGlobals.strLblNext, LWGlobals.strLblBack2Menu, audioTapped, delegate
				{
					// An empty caption means the answer is still hidden, so this is the first
					// press of Next.
					if (string.IsNullOrEmpty(answer.Caption))
					{
                        // In every mode except EnglishToForeign that has a clip, the clip plays
                        // when the answer is revealed and again whenever the answer is tapped.
                        if ((testType != TestType.EnglishToForeign) && (audioElement != null))
                        {
						    audioElement.Play();
						    answer.Tapped += delegate
						    {
							    audioElement.Play();
						    };
					    }
						// Answers are added in page order, which is reverse lesson order; the
						// results screen reads them from the end.
						LWGlobals.AnswerList.Add(enteredAnswer.Value); 
						enteredAnswer.Enabled=false;
                        answer.Caption = answerText;
                        ReloadData();
					}
					else
					{
                        // Moves back one record. The gender mode also moves the gender cursor back
                        // 6 lines, one entry's span in the gender lines.
                        switch (testType)
                        {
                            case TestType.EnglishToForeign:
                                LWGlobals.CurrentLessonLinePosition -= wordSpacing;
                                break;
                            case TestType.ForeignToEnglish:
                                LWGlobals.CurrentLessonLinePosition -= wordSpacing;
                                break;
                            case TestType.Gender:
                                LWGlobals.CurrentLessonLinePosition -= wordSpacing;
                                LWGlobals.CurrentGenderPosition -= 6;
                                break;
                        }
						ShowTestWord(wordHeading);
					}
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
                // A spacing of 4 skips the results screen. Any other spacing resets the lesson
                // cursor to the first tested entry, where the results screen starts walking
                // forward.
                if (wordSpacing != 4)
                {
                    Finish();
                    //Go to test results
                    LWGlobals.CurrentLessonLinePosition = LWGlobals.StartOfTestPosition;
                    Intent intent = new Intent(this, typeof(ShowTestResultsActivity));
                    intent.PutExtra("TestType", (int)testType);
                    intent.PutExtra("WordSpacing", wordSpacing);
                    StartActivity(intent);
                }
                else
                {
                    //go to next stage - likely sentences
                    LWGlobals.CurrentLessonLinePosition = LWGlobals.NextLessonLinePosition + 1;
                    Finish();
                    LWGlobals.CheckNextStage();
                }
			}
		}
    }
}
