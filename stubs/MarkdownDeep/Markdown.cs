// Replacement for MarkdownDeep (not served here): turns Markdown into HTML through Markdig's CommonMark pipeline
// (no extensions, so pipe tables stay text for the export's own table handling).
namespace MarkdownDeep
{
    public class Markdown
    {
        /// <summary>
        /// When above zero, only the opening paragraphs of the text, up to this many characters, are transformed;
        /// zero or less (the export sets -1) transforms the whole text.
        /// </summary>
        public int SummaryLength { get; set; }

        public string Transform(string str)
        {
            if (SummaryLength > 0)
            {
                var summary = new System.Text.StringBuilder();
                foreach (var paragraph in str.Replace("\r\n", "\n").Split("\n\n"))
                {
                    if (summary.Length > 0 && summary.Length + paragraph.Length > SummaryLength)
                    {
                        break;
                    }
                    summary.Append(paragraph).Append("\n\n");
                }
                str = summary.ToString();
            }

            return Markdig.Markdown.ToHtml(str);
        }
    }
}
