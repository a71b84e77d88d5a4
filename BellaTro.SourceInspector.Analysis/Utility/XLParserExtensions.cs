/*
 * Builds a parsed reference's external file: the path joined with the file name, or the file name
 * alone when no path is present.
 */
using XLParser;

namespace BellaTro.SourceInspector.Analysis.Utility;

public static class XLParserExtensions
{
    public static string? GetExternalFile(this ParserReference reference)
    {
        return reference.FilePath == null ? reference.FileName : Path.Combine(reference.FilePath, reference.FileName!);
    }
}
