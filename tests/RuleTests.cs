/*
 * Checks the rules beneath the screens: XOR line encoding and comment handling, config parsing for
 * version 4 and older files, gender prefixes, reloading audio, the glossary Menu tap, and course
 * discovery. Encode and ReadLine wrap the XORText calls. ReadConfig writes a config into a new
 * asset folder and loads it into LWGlobals' static fields, which the assertions then read.
 * TwoCourses builds a two-course asset tree from the sample files for the course tests. Because
 * LWGlobals is static, a test that sets blnEncryptedFiles puts it back in finally, and runs do not
 * overlap.
 */
using System.IO;
using System.Linq;
using Android;
using Android.App;
using Android.Content.Res;
using Peldeto;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Every line goes through the same writer with the app's key, so the result is the whole
    /// encoded file text in line order.
    /// </summary>
    static string Encode(params string[] lines)
    {
        TextWriter writer = new StringWriter();
        foreach (var line in lines)
        {
            var text = line;
            XORText.WriteXORFileLine(LWGlobals.XOR_KEYWORD, ref writer, ref text);
        }
        return writer.ToString();
    }

    /// <summary>
    /// ReadFileLine returns the first line that is not a comment, reading plain text or XOR text
    /// according to LWGlobals.blnEncryptedFiles, as the encrypted case below shows.
    /// </summary>
    static string ReadLine(string file)
    {
        TextReader reader = new StringReader(file);
        return XORText.ReadFileLine(ref reader);
    }

    [Fact]
    public void XorLinesReadBackAndCommentsAreSkippedOrCutInBothModes()
    {
        var encoded = Encode("Le chien dort.", "");
        // The 14-character line becomes 42 digits and the empty line stays empty, and "\r" is
        // removed first so that any line ending matches.
        Assert.Matches(@"^\d{42}\n\n$", encoded.Replace("\r", ""));
        TextReader reader = new StringReader(encoded);
        // Reading back with the same key gives the lines in order, including the empty one.
        Assert.Equal("Le chien dort.", XORText.ReadXORFileLine(LWGlobals.XOR_KEYWORD, ref reader));
        Assert.Equal("", XORText.ReadXORFileLine(LWGlobals.XOR_KEYWORD, ref reader));

        // Lines starting with "|" are skipped, text from a "|" onward is cut together with the
        // spaces before it, and only one line is consumed.
        Assert.Equal("le chien", ReadLine("| a comment\n|another\nle chien   | masculine\nnext\n"));
        // A trailing space with no comment after it is kept, which prefixes such as "la " rely on.
        Assert.Equal("le ", ReadLine("le \n"));
        try
        {
            // The flag is static, so finally restores it before any other test reads files.
            LWGlobals.blnEncryptedFiles = true;
            // After decoding, the same skipping and cutting rules apply.
            Assert.Equal("chat", ReadLine(Encode("| skipped", "chat  | cut")));
        }
        finally
        {
            LWGlobals.blnEncryptedFiles = false;
        }
    }

    /// <summary>
    /// Builds the label block that ends a version 4 config, one label per line in fixed order, with
    /// next as the fifth line so tests can see which value reaches strLblNext.
    /// </summary>
    static string Labels(string next)
    {
        return "Version\nCopyright\nConsultant:\nStudio\n" + next + "\nRights\nConditions\nButtons\nContents\nSection\nGlossary\nExit\nLesson\nAudio\nMenu\n"
            + "Le francais pour\nest\nImaginez\nWhat French:\nWhat English:\nHere genders\nGender of\nWhat gender:\nEnd.\nClick Menu.\nHeadings\nEnglish\nAnswer\nClick word\nGlossary strings\nGlossaire\nPrint\nY\n";
    }

    /// <summary>
    /// The config goes to C/Text/config.txt and is read for course folder "C", and its results land
    /// in LWGlobals' static fields.
    /// </summary>
    static void ReadConfig(string config)
    {
        var assets = Phone.NewFolder();
        Directory.CreateDirectory(Path.Combine(assets, "C", "Text"));
        File.WriteAllText(Path.Combine(assets, "C", "Text", "config.txt"), config);
        LWGlobals.ReadConfigFile(new Activity { Assets = new AssetManager(assets) }, "C");
    }

    [Fact]
    public void ConfigFromVersionFourCarriesLabelsAllNamesAndBothBlocks()
    {
        // Each block ends with "*", "g" opens the gender prefixes and "t" opens the section
        // titles.
        ReadConfig("Version 4.0\nFrench\nLevel 3\nAuthors\nAnn One\nBen Two\n*\nConsultants\nCy A\nDi B\nEd C\n*\n"
            + "g\n4la \n*\nt\nTitles\nFirst\nSecond\n*\nProgram\nCourse\nFRE\ncourses.txt\n" + Labels("Suivant"));
        Assert.Equal(new[] { "Ann One", "Ben Two", "Cy A", "Di B", "Ed C" },
            new[] { LWGlobals.strCoAuthor1, LWGlobals.strCoAuthor2, LWGlobals.strLangCons1, LWGlobals.strLangCons2, LWGlobals.strLangCons3 });
        // The leading digit is the index, so "4la " sets index 4 to "la " with its trailing space.
        Assert.Equal("la ", LWGlobals.arrGenderPrefixes[4]);
        // Titles start at index 1.
        Assert.Equal(new[] { "First", "Second" }, LWGlobals.strSectionTitles.Skip(1).Take(2));
        Assert.Equal("Program", LWGlobals.strProgramTitle);
        // The file name joins the language code, "_l" and the number from "Level 3".
        Assert.Equal("FRE_l3", LWGlobals.strLangFilename);
        Assert.Equal("courses.txt", LWGlobals.strCoursesFilename);
        Assert.Equal("Suivant", LWGlobals.strLblNext);
        Assert.Equal("Le francais pour", LWGlobals.strLblTheFrgn);
        Assert.Equal("Glossaire", LWGlobals.strLblGlossHead);
        Assert.Equal("Y", LWGlobals.strSndFlLang);
        // This label is set even though the config text holds no link.
        Assert.Equal("http://www.harbourcodeworks.example", LWGlobals.strLblSoftConsURL2);
    }

    [Fact]
    public void ConfigBelowVersionFourTakesDefaultLabelsAndSkipsMissingBlocks()
    {
        // A version 3 file has no gender or label block, and single authors and consultants still
        // fill the first slots.
        ReadConfig("Version 3.0\nGerman\nLevel 2\nAuthors\nAnn Solo\n*\nConsultants\nCy Only\n*\nt\nTitles\nErste\n*\nProgram\nKurs\nGER\nkurse.txt\n");
        Assert.Equal("Ann Solo", LWGlobals.strCoAuthor1);
        Assert.Equal("Cy Only", LWGlobals.strLangCons1);
        Assert.Equal("Erste", LWGlobals.strSectionTitles[1]);
        Assert.Equal("Kurs", LWGlobals.strCourseTitle);
        Assert.Equal("GER_l2", LWGlobals.strLangFilename);
        // Below version 4 the labels take defaults, with the foreign label built from the language
        // line.
        Assert.Equal("Next >>", LWGlobals.strLblNext);
        Assert.Equal("The German for", LWGlobals.strLblTheFrgn);
        Assert.Equal("ENG", LWGlobals.strSndFlLang);

        // Empty author and consultant blocks and a "-" in place of "t" skip those entries, yet the
        // program, course and labels after them are still read.
        ReadConfig("Version 4.0\nGerman\nLevel 1\nAuthors\n*\nConsultants\n*\ng\n7das \n*\n-\nProgram\nKurs\nGER\nkurse.txt\n" + Labels("Weiter"));
        Assert.Equal("das ", LWGlobals.arrGenderPrefixes[7]);
        Assert.Equal("Program", LWGlobals.strProgramTitle);
        Assert.Equal("Weiter", LWGlobals.strLblNext);
    }

    [Fact]
    public void GenderPrefixesAndShortGenders()
    {
        // The comment line is skipped, "|elided" is cut and "*" ends the block.
        TextReader reader = new StringReader("| prefixes\n2l'\n5l'|elided\n8les \n*\n");
        LWGlobals.ReadGenderPrefixes(ref reader);
        Assert.Equal(new[] { "l'", "l'", "les " }, new[] { LWGlobals.arrGenderPrefixes[2], LWGlobals.arrGenderPrefixes[5], LWGlobals.arrGenderPrefixes[8] });
        // The index, not the prefix text, sets the gender, so the two "l'" entries get different
        // genders.
        Assert.Equal(new[] { "Masculine", "Feminine", "Plural" }, new[] { LWGlobals.arrGenderSexes[2], LWGlobals.arrGenderSexes[5], LWGlobals.arrGenderSexes[8] });
        // Four gender names map to short tags, and any other name maps to an empty string.
        Assert.Equal(new[] { "Masc", "Fem", "Neut", "Plu", "" }, new[] { "Masculine", "Feminine", "Neuter", "Plural", "Other" }.Select(LWGlobals.ShortGender));
    }

    [Fact]
    public void AnAudioElementLoadsItsClipAgainAfterAnotherElementPlayed()
    {
        Phone.Start();
        // Both elements play on the top activity, and dog must load its clip again after cat
        // plays, so three plays are recorded.
        var dog = new PeldetoAudioElement("", "Course/French/Audio/dog", Device.Top);
        var cat = new PeldetoAudioElement("", "Course/French/Audio/cat", Device.Top);
        dog.Play();
        cat.Play();
        dog.Play();
        Assert.Equal(new[] { "Course/French/Audio/dog.wav", "Course/French/Audio/cat.wav", "Course/French/Audio/dog.wav" }, Device.Played);
    }

    [Fact]
    public void OneTapOfMenuOnAFullSecondGlossaryPageOpensOneCourseMenu()
    {
        var assets = Phone.NewFolder();
        var text = Directory.CreateDirectory(Path.Combine(assets, "Course", "French", "Text")).FullName;
        foreach (var file in Directory.GetFiles(Path.Combine(Phone.SampleAssets, "Course", "French", "Text")))
            File.Copy(file, Path.Combine(text, Path.GetFileName(file)));
        // With 45 pairs, the second page holds pairs 21 to 40 and has Next as well as Previous.
        File.AppendAllText(Path.Combine(text, "fre_l1_gloss.txt"), string.Concat(Enumerable.Range(1, 20).Select(i => "word" + i + "\nmot" + i + "\n")));
        Phone.Start(assets);
        Phone.OpenCourseMenu();
        Phone.Tap("Glossary");
        Phone.Tap("Next >>");
        Phone.Tap("Menu");
        // Had the Menu tap opened two course menus, Back would show the second one instead of
        // closing the app.
        Device.Back();
        Assert.True(Device.Closed);
    }

    /// <summary>Course French: section 1 as .dat, section 3 as .txt, no section 2, no courses file.
    /// Course Spanish, read after it, with other titles and fewer co-authors and consultants.</summary>
    static string TwoCourses()
    {
        var assets = Phone.NewFolder();
        var sample = Path.Combine(Phone.SampleAssets, "Course", "French", "Text");
        var french = Directory.CreateDirectory(Path.Combine(assets, "Course", "French", "Text")).FullName;
        var spanish = Directory.CreateDirectory(Path.Combine(assets, "Course", "Spanish", "Text")).FullName;
        var config = File.ReadAllText(Path.Combine(sample, "config.txt"));
        // The French config gains a third co-author and a third consultant.
        File.WriteAllText(Path.Combine(french, "config.txt"), config.Replace("Sam Ortega\n", "Sam Ortega\nLena Roux\n").Replace("Marc Petit\n", "Marc Petit\nPaul Blanc\n"));
        // Section 1 exists only as a .dat file with plain text copied from the sample's section 2.
        File.Copy(Path.Combine(sample, "fre_l1_02.txt"), Path.Combine(french, "fre_l1_01.dat"));
        // Section 3 is written XOR-encoded into a .txt file.
        File.WriteAllText(Path.Combine(french, "fre_l1_03.txt"), Encode("i", "Only this.", "*", ""));
        // The Spanish config keeps one co-author and replaces the two consultants with one.
        File.WriteAllText(Path.Combine(spanish, "config.txt"), config.Replace("French", "Spanish").Replace("FRE", "SPA")
            .Replace("Sam Ortega", "Ana Ruiz").Replace("Claire Dubois\nMarc Petit\n", "Rosa Gil\n"));
        return assets;
    }

    [Fact]
    public void EachCourseShowsItsOwnConfigAndAMissingCoursesFileStillLeadsOn()
    {
        Phone.Start(TwoCourses());
        Phone.Tap("French");
        Assert.Contains("Beginners' French\n", Phone.Screen);
        Phone.Tap("Next >>");
        Phone.Tap("Next >>");
        Phone.Tap("Next >>");
        // With no courses file, the info page has no Skip and no text, only Next.
        Assert.Equal("== InfoActivity ==\n[1] Next >>\n", Phone.Screen);
        Phone.Tap("Next >>");
        Assert.True(Phone.Shows("CourseMenuActivity"));
        // Starting again makes the main menu list the courses anew and read Spanish's config.
        Phone.Start(TwoCourses());
        Phone.Tap("Spanish");
        Assert.Contains("Alex R. Morgan\n    Ana Ruiz\n[", Phone.Screen);
        Phone.Tap("Next >>");
        // A missing second consultant leaves an indented empty line.
        Assert.Contains("Dr Alex Morgan\n    \n    Language Consultant: Rosa Gil\n[1]", Phone.Screen);
    }

    [Fact]
    public void CourseMenuFindsDatAndTxtSectionsAndSkipsAMissingNumber()
    {
        Phone.Start(TwoCourses());
        Phone.Tap("French");
        for (int i = 0; i < 4; i++)
            Phone.Tap("Next >>");
        // The missing section 2 gets no entry and item numbers run on, and section 3 has no title,
        // so its heading is just "3)".
        Assert.Equal("== CourseMenuActivity ==\nTable of Contents\n1) Animals and home\n[1] Section 1\n3)\n[2] Section 3\n[3] Exit\n", Phone.Screen);
        Phone.Tap("Section 1");
        // The .dat section is read, showing the copied text.
        Assert.Contains("Two words for the table.", Phone.Screen);
        Phone.Tap("Menu");
        Phone.Tap("Section 3");
        // Section 3 has only its instruction page, so Next leads straight to the end page.
        Phone.Tap("Next >>");
        Assert.True(Phone.Shows("FinalActivity"));
    }
}
