/*
 * Runs Regex.Match once and reports success, also returning the Match object.
 */
using System.Text.RegularExpressions;

namespace BellaTro.SourceInspector.Engine.Utility;

public static class RegexHelper
{
    public static bool IsMatch(string input, string pattern, out Match match)
    {
        return (match = Regex.Match(input, pattern)).Success;
    }
}
