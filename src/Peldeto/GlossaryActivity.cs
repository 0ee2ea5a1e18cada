/*
 * Shows a glossary read from a course asset file, twenty word pairs per page, with previous, next
 * and exit buttons. InitializeRoot reads the file named by the intent's Data extra into
 * GlossaryList as line pairs, native first and foreign second. UpdateGlossaryPage then rebuilds
 * the root for the current window. The window runs from _startPos inclusive to _endPos exclusive.
 * The navigation actions move it and call UpdateGlossaryPage again, which creates a fresh
 * navigation element whose button visibility comes from the new positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using MonoDroid.Dialog;
using System.IO;

namespace Peldeto
{
    [Activity (WindowSoftInputMode=Android.Views.SoftInput.AdjustPan, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.KeyboardHidden, LaunchMode = global::Android.Content.PM.LaunchMode.SingleTop)] 
    public class GlossaryActivity : PeldetoDialogActivity
    {
        bool _firstPage = true;
        PeldetoGlossaryNavigationElement navElement;

        List<WordPair> GlossaryList = new List<WordPair>();
        int _startPos = 0;
        int _endPos;
        int _wordsPerPage = 20;

        private class WordPair {
            public string Native;
            public string Foreign;
        }

        public GlossaryActivity()
            : base()
        {
        }
        
        public override void OnLowMemory ()
        {
            GC.Collect (0);
            
            base.OnLowMemory ();
        }

        protected override void OnCreate (Bundle bundle)
        {
            // The root is built before base.OnCreate, so _firstPage lets that first
            // UpdateGlossaryPage skip ReloadData.
            InitializeRoot();
            base.OnCreate (bundle);
        }
        
        private void InitializeRoot()
        {
            _endPos = _wordsPerPage;
            string data = Intent.GetStringExtra ("Data");
         	Root = new RootElement("Peldeto Languages");
            
            StreamReader inputFile = new StreamReader (Assets.Open (LWGlobals.SelectedCourse + Path.DirectorySeparatorChar + "Text" + Path.DirectorySeparatorChar + data));
            
            // Each loop reads two lines; with an odd line count the last pair gets a null foreign
            // word.
            while (inputFile.Peek() > -1){
                string nativeWord = inputFile.ReadLine();
                string foreignWord = inputFile.ReadLine();
                GlossaryList.Add (new WordPair{Native=nativeWord, Foreign=foreignWord});
            }
            inputFile.Close();
            
            UpdateGlossaryPage();
        }
        
        private void UpdateGlossaryPage()
        {
            Root.Clear();
            PeldetoSection section = new PeldetoSection (LWGlobals.strLblGlossHead);
            // The loop also stops at Count, so an _endPos past the end of the list only shortens
            // the page.
            for (int iter=_startPos; iter<_endPos && iter<GlossaryList.Count; iter++){
                section.Add (new PeldetoResultElement (GlossaryList[iter].Native, GlossaryList[iter].Foreign, "",null,this));
            }

            navElement = new PeldetoGlossaryNavigationElement (LWGlobals.strLblNext, 
                                               LWGlobals.strLblBack2Menu, () => {
                // Previous with 45 pairs, from 40..45: start becomes 20 and end 40. A start of 0
                // or less resets the window to 0..20.
                _startPos -= _wordsPerPage;
                _endPos = _startPos + _wordsPerPage;
                if (_startPos <= 0){
                    _startPos = 0;
                    _endPos = _wordsPerPage;
                }
                UpdateGlossaryPage();
                }, 
                () => {
                // Next with 45 pairs: 0..20 becomes 20..40. Then 40+20 is not below 45, so start
                // moves to 40 and end to 45, and end equal to Count hides the next button.
                if (_endPos + _wordsPerPage < GlossaryList.Count){
                    _startPos += _wordsPerPage;
                    _endPos += _wordsPerPage;
                }
                else {
                    if (_startPos + _wordsPerPage < GlossaryList.Count)
                        _startPos += _wordsPerPage;
                    _endPos = GlossaryList.Count;
                }
                UpdateGlossaryPage();}, 
                () => { Finish ();
                    StartActivity (typeof(CourseMenuActivity));}, 
                _startPos != 0, 
                _endPos != GlossaryList.Count);
                
            section.Add (navElement);
            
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
