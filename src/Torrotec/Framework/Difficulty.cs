/*
 * Ranks difficulty from None through Easy to VeryVeryVeryVeryHard, eight values in all.
 */
namespace Torrotec.Framework
{
    public enum Difficulty
    {
        None,
        Easy,
        Moderate,
        Hard,
        VeryHard,
        VeryVeryHard,
        VeryVeryVeryHard,
        VeryVeryVeryVeryHard
    }
}
