/*
 * Drives the app through the Phone helpers and the Device, reading each screen as text and tapping
 * numbered items by their labels. The tests follow the user's path: main menu, credit and info
 * pages, course menu, glossary, a section's word pages, its tests, the gender pages and sentence
 * tests, and the end page. Each test calls Phone.Start first, which clears the main menu's cached
 * asset listing and starts on the sample assets with a new data folder. ThroughEnglishToForeign is
 * shared setup, and played audio is checked through Device.Played.
 */
using System.IO;
using System.Linq;
using Android;
using Xunit;

/// <summary>One test a job, on the sample course.</summary>
public class JobTests
{
    [Fact]
    public void MainMenuListsTheCoursesAndExitAndBackClosesTheApp()
    {
        Phone.Start();
        // A screen starts with a "== Activity ==" header, and each tappable item appears as a "[n]
        // label" line.
        Assert.Equal("== MainMenuActivity ==\nSelect a Course\n[1] French\n[2] Exit\n", Phone.Screen);
        // Back on the first activity leaves nothing open, so the app closes.
        Device.Back();
        Assert.True(Device.Closed);
    }

    [Fact]
    public void CreditAndInfoPagesLeadToTheCourseMenu()
    {
        Phone.Start();
        Phone.Tap("French");
        // The first credit page lists the title, level and co-authors, with every name after the
        // first indented by four spaces.
        Assert.Contains("Peldeto Languages\nBeginners' French\nLevel 1\nAlex R. Morgan\n    Sam Ortega\n", Phone.Screen);
        Phone.Tap("Next >>");
        Assert.Contains("Language Consultant: Claire Dubois\n    Language Consultant: Marc Petit\n", Phone.Screen);
        Phone.Tap("Next >>");
        Assert.Contains("Author Rights\nThe right of Dr Alex Morgan", Phone.Screen);
        Phone.Tap("Next >>");
        var info = Phone.Screen;
        // Skip comes before the info text, and blank lines in that text keep their four-space
        // indent.
        Assert.StartsWith("== InfoActivity ==\n[1] Skip\nAbout this course\nThis course teaches you", info);
        Assert.Contains("\n    \n    The genders come", info);
        Assert.Contains("\nRead each word aloud as you learn it.\nCome back to a section", info);
        // Next at the end of the info page leads to the course menu, which is the same place that
        // Skip leads to.
        Phone.Tap("Next >>");
        Assert.True(Phone.Shows("CourseMenuActivity"));
    }

    [Fact]
    public void CopyrightLinkOpensItsWebPageAndBackReturns()
    {
        Phone.Start();
        Phone.Tap("French");
        Phone.Tap("Next >>");
        Phone.Tap("Harbour Code Works");
        Assert.Equal("== PeldetoHtmlActivity == Harbour Code Works in collaboration with Brightfield Studio\nhttp://www.harbourcodeworks.example\n", Phone.Screen);
        // The web page activity sits on top of the second credit page, so Back returns to it.
        Device.Back();
        Assert.True(Phone.Shows("Page2Activity"));
    }

    [Fact]
    public void CourseMenuListsSectionsWithTitlesAndExitReturnsToMainMenu()
    {
        Phone.Start();
        Phone.OpenCourseMenu();
        // Each section with a title gets an "n) title" line above its item, and the item numbers
        // run on through Glossary and Exit.
        Assert.Equal("== CourseMenuActivity ==\nTable of Contents\n1) Animals and home\n[1] Section 1\n2) Food\n[2] Section 2\nGlossary\n[3] Glossary\n[4] Exit\n", Phone.Screen);
        Phone.Tap("Exit");
        Assert.True(Phone.Shows("MainMenuActivity"));
    }

