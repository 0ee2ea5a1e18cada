/*
 * Holds one course's descriptive settings, with defaults for the credit, rights and navigation
 * texts that configuration can override. The lesson list stays null until LoadLessons creates it.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using MonoDroid.Dialog;

namespace Peldeto
{
	public class Course
	{
		public Course ()
		{
			// Both name lists start empty rather than null, so callers can add to them straight
			// away.
			CoAuthors = new List<String>();
			LanguageConsultants = new List<String>();
			
			// Set defaults to be overidden by configuration
			Copyright = "Copyright";
			SoftwareConsultantName = "Software by Sample Code Works";
			SoftwareConsultantURL = "http://www.samplecodeworks.example";
			Next = "Next >>";
			Rights = "The right of Dr Alex Example to be identified as the author of this work has been asserted in accordance with sections 77 and 78 of the Copyright Designs and Patents Act 1988.";
			ConditionsOfSale = "Conditions of Sale: This course is sold subject to the condition that it shall not, by way of trade or otherwise, be lent, re-sold, hired out or otherwise circulated in any form.";    
		}
		
		/// <summary>
		/// Null until LoadLessons runs, so Lessons returns null before that call.
		/// </summary>
		private List<Lesson> _lessons;
		
		public List<Lesson> Lessons
		{
			get { return _lessons; }
		}

		public int Level { get; set; }
		
		public string Name { get; set; }
		
		public string Path { get; set; }
		
		public string ProgramTitle { get; set; }
		
		public string CourseTitle { get; set; }
		
		public List<string> CoAuthors { get; set; }
		
		public string Copyright { get; set; }

		public const string LANGUAGE_CONSULTANT = "Language Consultant:";
		
		public List<string> LanguageConsultants { get; set; }
		
		public string SoftwareConsultantName { get; set; }
		
		public string SoftwareConsultantURL { get; set; }
		
		public string Rights { get; set; }
		
		public string ConditionsOfSale { get; set; }
		
		public string Next { get; set; }
		
		public string LanguageFilename { get; set; }
		
		public string CoursesFilename { get; set; }

		public float ConfigurationVersion { get; set; }
		
		/// <summary>
		/// Only makes sure the lesson list exists, creating it empty on the first call and keeping
		/// it on later ones; the result is false on every path, so it does not report whether
		/// anything was loaded.
		/// </summary>
		public bool LoadLessons()
		{
			bool success = false;

			if (_lessons == null)
			{
				_lessons = new List<Lesson>();
			}
		
			return success;
		}
	}
}
