/*
 * Test kinds; ShowWordsActivity passes one as an int in the TestType intent extra.
 */
namespace Peldeto
{
    public enum TestType
    {
        ForeignToEnglish,
        EnglishToForeign,
        Gender,
        None
    }
}
