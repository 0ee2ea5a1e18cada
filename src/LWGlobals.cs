using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Text;
using Android.Media;
using System.IO;
using Peldeto;

/// <summary>
/// Shared course state and course-file readers. The lesson screens read and write these fields
/// directly, so calls must happen in course order.
/// </summary>
static class LWGlobals
{

    public static string CONFIG_FILE_BASE_NAME = "Text" + Path.DirectorySeparatorChar +
                                                 "config";

    public const string TEXT_PATH = "Text";
    public const string AUDIO_PATH = "Audio";
    public const string STR_VERSION_LABEL = "Version";
    public const int NUM_SECTIONS = 12;
    public const double BTN_TOP = 0.92;

    public const double EXIT_BTN_TOP = BTN_TOP;
    public const double EXIT_BTN_LEFT = 0.8;
    public const string XOR_KEYWORD = "Peldeto 2002";
    /// <summary>
    /// Up to this many courses can be offered.
    /// </summary>
    public const int MAX_COURSES = 5;//maximum number of courses available
    public static string[] arrAnswers = new String[11];        
    public struct t_recWord
    {
        public string strEnglish;
        //< English Word
        public string strForeign;
        //< Foreign Word
        public string strPhonetic;
        //< Phonetic Transcription
        public string strImage;
        //< Keyword Image
        public string strGenderPrefix;
        //< Prefix of the Gender
        public string strGender;
        //< Gender
        public string strNB;
        //< Nota Bene - Nota Bene
    }
    /// <summary>
    /// Fixed size of 11; word indexes beyond 10 throw.
    /// </summary>
    public static t_recWord[] arrWords = new t_recWord[11];
    /// <summary>
    /// Index 0 is unused, so 13 slots hold the 12 sections.
    /// </summary>
    public static string[] strSectionTitles = new String[13];
    /// <summary>
    /// Indexed by the gender digit from the course file, 1 to 8; slot 0 stays empty.
    /// </summary>
    public static string[] arrGenderPrefixes = new String[9];
    public static string[] arrGenderSexes = new String[9];//this is just to make reporting easier

    //State of the current Lesson (i.e. Peldeto Course):
    public static int CurrentLessonLinePosition = 0;//line in LessonList
    public static int CurrentGenderPosition = 0;//keeps track of which word we're asking about in intro activity 
    public static int StartOfTestPosition = 0;//so we can return to the test on failure, without having to report back to configForm
    public static int NextLessonLinePosition = 0;//to take us to the next stage without reporting back to configForm - a bit of a hack...
    public static List<string> LessonList = new List<string>();//description of the current stage in the course
    public static List<string> AnswerList = new List<string>();//gathers the students answers for grading at end of test

    public static bool StageInProgress = false;
    public static bool LessonInProgress = false;

    public static string strLblSkip = "Skip";

    public static string strLanguage;
    public static float sngConfigVersion;
    public static string strLangFilename;
    public static string strLblNext;
    public static TextReader twInstructFile;
    public static string strCoursesFilename;
    public static string strCourseTitle;
    public static string strProgramTitle;
    public static string strLangCons1;
    public static string strLangCons2;
    public static string strLangCons3;
    public static string strCoAuthor1;
    public static string strCoAuthor2;
    public static string strLevel;
    public static string strLblCpyrt;
    public static string strLblLangCons;
    public static string strLblSoftCons1;
    public static string strLblSoftConsURL1;
    public static string strLblSoftCons2;
    public static string strLblSoftConsURL2;
    public static string strLblRgts;
    public static string strLblSoftwareBy;
    public static string strLblInCollaborationWith;
    public static string strLblCnds;
    public static string strLblMenuHead;
    public static string strLblSctn;
    public static string strLblGloss;
    public static string strLblExit;
    public static string strLblAudio;
    public static string strLblBack2Menu;
    public static string strLblTheFrgn;
    public static string strLblIs;
    public static string strLblImage;
    public static string strLblWhatFrgn;
    public static string strLblWhatNatv;
    public static string strLblHereGend;
    public static string strLblTheGend;
    public static string strLblWhatFrgnGend;
    public static string strLblSctnEnd;
    public static string strLblClckNext;
    public static string strLblNatv;
    public static string strLblAnsHead;
    public static string strLblClckFrgn;
    public static string strLblGlossHead;
    public static string strLblPrint;
    public static string strSndFlLang;
    private const string strSndFlEng = "ENG";

