// Replacement for Aspose.Cells (a commercial library that cannot be had here): text options of a run of characters.
namespace Aspose.Cells.Drawing.Texts
{
    /// <summary>
    /// Only the colour is kept here, unlike Aspose, whose text options also carry font settings
    /// such as name and size.
    /// </summary>
    public class TextOptions
    {
        /// <summary>The colour of the text.</summary>
        public System.Drawing.Color Color { get; set; }
    }
}
