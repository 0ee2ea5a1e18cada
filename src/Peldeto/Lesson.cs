/*
 * Holds a lesson's question list, which stays null until LoadQuestions creates it empty; that
 * method returns false on every path.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Peldeto
{
	public class Lesson
	{
		private string _dataFileName;		// The full pathname including filename to the data file
		private List<Question> _questions;
		
		public Lesson ()
		{
		}
		
		public List<Question> Questions
		{
			get { return _questions; }
		}
	
		public bool LoadQuestions()
		{
			bool success = false;
			
			if (_questions == null)
			{
				_questions = new List<Question>();
			}
		
			return success;
		}
	}
}