    /// <summary>
    /// Starts the activity for the lesson-list entry at CurrentLessonLinePosition. An empty entry
    /// ends the course, and an unknown code starts nothing.
    /// </summary>
    public static void CheckNextStage()
    {
        // We can receive text from the lesson list, or event from the 'Next' button
        string selection = LessonList[CurrentLessonLinePosition];

        // If we came from the 'Next' button and strMode was last a 'g' (basically, if we just
        // did words and then gender, and are now about to start a test) then skip the 't' value
        // because those aren't tests, they are just introductions to the test options (eg English to Foreign, Listening, etc)
        if (strMode == "g" && selection == "t")
        {
            // skip over the transition page as we don't want to see that from the sentences
            CurrentLessonLinePosition += 2;
            // Throws if the jump of two runs past the end of LessonList.
            selection = LessonList[CurrentLessonLinePosition];
        }

        switch (selection)
        {
            case "":
                strMode = "f";
                PeldetoDialogActivity.StartNewActivity(typeof(FinalActivity), string.Empty, TestType.None, 0);
                break;
            case "i":
                strMode = "i";
                PeldetoDialogActivity.StartNewActivity(typeof(ShowInstructionsActivity), string.Empty, TestType.None, 0);
                break;
            case "w":
                strMode = "w";
                PeldetoDialogActivity.StartNewActivity(typeof(ShowWordsActivity), string.Empty, TestType.None, 6);
                break;
            case "t":
                strMode = "t";
                // Rewinds six lines behind the next position and moves that position on by two.
                // Example: if NextLessonLinePosition is 10, the test resumes from line 4 and the
                // next pass starts from 12.
                CurrentLessonLinePosition = NextLessonLinePosition - 6;
                //Go round again
                NextLessonLinePosition = NextLessonLinePosition + 2;
                PeldetoDialogActivity.StartNewActivity(typeof(ShowTestsActivity), string.Empty, TestType.EnglishToForeign, 6);
                break;
            case "g":
                strMode = "g";
                PeldetoDialogActivity.StartNewActivity(typeof(GendersActivity), string.Empty, TestType.None, 4);
                break;
            case "se":
            case "sf":
                strMode = "s_t";
                PeldetoDialogActivity.StartNewActivity(typeof(ShowSentencesActivity), selection, TestType.None, 4);
                break;
        }
    }

    /// <summary>
    /// Reads lines of the form digit+prefix until a "*" line. For example, "4la" stores "la" at
    /// slot 4 as Feminine. A digit of 0 or 9 is stored with no sex. A non-digit first character, or
    /// the end of the file before "*", throws.
    /// </summary>
    public static void ReadGenderPrefixes(ref TextReader twGendersFile)
    {
        int implicitGender = 0;
        string prefix = null;
        string strLine = null;
        // read in all the prefixes until the *
        strLine = XORText.ReadFileLine(ref twGendersFile);
        while (strLine != "*")
        {
            implicitGender = Convert.ToInt32(strLine.Substring(0, 1));
            prefix = strLine.Substring(1);
            arrGenderPrefixes[implicitGender] = prefix;
            switch (implicitGender)
            {
                case gdMale:
                case gdMaleContracted:
                case gdMalePlural:
                    arrGenderSexes[implicitGender] = "Masculine"; //this is just to make reporting easier
                    break;
                case gdFemale:
                case gdFemaleContracted:
                case gdFemalePlural:
                    arrGenderSexes[implicitGender] = "Feminine";
                    break;
                case gdNeuter:
                    arrGenderSexes[implicitGender] = "Neuter";
                    break;
                case gdPlural:
                    arrGenderSexes[implicitGender] = "Plural";
                    break;
            }
            strLine = XORText.ReadFileLine(ref twGendersFile);
        }
    }

