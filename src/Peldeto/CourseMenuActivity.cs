/*
 * Builds the section menu for the selected course. After reading the course configuration, it
 * looks in the course's Text assets for up to eleven numbered section files and adds a button for
 * each one found, plus a glossary button when a glossary file exists and an exit button. Tapping a
 * section reads every line of its file through the XORText decoding into the global lesson list
 * and resets the lesson position. It then finishes this activity and hands control to
 * LWGlobals.CheckNextStage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using MonoDroid.Dialog;

namespace Peldeto
{
	// Notes: 	In the AndroidManifest.xml we need to add...
	//				"ConfigurationChanges=ConfigChanges.Orientation | ConfigChanges.KeyboardHidden"
	//				... to prevent the app restarting each time the screen orientation is changed
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden, WindowSoftInputMode = Android.Views.SoftInput.AdjustPan, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
	public class CourseMenuActivity : PeldetoDialogActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			// Root is set before base.OnCreate, the same order the other menu activities use.
			InitializeRoot();
			base.OnCreate(bundle);
		}
		
		private void InitializeRoot()
		{
			RootElement root = new RootElement (LWGlobals.strLblMenuHead);
			PeldetoSection section = new PeldetoSection(LWGlobals.strLblMenuHead);
			
			// Course menu settings
			string pathname = LWGlobals.SelectedCourse;
			var courseFiles = Assets.List(pathname + Path.DirectorySeparatorChar + "Text");
			
			// Reset before reading the config; the scan below sets it again for each section file
			// it finds, so it ends holding the state of the last match.
			LWGlobals.blnEncryptedFiles = false;
			LWGlobals.ReadConfigFile(this, pathname);
			
			for (int i = 1; i <= 11; i++)
			{
				// With a language filename of XY1 and i = 3, this yields XY1_03; the checks below
				// compare its lowercased .dat and .txt forms with the asset names.
				var strFilename = LWGlobals.strLangFilename + "_" + i.ToString("D2");	// Format number with two digits
				var blnFound = false;
				if (courseFiles.Any(s => s == (strFilename + ".DAT").ToLower()))
				{
					strFilename = (strFilename + ".DAT").ToLower();
					blnFound = true;
					LWGlobals.blnEncryptedFiles = true;
				}
				// After a .dat match, strFilename already ends in .dat, so this test then looks
				// for a name ending in .dat.txt; a .dat file therefore wins over a .txt file with
				// the same number.
				if (courseFiles.Any(s => s == (strFilename + ".TXT").ToLower()))
				{
					strFilename = (strFilename + ".TXT").ToLower();
					blnFound = true;
					LWGlobals.blnEncryptedFiles = false;
				}
				
				if (blnFound)
				{
					LWGlobals.strDataFilename = strFilename;
					string strFullPathname = LWGlobals.SelectedCourse + Path.DirectorySeparatorChar + "Text";
					string strFullAudioPathname = LWGlobals.SelectedCourse + Path.DirectorySeparatorChar + "Audio";
					// strFilename and the two paths are declared inside the loop, so the tap
					// handler keeps this section's own values.
					var sectionButton = new PeldetoLabelButtonElement(string.Format("{0}) {1}", i, LWGlobals.strSectionTitles[i]), string.Format("Section {0}", i),
						delegate { 
							LWGlobals.LessonList.Clear();
							LWGlobals.twInstructFile = new StreamReader(this.Assets.Open(strFullPathname + Path.DirectorySeparatorChar + strFilename), System.Text.Encoding.UTF8);
							LWGlobals.strAudioPath = strFullAudioPathname;
							String strInstruct = LWGlobals.twInstructFile.ReadLine();
							
							while(strInstruct != null)
							{
								LWGlobals.LessonList.Add(XORText.XORString (LWGlobals.XOR_KEYWORD, XORText.ConvNums2Chars(ref strInstruct)));
								strInstruct = LWGlobals.twInstructFile.ReadLine();
							}
							
							LWGlobals.CurrentLessonLinePosition = 0;
							LWGlobals.LessonInProgress = true;
							
							// NOTE: IMPORTANT: We need to finish the CourseMenuActivity so that when the hardware back key is provided, the activity will not be called again.
							Finish();
							LWGlobals.CheckNextStage();
						}
					);
					section.Add(sectionButton);
				}
			}
			
			string strGlossaryFilename = LWGlobals.strLangFilename + "_GLOSS.TXT";
			// Asset names are compared in lowercase, and GlossaryActivity receives the lowercased
			// name.
			if (courseFiles.Any(s => s == strGlossaryFilename.ToLower()))
			{
				section.Add(new PeldetoLabelButtonElement(LWGlobals.strLblGloss, LWGlobals.strLblGloss, () => { PeldetoDialogActivity.StartNewActivity(typeof(GlossaryActivity), strGlossaryFilename.ToLower(), TestType.None, 0); } ));
			}			
				
			section.Add(new PeldetoLabelButtonElement("", LWGlobals.strLblExit, () => { StartNew(typeof(MainMenuActivity)); }));
			root.Add (section);
			
			Root = root;
		}
	}
}
