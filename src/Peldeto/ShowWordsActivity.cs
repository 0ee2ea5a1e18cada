/*
 * Shows a lesson's new words one page at a time, walking LWGlobals.LessonList through the shared
 * CurrentLessonLinePosition. InitializeRoot reads the heading line and marks the first word line
 * as the start of the test and gender positions. ShowNextWord then shows one six-line word record
 * per page and plays its audio; each Next tap steps past the record and calls ShowNextWord again.
 * A "*" line ends the words: the activity closes, starts ShowTestsActivity on foreign-to-English
 * tests, and leaves NextLessonLinePosition at the marker.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using MonoDroid.Dialog;
using System.IO;
using Android.Media;
using Android.Content.PM;

namespace Peldeto
{
    /// <summary>
    /// Orientation, screen size and keyboard changes are declared here (a rotation changes the
    /// screen size too), so the activity is not recreated on rotation and OnConfigurationChanged
    /// runs instead.
    /// </summary>
    [Activity (WindowSoftInputMode=Android.Views.SoftInput.AdjustPan, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize, LaunchMode = global::Android.Content.PM.LaunchMode.SingleTop)] 
    public class ShowWordsActivity : PeldetoDialogActivity
    {
        bool _firstPage = true;
        bool _configurationChanged = false;
        
        public ShowWordsActivity ()
            : base ()
        {
        }
        
        protected override void OnCreate (Bundle bundle)
        {
            // StageInProgress is set on every create, even when the root is not rebuilt.
            LWGlobals.StageInProgress = true;
            
            // Skips InitializeRoot once OnConfigurationChanged has set the flag on this instance;
            // InitializeRoot advances the shared position, so a second run would skip lines.
            if (!_configurationChanged) {
                InitializeRoot();
            }
            
            base.OnCreate (bundle);
        }
        
        private void InitializeRoot ()
        {
            Root = new RootElement ("Peldeto Languages");
            // The position is expected on the line before the heading. For example, 10 reads the
            // heading from 11 and leaves 12, the first word line, in both StartOfTestPosition and
            // CurrentGenderPosition.
            LWGlobals.CurrentLessonLinePosition++;
            string wordHeading = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition];
            LWGlobals.CurrentLessonLinePosition++;
            LWGlobals.StartOfTestPosition = LWGlobals.CurrentLessonLinePosition;
            LWGlobals.CurrentGenderPosition = LWGlobals.CurrentLessonLinePosition;
 
            var navElement = new PeldetoNavigationElement (LWGlobals.strLblNext, LWGlobals.strLblBack2Menu, () => {},
                () => {
                LWGlobals.CurrentLessonLinePosition++;
                ShowNextWord (wordHeading);
                },
                () => {
                Finish ();
                StartActivity (typeof(CourseMenuActivity));
                });
            
            ShowNextWord(wordHeading);
        }
        
        public override void OnConfigurationChanged (Android.Content.Res.Configuration newConfig)
        {
            _configurationChanged = true;
            base.OnConfigurationChanged (newConfig);
        }
        
        private void ShowNextWord(string wordHeading){
            // Any other line starts a record of six lines: foreign word, native word, gender,
            // image, then two lines shown as they are.
            if (!(LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition] == "*"))  {
                Root.Clear ();
                PeldetoSection section = new PeldetoSection (wordHeading);
                
                string tmpForeign = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition];
                if (!string.IsNullOrEmpty (tmpForeign)){
                    section.Add (new PeldetoStringElement (LWGlobals.strLblTheFrgn + System.Environment.NewLine + tmpForeign));
                }
                // Each read moves the position by one; after the record it rests on the sixth
                // line, and the Next action adds the step to the following record.
                LWGlobals.CurrentLessonLinePosition++;

                string tmpNative = null;
                if (!string.IsNullOrEmpty (LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition])) {
                    tmpNative = LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition];
                }
                LWGlobals.CurrentLessonLinePosition++;
                
                string tmpWordGender = null;
                if (!string.IsNullOrEmpty (LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition])) {
                    // The gender line, when set, is shown in square brackets after the native
                    // word.
                    tmpWordGender = "[" + LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition] + "]";
                }
                
                // Audio is added and played only when the native word is set; its path is the
                // audio folder plus the lowercased foreign word.
                if (!string.IsNullOrEmpty (tmpNative)) {
                    PeldetoAudioElement audioElement;
                    if(!string.IsNullOrEmpty (tmpWordGender))
                        audioElement = new PeldetoAudioElement (LWGlobals.strLblIs + System.Environment.NewLine + tmpNative + " " + tmpWordGender,
                                                       LWGlobals.strAudioPath + Path.DirectorySeparatorChar + tmpForeign.ToLower (), this);
                    else
                    audioElement = new PeldetoAudioElement (LWGlobals.strLblIs + System.Environment.NewLine + tmpNative,
                                                  LWGlobals.strAudioPath + Path.DirectorySeparatorChar + tmpForeign.ToLower (), this);
                    section.Add (audioElement);
                    audioElement.Play ();
                }
                LWGlobals.CurrentLessonLinePosition++;
                
                if (!string.IsNullOrEmpty (LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition])){
                    section.Add (new PeldetoStringElement(LWGlobals.strLblImage + " " + LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition]));
                }
                LWGlobals.CurrentLessonLinePosition++;
                
                if (!string.IsNullOrEmpty (LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition])){
                    section.Add (new PeldetoStringElement(LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition]));
                }
                LWGlobals.CurrentLessonLinePosition++;
                
                if (!string.IsNullOrEmpty (LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition])){
                    section.Add (new PeldetoStringElement(LWGlobals.LessonList[LWGlobals.CurrentLessonLinePosition]));
                }
                
                // Each page gets its own navigation element; its previous action does nothing.
                section.Add (new PeldetoNavigationElement (LWGlobals.strLblNext, LWGlobals.strLblBack2Menu, () => {},
                                                           () => {
                                                                LWGlobals.CurrentLessonLinePosition++;
                                                                ShowNextWord(wordHeading);},
                                                           () => {
                                                                Finish ();
                                                                StartActivity (typeof(CourseMenuActivity)); }
                                                           ));
                
                Root.Add (section);
                // The first page is built before base.OnCreate, so only later pages call
                // ReloadData.
                if (_firstPage) {
                    _firstPage = false;
                } else {
                    ReloadData ();
                }
            }
            else {
                Finish ();
                LWGlobals.NextLessonLinePosition  = LWGlobals.CurrentLessonLinePosition;
                LWGlobals.CurrentLessonLinePosition -= 6;
                Intent testIntent = new Intent (this, typeof(ShowTestsActivity));
                // The test type goes as an int extra, with a word spacing of 6, the same as the
                // record length.
                testIntent.PutExtra ("TestType", (int)TestType.ForeignToEnglish);
                testIntent.PutExtra ("WordSpacing", 6);
                StartActivity (testIntent);
            }
        }
    }
}