    /// <summary>
    /// Maps a full gender name to its short label using only the first letter. Unknown letters give
    /// ""; an empty string throws.
    /// </summary>
    public static string ShortGender(string strFullGender)
    {
        string strShortGend = null;
        strShortGend = "";
        switch (strFullGender.Substring(0, 1))
        {
            case "M":
                strShortGend = "Masc";
                break;
            case "F":
                strShortGend = "Fem";
                break;
            case "N":
                strShortGend = "Neut";
                break;
            case "P":
                strShortGend = "Plu";
                break;
        }
        return strShortGend;
    }

    /// <summary>
    /// Skips one heading line, then stores titles from index 1 until a "*" line. More titles than
    /// the array can hold throw an index error.
    /// </summary>
    public static void GetSectionTitles(ref TextReader twTitlesFile, ref string[] strSectionTitles)
    {
        string txt = null;
        int intSection = 0;

        // Slot 0 is never filled.
        intSection = 0; //we don't use 0 as an index - just added it in in case we change our mind later.

        //get rid of purely cosmetic first string
        txt = XORText.ReadFileLine(ref twTitlesFile);

        //read in all the titles until the *
        txt = XORText.ReadFileLine(ref twTitlesFile);
        while (txt != "*")
        {
            intSection = intSection + 1;
            strSectionTitles[intSection] = txt;
            txt = XORText.ReadFileLine(ref twTitlesFile);
        }
    }

    /// <summary>
    /// Labels for course files older than config version 4. The lines that include strLanguage must
    /// run after strLanguage has been read.
    /// </summary>
    public static void DefaultLabelStrings()
    {
        //insert program's default labels here
        strLblCpyrt = "Copyright";
        strLblLangCons = "Language Consultant:";
        strLblSoftCons1 = "Brightfield Studio";
        strLblSoftConsURL1 = "http://www.brightfield.example";
        strLblSoftwareBy = " Software by ";
        strLblInCollaborationWith = " in collaboration with ";
        strLblSoftCons2 = "Harbour Code Works";
        strLblSoftConsURL2 = "http://www.harbourcodeworks.example";
        strLblNext = "Next >>";
        strLblRgts = "The right of Dr Alex Morgan to be identified as the author of this work has been asserted in accordance with sections 77 and 78 of the Copyright Designs and Patents Act 1988.";
        strLblCnds = "Conditions of Sale: This course is sold subject to the condition that it shall not, by way of trade or otherwise, be lent, re-sold, hired out or otherwise circulated in any form.";
        strLblMenuHead = "Table of Contents";
        strLblSctn = "Section";
        strLblGloss = "Glossary";
        strLblExit = "Exit";
        strLblAudio = "Play audio";
        strLblBack2Menu = "Menu";
        strLblClckNext = "Click Menu to return to the course menu.";
        strLblTheFrgn = "The " + strLanguage + " for";
        strLblIs = "is ";
        strLblImage = "Imagine";
        strLblWhatFrgn = "What is the " + strLanguage + " for:";
        strLblWhatNatv = "What is the English for:";
        strLblHereGend = "Here are the genders for the words you have just learned";
        strLblTheGend = "The gender of";
        strLblWhatFrgnGend = "What is the " + strLanguage + " and gender for:";
        strLblSctnEnd = "This is the end of the section.";
        strLblNatv = "English";
        strLblAnsHead = "Your Answer";
        strLblClckFrgn = "Click on the " + strLanguage + " word to hear the word spoken";
        strLblGlossHead = "Glossary";
        strLblPrint = "Print";
    }

