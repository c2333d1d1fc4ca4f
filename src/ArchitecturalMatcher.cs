using System.Text.RegularExpressions;

/// <summary>
/// This class exposes static methods related to Regular expression replacements.
/// </summary>
internal class ArchitecturalMatcher
{
    /// <summary>
    /// Both evaluators stay null until a caller assigns them.
    /// </summary>
    public static MatchEvaluator AddFeetEvaluator = null;
    public static MatchEvaluator AddInchEvaluator = null;        
    
    /// <summary>
    /// Puts a zero-feet part in front of the match, e.g. 6" becomes 0' 6".
    /// </summary>
    public static string AddFeet(Match m)
    {
        //Replace with "0'"
        return "0' " + m.ToString();
    }

    /// <summary>
    /// Appends an inch mark, e.g. 5 becomes 5".
    /// </summary>
    public static string AddInch(Match m)
    {
        return m.ToString() + "\"";
    }
}
