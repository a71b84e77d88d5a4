// Replacement for MarkdownDeep (not served here): converts Markdown through Markdig's CommonMark pipeline (no
// extensions, so the lines of a pipe table stay lines for the export's own table handling).
namespace MarkdownDeep
{
    public class Markdown
    {
        /// <summary>Zero transforms the text into HTML; any other value (the export sets -1) renders plain text.</summary>
        public int SummaryLength { get; set; }

        public string Transform(string str) =>
            SummaryLength == 0 ? Markdig.Markdown.ToHtml(str) : Markdig.Markdown.ToPlainText(str);
    }
}