    /// <summary>
    /// The labels are positional: each line maps to a fixed field. Adding or dropping a line in the
    /// file shifts every label after it. The strLine reads take up heading lines in the file.
    /// </summary>
    public static void ReadLabelStrings(ref TextReader twLabelsFile)
    {
        string strLine = null;
        //version info
        strLine = XORText.ReadFileLine(ref twLabelsFile);
        strLblCpyrt = XORText.ReadFileLine(ref twLabelsFile);
        strLblLangCons = XORText.ReadFileLine(ref twLabelsFile);
        strLblSoftCons1 = XORText.ReadFileLine(ref twLabelsFile);
        strLblNext = XORText.ReadFileLine(ref twLabelsFile);
        strLblRgts = XORText.ReadFileLine(ref twLabelsFile);
        strLblCnds = XORText.ReadFileLine(ref twLabelsFile);
        //button text
        strLine = XORText.ReadFileLine(ref twLabelsFile);
        strLblMenuHead = XORText.ReadFileLine(ref twLabelsFile);
        strLblSctn = XORText.ReadFileLine(ref twLabelsFile);
        strLblGloss = XORText.ReadFileLine(ref twLabelsFile);
        strLblExit = XORText.ReadFileLine(ref twLabelsFile);
        strLine = XORText.ReadFileLine(ref twLabelsFile);
        strLblAudio = XORText.ReadFileLine(ref twLabelsFile);
        strLblBack2Menu = XORText.ReadFileLine(ref twLabelsFile);
        strLblTheFrgn = XORText.ReadFileLine(ref twLabelsFile);
        strLblIs = XORText.ReadFileLine(ref twLabelsFile);
        strLblImage = XORText.ReadFileLine(ref twLabelsFile);
        strLblWhatFrgn = XORText.ReadFileLine(ref twLabelsFile);
        strLblWhatNatv = XORText.ReadFileLine(ref twLabelsFile);
        strLblHereGend = XORText.ReadFileLine(ref twLabelsFile);
        strLblTheGend = XORText.ReadFileLine(ref twLabelsFile);
        strLblWhatFrgnGend = XORText.ReadFileLine(ref twLabelsFile);
        strLblSctnEnd = XORText.ReadFileLine(ref twLabelsFile);
        strLblClckNext = XORText.ReadFileLine(ref twLabelsFile);
        //heading strings
        strLine = XORText.ReadFileLine(ref twLabelsFile);
        strLblNatv = XORText.ReadFileLine(ref twLabelsFile);
        strLblAnsHead = XORText.ReadFileLine(ref twLabelsFile);
        strLblClckFrgn = XORText.ReadFileLine(ref twLabelsFile);
        strLine = XORText.ReadFileLine(ref twLabelsFile);
        strLblGlossHead = XORText.ReadFileLine(ref twLabelsFile);
        strLblPrint = XORText.ReadFileLine(ref twLabelsFile);
    }

