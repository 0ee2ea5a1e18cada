/*
 * Acts as the course chooser: it stores the screen size in LWGlobals, reads user settings, and
 * scans the Course assets for directories whose Text folder holds a config.txt or config.dat. Each
 * course found becomes a button that loads that course's configuration, sets the selected course,
 * level text and language filename, and opens Page1Activity. With no course found, the process
 * exits. Settings are written again on pause and on destroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MonoDroid.Dialog;
using System.IO;

namespace Peldeto
{
    [Activity(WindowSoftInputMode = SoftInput.AdjustPan)]
	public class MainMenuActivity : PeldetoDialogActivity
	{
		int intNumCourses;
		List<Course> courseList = new List<Course>();

		protected override void OnCreate(Bundle bundle)
		{
            LWGlobals.DefaultDisplay = this.WindowManager.DefaultDisplay;
            DisplayMetrics displayMetrics = new DisplayMetrics();
            LWGlobals.DefaultDisplay.GetMetrics(displayMetrics);
            LWGlobals.ScreenWidth = displayMetrics.WidthPixels;
            LWGlobals.ScreenHeight = displayMetrics.HeightPixels;
			InitializeRoot();
			base.OnCreate(bundle);
		}
		
		protected override void OnDestroy()
		{
			UserSettings.Write();
			base.OnDestroy();
		}
		
		protected override void OnPause()
		{
			base.OnPause();
			UserSettings.Write();
		}
		
		private void InitializeRoot()
		{
			// Read user settings
			UserSettings.ApplicationContext = this;
			UserSettings.Read();
			
			FindCourseDirs();
			
			PeldetoSection section = new PeldetoSection("Select a Course");
			// With no course to offer, the process ends at once, before any root is set.
			if (courseList.Count == 0)
			{
				System.Environment.Exit(0);
			}
			else
			{
				RootElement root = new RootElement ("Peldeto Languages");
				LWGlobals.blnEncryptedFiles = false;
				
				foreach (var course in courseList)
				{
					// Loads each course's config into the globals; each button reads its own
					// course's config again when tapped.
					LWGlobals.ReadConfigFile(this, course.Path);
					String caption = course.Name;
					String selectedCourse = course.Path;
					String selectedLevel = String.Format("Level {0}", course.Level);
					
					// The last character of strLangFilename is replaced by the last character of
					// the level text, so for Level 2 a filename XY1 becomes XY2.
					var courseButton = new ButtonElement (caption, () => { LWGlobals.ReadConfigFile(this, selectedCourse); LWGlobals.strLevel = selectedLevel; LWGlobals.SelectedCourse = selectedCourse; LWGlobals.strLangFilename = LWGlobals.strLangFilename.Substring(0,LWGlobals.strLangFilename.Length-1) + LWGlobals.strLevel.Substring(LWGlobals.strLevel.Length-1); StartNew(typeof(Page1Activity)); }, 24);
					section.Add(courseButton);
				}
				
				section.Add(new PeldetoLabelButtonElement("", LWGlobals.strLblExit, () => { System.Environment.Exit(0); }));
				root.Add(section);
				Root = root;
			}
		}		
		
		
		/// <summary>
		/// Static, so the Course asset listing is read only once per process, even if this activity
		/// is created again.
		/// </summary>
		private static string[] files = null;
		private void FindCourseDirs()
		{
			if(files == null)
			{
			files = Assets.List("Course");
			}

			courseList.Clear();
			var numLevels = 0;
			// Only look for the first MAX_COURSES courses
			foreach (var course in files)
			{
				string path = "Course" + Path.DirectorySeparatorChar + course;
				var courseFiles = Assets.List(path + Path.DirectorySeparatorChar + "Text");
				// The config name is matched in any letter case, and a directory with neither file
				// is skipped without using up a level number.
				if (!courseFiles.Any(s => s.ToLower() == "config.txt"))
				{
					if (!courseFiles.Any(s => s.ToLower() == "config.dat"))
					{
						continue;	// Not a course directory
					}
				}
				
				numLevels++;
				
				// Found the course files
				courseList.Add(new Course { Path = path, Name = course, Level = numLevels } );
				
				// The level is the position among valid courses, and at most MAX_COURSES are kept.
				if (numLevels == LWGlobals.MAX_COURSES)
				{
					break;
				}
			}			
		}		
	}
}