    [Fact]
    public void GlossaryShowsTwentyPairsAPage()
    {
        Phone.Start();
        Phone.OpenCourseMenu();
        Phone.Tap("Glossary");
        var first = Phone.Screen;
        // The first page holds twenty pairs, here from apple to school, with Next and Menu but no
        // Previous.
        Assert.Contains("\napple\npomme\n", first);
        Assert.Contains("\nschool\necole\n[1] Next >>\n[2] Menu\n", first);
        Phone.Tap("Next >>");
        // The last five pairs fill the second page, so it has Previous but no Next.
        Assert.Equal("== GlossaryActivity ==\nGlossary\nsea\nmer\nsun\nsoleil\ntable\ntable\ntree\narbre\nwater\neau\n[1] << Previous\n[2] Menu\n", Phone.Screen);
        Phone.Tap("<< Previous");
        // Previous rebuilds the first page exactly as it was.
        Assert.Equal(first, Phone.Screen);
        Phone.Tap("Menu");
        Assert.True(Phone.Shows("CourseMenuActivity"));
    }

    [Fact]
    public void SectionShowsInstructionsThenWordsWithTheirClips()
    {
        Phone.Start();
        Phone.OpenSection(1);
        Assert.Contains("Learn these three words.\n    Picture each image as you read it.\n[1] Next >>", Phone.Screen);
        Phone.Tap("Next >>");
        // A word page shows the English word, an "is" item with the foreign word and its
        // pronunciation, a hint and the speaker item, and opening the page plays the word's clip.
        Assert.Equal("== ShowWordsActivity ==\nAnimals and home\nThe French for\n    dog\n[1] is \n    chien [shyen]\nImagine a dog on a chain\n[2] audioon\n[3] Next >>\n[4] Menu\n", Phone.Screen);
        Assert.Equal(new[] { "Course/French/Audio/dog.wav" }, Device.Played);
        Phone.Tap("Next >>");
        // The words come in the order dog, house, cat, so two taps reach cat, whose page adds a
        // note.
        Phone.Tap("Next >>");
        Assert.Contains("A cat is also a pet.", Phone.Screen);
        Assert.Equal("Course/French/Audio/cat.wav", Device.Played.Last());
    }

    [Fact]
    public void ForeignToEnglishTestShowsAnswersAndResults()
    {
        Phone.Start();
        // The test asks the words last first, so its first question is cat.
        Phone.ThroughWords();
        Assert.Contains("What is the English for:\n    chat [sha]\n[2] \n", Phone.Screen);
        Phone.Answer("kat");
        // After Next, the typed answer shows as text and the correct word takes the entry's place
        // as item 2.
        Assert.Contains("\nkat\n[2] cat\n", Phone.Screen);
        // Counting the clips first lets the next assertion check only what the tap played.
        var played = Device.Played.Count;
        Phone.Tap("What is the English for:");
        Assert.Equal(new[] { "Course/French/Audio/cat.wav" }, Device.Played.Skip(played));
        Phone.Tap("Next >>");
        Phone.AnswerAll("house", "dog");
        var results = Phone.Screen;
        Assert.StartsWith("== ShowTestResultsActivity ==\nEnglish\nFrench\nYour Answer\n", results);
        // Results follow section order rather than question order, and each row has the English
        // word, the foreign word as an item and the answer exactly as typed.
        Assert.Contains("dog\n[1] chien\ndog\nhouse\n[2] maison\nhouse\ncat\n[3] chat\nkat\n", results);
        Phone.Tap("chat");
        Assert.Equal("Course/French/Audio/cat.wav", Device.Played.Last());
    }

    [Fact]
    public void EnglishToForeignTestFollowsTheResults()
    {
        Phone.Start();
        Phone.ThroughWords();
        // Passing the first test's results opens the English-to-foreign test, which again starts
        // with cat.
        Phone.AnswerAll("cat", "house", "dog");
        Phone.Tap("Next >>");
        Assert.Contains("What is the French for:\n    cat\n", Phone.Screen);
        Phone.Answer("chat");
        // The correct answer that is shown includes its pronunciation.
        Assert.Contains("\nchat [sha]\n", Phone.Screen);
        Phone.Tap("Next >>");
        Phone.AnswerAll("maison", "chien");
        Assert.Contains("dog\n[1] chien\nchien\nhouse\n[2] maison\nmaison\ncat\n[3] chat\nchat\n", Phone.Screen);
    }