    /// <summary>
    /// Reads the course config from the file system. It fills the language, authors, genders,
    /// section titles and labels in the exact order the file lists them.
    /// </summary>
    public static void ReadConfigFile()
    {

        string strLine = null;
        string strConfigFile = null;


        //populate the arrSectionTitles array

        if (blnEncryptedFiles)
        {
            strConfigFile = CONFIG_FILE_BASE_NAME + ".DAT";
        }
        else
        {
            strConfigFile = CONFIG_FILE_BASE_NAME + ".TXT";
        }

        // Only the success path closes this reader; an exception while reading leaves it open.
        twConfigFile = new StreamReader(strConfigFile);

        //both the language sound files will always need to be there...

        strSndFlLang = strSndFlEng;
        // read the first line
        strLine = XORText.ReadFileLine(ref twConfigFile);

        //strip the version number and convert it to a float
        float.TryParse(strLine.Substring(8), out sngConfigVersion);

        strAudioPath = "Audio/";

        strLanguage = XORText.ReadFileLine(ref twConfigFile);
        strLevel = XORText.ReadFileLine(ref twConfigFile);

        //co-authors are read here
        strLine = XORText.ReadFileLine(ref twConfigFile);
        strLine = XORText.ReadFileLine(ref twConfigFile);
        if (strLine != "*")
        {
            strCoAuthor1 = strLine;

            strLine = XORText.ReadFileLine(ref twConfigFile);
            if (strLine != "*")
            {
                strCoAuthor2 = strLine;
                strLine = XORText.ReadFileLine(ref twConfigFile);
            }
        }

        // Heading line for the language consultants, up to three, also ending with "*".
        strLine = XORText.ReadFileLine(ref twConfigFile);
        //language consultant is read in here
        strLine = XORText.ReadFileLine(ref twConfigFile);
        if (strLine != "*")
        {
            strLangCons1 = strLine;
            strLine = XORText.ReadFileLine(ref twConfigFile);
            if (strLine != "*")
            {
                strLangCons2 = strLine;
                strLine = XORText.ReadFileLine(ref twConfigFile);
                if (strLine != "*")
                {
                    strLangCons3 = strLine;
                    strLine = XORText.ReadFileLine(ref twConfigFile);
                }
            }
        }

        strLine = XORText.ReadFileLine(ref twConfigFile);
        // Gender prefixes and section titles are optional blocks, but they must appear in this
        // order: "g" and then "t".
        if (strLine == "g")
        {
            ReadGenderPrefixes(ref twConfigFile);
            strLine = XORText.ReadFileLine(ref twConfigFile);
        }
        if (strLine == "t")
        {
            //read in the titles for the sections
            GetSectionTitles(ref twConfigFile, ref strSectionTitles);
        }
        strProgramTitle = XORText.ReadFileLine(ref twConfigFile);
        strCourseTitle = XORText.ReadFileLine(ref twConfigFile);
        strLangFilename = XORText.ReadFileLine(ref twConfigFile);

        //adds current level number to the filename, so that all levels and languages can be
        //specified in the one config file.
        strLangFilename = strLangFilename + "_l" + strLevel.Substring(strLevel.Length - 1);

        strCoursesFilename = XORText.ReadFileLine(ref twConfigFile);
        // Only files of version 4 or later carry label strings and the sound flag. Older files
        // keep the English sound setting set above.
        if (sngConfigVersion >= 4)
        {
            //labels that the file does not carry keep their defaults
            DefaultLabelStrings();
            //before this, no language sound is used
            ReadLabelStrings(ref twConfigFile);
            //read the flag to determine whether this course uses the language sound
            strSndFlLang = XORText.ReadFileLine(ref twConfigFile);
        }
        else
        {
            //a very old file - use current default settings
            DefaultLabelStrings();
        }

        twConfigFile.Close();
    }

