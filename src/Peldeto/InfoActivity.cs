/*
 * Shows the course information pages one at a time inside a single root, each page ending with a
 * Next button that moves on to the following page number. Paging starts at 4: when the courses
 * file is listed under Text, page 4 reads it through the shared LWGlobals.twInstructFile and then
 * appends each '#'-separated part of an intro file, if one is present. Pressing Next there reaches
 * 5, which finishes this activity and opens the course menu. GetPage5 steps through the intro
 * parts kept in introSectionSplit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using MonoDroid.Dialog;
using System.IO;

namespace Peldeto
{
	// Notes: 	In the AndroidManifest.xml we need to add...
	//				"ConfigurationChanges=ConfigChanges.Orientation | ConfigChanges.KeyboardHidden"
	//				... to prevent the app restarting each time the screen orientation is changed
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden, WindowSoftInputMode = Android.Views.SoftInput.AdjustPan, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
	public class InfoActivity : PeldetoDialogActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			// Root has to be built before base.OnCreate, which builds the list from it; swapping
			// the two calls would leave the base with no root.
			InitializeRoot();
			base.OnCreate(bundle);
		}
		
		/// <summary>
		/// Lets ShowNextPage skip ReloadData on its first call, which runs inside InitializeRoot
		/// before base.OnCreate.
		/// </summary>
		bool		_firstPage = true;
		int			_page = 4;
		
		int currentIntroSection = 0;
		string[] introSectionSplit;
		
		String _strPathName;
		Boolean _haveCoursesFile = false;
		string[] _courseFileList;
		
		private void ShowNextPage(int aPage)
		{
			Root.Clear();
			Section section = null;
			switch (aPage)
			{
				case 1:
					section = GetPage1();
					break;
				case 2:
					section = GetPage2();
					break;
				case 3:
					section = GetPage3();
					break;
				case 4:
					// Without the courses file, this page holds only the Next button added below.
					section = new PeldetoSection("");
					if (_haveCoursesFile)
					{
						LWGlobals.blnEncryptedFiles = false;
						LWGlobals.twInstructFile = new StreamReader(Assets.Open(_strPathName + Path.DirectorySeparatorChar + LWGlobals.strCoursesFilename.ToLower()), System.Text.Encoding.UTF8);
						section = GetPage4();
						
						string introFile = (LWGlobals.strLangFilename + "_INTRO.TXT").ToLower();
						if (_courseFileList.Any(s => s == introFile))
						{
							LWGlobals.blnEncryptedFiles = false;
							LWGlobals.twInstructFile.Close();
							LWGlobals.twInstructFile = new StreamReader(Assets.Open(_strPathName + Path.DirectorySeparatorChar + introFile), System.Text.Encoding.UTF8);
							var introFileString = LWGlobals.twInstructFile.ReadToEnd();
							// The intro file is read whole and split on '#', so text with two
							// markers gives three intro elements, including any empty piece at
							// either end.
							introSectionSplit = introFileString.Split('#');
							// Add each intro section to the page
							foreach (var introSection in introSectionSplit)
							{
								section.Add(new PeldetoIntroStringElement(introSection));
							}
						}
					}
					break;
			}
			
			// aPage is the lambda's captured copy of the parameter, so incrementing it only
			// chooses the next page; reaching 5 ends this activity.
			section.Add(new PeldetoLabelButtonElement("", LWGlobals.strLblNext, () => 
			{ 
				aPage++; 
				if (aPage == 5) 
				{ 
					Finish();
					StartNew(typeof(CourseMenuActivity)); 
				} 
				else
				{ 
					ShowNextPage(aPage); 
				} 
			}));
			Root.Add(section);
			
			if (_firstPage)
				_firstPage = false;
			else
				ReloadData();
		}
		
		private void InitializeRoot()
		{
			// Check if we have the courses file
			_strPathName = LWGlobals.SelectedCourse + Path.DirectorySeparatorChar + "Text";
			_courseFileList = Assets.List(_strPathName);
			_haveCoursesFile = _courseFileList.Any (s => s == LWGlobals.strCoursesFilename.ToLower());
			
			// Compose the info root
			Root = new RootElement ("Peldeto Languages");
			ShowNextPage(_page);
		}
		
		protected Section GetPage1()
		{
			// The header is the second '/'-separated segment of SelectedCourse, which is the
			// course directory name for a path of the form Course/name.
			PeldetoSection section = new PeldetoSection(LWGlobals.SelectedCourse.Split ('/')[1]);
			section.Add(new PeldetoStringElement(LWGlobals.strProgramTitle));
			section.Add(new PeldetoStringElement(LWGlobals.strCourseTitle));
			section.Add(new PeldetoStringElement(LWGlobals.strLevel));
			// The author line starts with a fixed name and adds each non-empty co-author on its
			// own line.
			string authors = "Alex T. Example";
			if (!string.IsNullOrEmpty(LWGlobals.strCoAuthor1))
				authors = authors + Environment.NewLine + LWGlobals.strCoAuthor1;
			if (!string.IsNullOrEmpty(LWGlobals.strCoAuthor2))
				authors = authors + Environment.NewLine + LWGlobals.strCoAuthor2;
			section.Add(new PeldetoStringElement(authors));
			return section;
		}
		
		protected Section GetPage2()
		{
			PeldetoSection section = new PeldetoSection("Copyright");
			section.Add(new PeldetoStringElement(LWGlobals.strLblCpyrt + " © Dr Alex Example"));
			// Each of up to three language consultants gets its own line, added only when the name
			// is non-empty.
			if (!string.IsNullOrEmpty(LWGlobals.strLangCons1))
				section.Add(new PeldetoStringElement(LWGlobals.strLblLangCons + " " + LWGlobals.strLangCons1));
			if (!string.IsNullOrEmpty(LWGlobals.strLangCons2))
				section.Add(new PeldetoStringElement(LWGlobals.strLblLangCons + " " + LWGlobals.strLangCons2));
			if (!string.IsNullOrEmpty(LWGlobals.strLangCons3))
				section.Add(new PeldetoStringElement(LWGlobals.strLblLangCons + " " + LWGlobals.strLangCons3));
			section.Add(new PeldetoHtmlElement(LWGlobals.strLblSoftCons2, LWGlobals.strLblSoftConsURL2));			
			section.Add(new PeldetoStringElement("In Collaboration With"));
			section.Add(new PeldetoHtmlElement(LWGlobals.strLblSoftCons1, LWGlobals.strLblSoftConsURL1));
			return section;
		}
		
		protected Section GetPage3()
		{
			PeldetoSection section = new PeldetoSection("Author Rights");
			section.Add(new PeldetoStringElement(LWGlobals.strLblRgts));
			section.Add(new PeldetoStringElement(LWGlobals.strLblCnds));
			return section;
		}
		
		/// <summary>
		/// Reads from the global reader, which must already be open on the courses file. The first
		/// line becomes an element of its own, and the following lines, up to a '*' or '#' line,
		/// are joined into one block.
		/// </summary>
		protected Section GetPage4()
		{
			PeldetoSection section = new PeldetoSection("");
			section.Add(new PeldetoLabelButtonElement("", LWGlobals.strLblSkip, () => { StartNew(typeof(CourseMenuActivity)); }));
			var textLine = string.Empty;
			// Intro
			textLine = XORText.ReadFileLine(ref LWGlobals.twInstructFile);
			section.Add(new PeldetoStringElement(textLine));
			
			textLine = XORText.ReadFileLine(ref LWGlobals.twInstructFile);
			string strInfo = "";
			int emptyLines = 0;
			int numLines = 0;
			while (textLine != "*" & textLine != "#")
			{
				// Runs of blank lines shrink to one: for the lines a, blank, blank, b, the block
				// becomes a, newline, newline, b, newline, since only the first blank in a run
				// adds a line break.
				if (string.IsNullOrEmpty(textLine))
				{
					emptyLines++;
					if (emptyLines < 2)
					{
						strInfo += Environment.NewLine;
					}
				}
				else
				{
					emptyLines = 0;
					strInfo = strInfo + textLine + Environment.NewLine;
				}
				textLine = XORText.ReadFileLine(ref LWGlobals.twInstructFile);
				numLines++;
			}
			
			// A closing '*' is stored as the global mode; a closing '#' leaves the mode unchanged.
			if (textLine == "*")
			{
				LWGlobals.strMode = textLine;
			}
			
			section.Add(new PeldetoStringElement(strInfo, 22));
			return section;
		}
		
		/// <summary>
		/// Replaces the root with one intro part and a Next button that moves to the next part in
		/// introSectionSplit. Past the last part, it resets the index to 0 and starts the course
		/// menu.
		/// </summary>
		protected void GetPage5(string sectionText)
		{
			Root.Clear();
			PeldetoSection section = new PeldetoSection (LWGlobals.SelectedCourse.Split ('/')[1]);
			section.Add (new PeldetoStringElement(sectionText, 22));
			section.Add (new ButtonElement (LWGlobals.strLblNext, () => {
				currentIntroSection = currentIntroSection + 1;
				if(currentIntroSection < introSectionSplit.Count())
				{
					 GetPage5(introSectionSplit[currentIntroSection]);
				}
				else
				{	
					// Restart
					currentIntroSection = 0;
					StartActivity(typeof(CourseMenuActivity));
				}
				
			}));
			Root.Add(section);
			ReloadData();
		}
		
		protected Section GetPage6()
		{
			Section section = new Section();
			return section;
		}
	}
}
