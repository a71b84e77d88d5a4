/*
 * String helpers for the Excel export: one cuts text to a maximum length, the other turns an enum
 * name into spaced lowercase words.
 */
using System.Text;
using Aspose.Cells;

namespace BellaTro.Explore.API.Export;

internal static class ExcelExportHelpers
{
    public static string TruncateText(string text, int maxLength)
    {
        // Null is returned unchanged; for "abcdef" with a maxLength of 4 the result is "abcd".
        if (text == null || text.Length < maxLength)
        {
            return text;
        }
        return text.Substring(0, maxLength);
    }

    public static string ToFormattedText(this Enum value)
    {
        var enumAsString = value.ToString();
        var enumTypeAsFormattedString = new StringBuilder();

        for (var i = 0; i < enumAsString.Length; i++)
        {
            // The i > 0 test keeps the first letter as it is, and each later capital becomes a
            // space plus its lowercase form, so "ExternalLink" becomes "External link".
            if (char.IsUpper(enumAsString[i]) && i > 0)
            {
                enumTypeAsFormattedString.Append(" ");
                enumTypeAsFormattedString.Append(char.ToLower(enumAsString[i]));
            }
            else
            {
                enumTypeAsFormattedString.Append(enumAsString[i]);
            }
        }

        return enumTypeAsFormattedString.ToString();
    }
}