    /// <summary>
    /// Same format as the overload above, but read as UTF-8 from the APK assets of the course
    /// folder given by aitem. The finally block closes the reader even when parsing fails.
    /// </summary>
    public static void ReadConfigFile(Activity aActivity, string aitem)
    {
        string strLine = null;
        string strConfigFile = null;
        
        //populate the arrSectionTitles array

        if (blnEncryptedFiles)
        {
            strConfigFile = aitem + Path.DirectorySeparatorChar + CONFIG_FILE_BASE_NAME + ".dat";
        }
        else
        {
            strConfigFile = aitem + Path.DirectorySeparatorChar + CONFIG_FILE_BASE_NAME + ".txt";
        }

        // The encrypted name here ends in lower-case ".dat", unlike the overload above. Asset
        // names are case-sensitive.
        twConfigFile = new StreamReader(aActivity.Assets.Open(strConfigFile), Encoding.UTF8);

        try
        {
            //both the language sound files will always need to be there...

            strSndFlLang = strSndFlEng;
            // read the first line
            strLine = XORText.ReadFileLine(ref twConfigFile);

            //strip the version number and convert it to a float
            float.TryParse(strLine.Substring(8), out sngConfigVersion);

            strAudioPath = "Audio/";

            strLanguage = XORText.ReadFileLine(ref twConfigFile);
            strLevel = XORText.ReadFileLine(ref twConfigFile);

            //co-authors are read here
            strCoAuthor1 = strCoAuthor2 = null;
            strLine = XORText.ReadFileLine(ref twConfigFile);
            strLine = XORText.ReadFileLine(ref twConfigFile);
            if (strLine != "*")
            {
                strCoAuthor1 = strLine;

                strLine = XORText.ReadFileLine(ref twConfigFile);
                if (strLine != "*")
                {
                    strCoAuthor2 = strLine;
                    strLine = XORText.ReadFileLine(ref twConfigFile);
                }
            }

            strLine = XORText.ReadFileLine(ref twConfigFile);
            //language consultant is read in here
            strLangCons1 = strLangCons2 = strLangCons3 = null;
            strLine = XORText.ReadFileLine(ref twConfigFile);
            if (strLine != "*")
            {
                strLangCons1 = strLine;
                strLine = XORText.ReadFileLine(ref twConfigFile);
                if (strLine != "*")
                {
                    strLangCons2 = strLine;
                    strLine = XORText.ReadFileLine(ref twConfigFile);
                    if (strLine != "*")
                    {
                        strLangCons3 = strLine;
                        strLine = XORText.ReadFileLine(ref twConfigFile);
                    }
                }
            }

            strLine = XORText.ReadFileLine(ref twConfigFile);
            if (strLine == "g")
            {
                ReadGenderPrefixes(ref twConfigFile);
                strLine = XORText.ReadFileLine(ref twConfigFile);
            }
            if (strLine == "t")
            {
                //read in the titles for the sections
                GetSectionTitles(ref twConfigFile, ref strSectionTitles);
            }
            strProgramTitle = XORText.ReadFileLine(ref twConfigFile);
            strCourseTitle = XORText.ReadFileLine(ref twConfigFile);
            strLangFilename = XORText.ReadFileLine(ref twConfigFile);

            //adds current level number to the filename, so that all levels and languages can be
            //specified in the one config file.
            strLangFilename = strLangFilename + "_l" + strLevel.Substring(strLevel.Length - 1);

            strCoursesFilename = XORText.ReadFileLine(ref twConfigFile);
            // Version gate: label strings and the sound flag exist only from version 4.
            if (sngConfigVersion >= 4)
            {
                //labels that the file does not carry keep their defaults
                DefaultLabelStrings();
                //before this, no language sound is used
                ReadLabelStrings(ref twConfigFile);
                //read the flag to determine whether this course uses the language sound
                strSndFlLang = XORText.ReadFileLine(ref twConfigFile);
            }
            else
            {
                //a very old file - use current default settings
                DefaultLabelStrings();
            }
        }
        finally
        {
            twConfigFile.Close();
        }
    }
    
    public static int intNumWords;
    public static string strMode; //This variable determines which mode we're in.
    //MODES:
    //   w : ShowWordsActivity which presents the words to start with
    //       followed by:
    //   g : present introduction to gender of words
    //       followed by:
    //   t : (ShowTestActivity) Test - one word at a time - about to be presented
    //       followed by:
    //   s : (ShowScoreActivity) Score on previous test (about to be presented)
    //       then back to test

    public static string strDataFilename = null;
    /// <summary>
    /// Switches every ReadFileLine call between plain text and the digit-encoded XOR format. It
    /// must be set before any config file is read.
    /// </summary>
    public static bool blnEncryptedFiles = false;
    public static bool bolAudio;
    public static string strAudioPath;

    public static TextReader twConfigFile = null;

    public static int lngKeybLayout;

    /// <summary>
    /// A single player shared by all screens.
    /// </summary>
    public static MediaPlayer PeldetoMediaPlayer = new MediaPlayer();

    public static float sngFontSize = 0.0f;

    /* gender level constants */
    const int gdMale = 1;
    const int gdMaleContracted = 2;
    const int gdMalePlural = 3;
    const int gdFemale = 4;
    const int gdFemaleContracted = 5;
    const int gdFemalePlural = 6;
    const int gdNeuter = 7;
    const int gdPlural = 8;


    public static string SelectedCourse;
 
    public static Android.Views.Display DefaultDisplay;

	/// <summary>
	/// The amound that the screen layout is scaled by.
	/// Eg. it the screen is 320 wide, then the scale is 1 for the original screen width (320x240).
	/// </summary>
	public static int ScreenScale = 1;

    /// <summary>
    /// Width of the screen - scaled appropriately.
    /// </summary>
    public static int ScreenWidth = 320;

    /// <summary>
    /// Height of the screen - scaled appropriately.
    /// </summary>
    public static int ScreenHeight = 240;      

}
