/*
 * Small regex helpers: one returns a match through an out parameter, and one quotes sheet names
 * for formulas.
 */
using System.Text.RegularExpressions;

namespace BellaTro.Explore.Engine.Utility;

public static class RegexHelper
{
    public static bool IsMatch(string input, string pattern, out Match match)
    {
        match = Regex.Match(input, pattern, RegexOptions.Compiled);
        return match.Success;
    }

    public static string GetQuotedSheetName(string name)
    {
        // Any listed character, space included, forces quotes: "My Sheet" becomes "'My Sheet'",
        // while "Data" stays as it is.
        bool requiresQuotation = Regex.IsMatch(name, @"[\(\);\{\}#""=<>&\+\-\*/\\\^%, !]", RegexOptions.Compiled);
        return requiresQuotation ? $"'{name}'" : name;
    }
}