    /// <summary>
    /// Both word tests are answered and their results passed, which leaves the app on the first
    /// gender page, dog.
    /// </summary>
    static void ThroughEnglishToForeign()
    {
        Phone.ThroughWords();
        Phone.AnswerAll("cat", "house", "dog");
        Phone.Tap("Next >>");
        Phone.AnswerAll("chat", "maison", "chien");
        Phone.Tap("Next >>");
    }

    [Fact]
    public void GendersThenTheGenderTestAndItsResults()
    {
        Phone.Start();
        ThroughEnglishToForeign();
        Assert.Contains("The gender of\n    The dog\n[1] is Masculine\n    le chien\nImagine a dog with a moustache\n", Phone.Screen);
        Phone.Tap("Next >>");
        // A gender page may add a note after its hint.
        Assert.Contains("The house\n[1] is Feminine\n    la maison\nImagine a house in a dress\nMaison ends in -on but is feminine.\n", Phone.Screen);
        Phone.Tap("Next >>");
        // These taps pass the cat page and open the gender test.
        Phone.Tap("Next >>");
        Assert.Contains("What is the French and gender for:\n    The cat\n", Phone.Screen);
        Phone.Answer("le chat (Masc)");
        Assert.Contains("\nle chat (Masc)\n[1] le chat (Masc)\n", Phone.Screen);
        Phone.Tap("Next >>");
        Phone.AnswerAll("la maison", "le chien (Masc)");
        // The correct answer in the results always carries a short gender tag, while the user's
        // answer stays as typed.
        Assert.Contains("dog\n[1] le chien (Masc)\nle chien (Masc)\nhouse\n[2] la maison (Fem)\nla maison\ncat\n[3] le chat (Masc)\nle chat (Masc)\n", Phone.Screen);
    }

    [Fact]
    public void SentenceTestsThenTheEndPageLeadBackToTheCourseMenu()
    {
        Phone.Start();
        ThroughEnglishToForeign();
        // Three taps pass the three gender pages.
        for (int i = 0; i < 3; i++)
            Phone.Tap("Next >>");
        Phone.AnswerAll("le chat", "la maison", "le chien");
        Phone.Tap("Next >>");
        Assert.Contains("What is the English for: \n     Le chien dort.\n", Phone.Screen);
        Phone.Answer("The dog is asleep.");
        // The expected translation is shown under the typed one even when they differ.
        Assert.Contains("\nThe dog is asleep.\nThe dog sleeps.\n", Phone.Screen);
        Phone.Tap("Next >>");
        Phone.AnswerAll("The house is big.");
        Assert.Contains("What is the French for: \n     The cat eats.\n", Phone.Screen);
        Phone.AnswerAll("Le chat mange.");
        Assert.Equal("== FinalActivity ==\nEND\nThis is the end of the section.\nClick Menu to return to the course menu.\n[1] Menu\n", Phone.Screen);
        Phone.Tap("Menu");
        Assert.True(Phone.Shows("CourseMenuActivity"));
    }

    [Fact]
    public void SpeakerTurnsAudioOffAndTheSettingIsKeptAfterARestart()
    {
        // Both starts share this data folder, so the audio setting saved in the first run is read
        // by the second.
        var data = Phone.NewFolder();
        Phone.Start(data: data);
        Phone.OpenSection(1);
        Phone.Tap("Next >>");
        Phone.Tap("Next >>");
        Phone.Tap("audioon");
        Assert.Contains("[2] audiooff\n", Phone.Screen);
        Phone.Tap("Next >>");
        // With audio off, the house page plays nothing on opening, but tapping "is" still plays
        // its clip.
        Phone.Tap("is ");
        Assert.Equal(new[] { "Course/French/Audio/dog.wav", "Course/French/Audio/house.wav" }, Device.Played);

        // The restart clears Device.Played.
        Phone.Start(data: data);
        Phone.OpenSection(1);
        Phone.Tap("Next >>");
        Assert.Contains("[2] audiooff\n", Phone.Screen);
        // With audio still off, opening the dog page plays nothing.
        Assert.Empty(Device.Played);
    }
}
