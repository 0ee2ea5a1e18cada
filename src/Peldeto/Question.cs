/*
 * Plain data holder for one question's texts, including the correct answer and the answer the user
 * gave.
 */
namespace Peldeto
{
	public class Question
	{
		public Question ()
		{
		}

		public string CorrectAnswer{get; set;}

		public string English { get; set; }
	
		public string Foreign { get; set; }
		
		public string Gender { get; set; }
		
		public string GenderPrefix { get; set; }
		
		public string Visualisation { get; set; }
		
		public string NB { get; set; }
		
		public string Phonetic { get; set; }
		
		public string UserAnswer { get; set; }
	}
}
