// Replacement for Aspose.Cells (a commercial library that cannot be had here): cell styles as detached value
// objects. A Style is read from an NPOI cell style and written back as one (one NPOI style per distinct Style).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Aspose.Cells
{
    public class Style
    {
        internal Style()
        {
            Font = new Font();
            Borders = new BorderCollection();
        }

        public Font Font { get; private set; }

        public BorderCollection Borders { get; private set; }

        /// <summary>Custom number format; "" when the format is a built-in one.</summary>
        public string Custom
        {
            get => _custom ?? "";
            set => _custom = string.IsNullOrEmpty(value) ? null : value;
        }
        private string _custom;

        /// <summary>Built-in number format id (0 = General, 49 = "@").</summary>
        public int Number { get; set; }

        public TextAlignmentType HorizontalAlignment { get; set; } = TextAlignmentType.General;

        public BackgroundType Pattern { get; set; } = BackgroundType.None;

        /// <summary>Fill colour; <see cref="Color.Empty"/> when the cell has no fill.</summary>
        public Color ForegroundColor { get; set; } = Color.Empty;

        public int ForegroundArgbColor
        {
            get => ForegroundColor.ToArgb();
            set => ForegroundColor = Color.FromArgb(value);
        }

        public bool HasBorders => Borders.Any(b => b.LineStyle != CellBorderType.None);

        public bool IsLocked { get; set; } = true;

        public bool IsFormulaHidden { get; set; }

        /// <summary>
        /// Internal here, whereas Aspose.Cells exposes the quote prefix and text wrapping (as
        /// IsTextWrapped) as public Style properties.
        /// </summary>
        internal bool QuotePrefix { get; set; }

        internal bool WrapText { get; set; }

        internal Style Clone()
        {
            var copy = (Style)MemberwiseClone();
            copy.Font = Font.Clone();
            copy.Borders = Borders.Clone();
            return copy;
        }

        /// <summary>A text that is equal for two styles with the same formatting.</summary>
        internal string Signature() =>
            string.Join("|", Font.Signature(), Borders.Signature(), Custom, Number, HorizontalAlignment, Pattern,
                ForegroundColor.IsEmpty ? "" : ForegroundColor.ToArgb().ToString(), IsLocked, IsFormulaHidden, QuotePrefix, WrapText);

        public override bool Equals(object obj) => obj is Style other && other.Signature() == Signature();

        public override int GetHashCode() => Signature().GetHashCode();
    }

    public class Font
    {
        public string Name { get; set; } = "Calibri";

        public int Size { get; set; } = 11;

        public bool IsBold { get; set; }

        /// <summary>
        /// Internal here, whereas Aspose.Cells makes italic, strikeout and underline public Font
        /// properties, with underline as a FontUnderlineType rather than a byte.
        /// </summary>
        internal bool IsItalic { get; set; }

        internal bool IsStrikeout { get; set; }

        internal byte Underline { get; set; }

        /// <summary>Font colour; automatic (no colour) reads as black.</summary>
        public Color Color
        {
            get => _color.IsEmpty ? Color.Black : _color;
            set => _color = value;
        }
        private Color _color = Color.Empty;

        internal bool HasColor => !_color.IsEmpty;

        public int ArgbColor
        {
            get => Color.ToArgb();
            set => Color = Color.FromArgb(value);
        }

        internal Font Clone() => (Font)MemberwiseClone();

        internal string Signature() =>
            string.Join(",", Name, Size, IsBold, IsItalic, IsStrikeout, Underline, _color.IsEmpty ? "" : _color.ToArgb().ToString());
    }

    public class Border
    {
        internal Border(BorderType type)
        {
            Type = type;
        }

        internal BorderType Type { get; }

        public CellBorderType LineStyle { get; set; } = CellBorderType.None;

        /// <summary>
        /// Internal here, whereas Aspose.Cells exposes a border's colour as the public
        /// Border.Color.
        /// </summary>
        internal Color Color { get; set; } = Color.Empty;
    }

    public class BorderCollection : IEnumerable<Border>
    {
        private readonly Dictionary<BorderType, Border> _borders = new();

        public Border this[BorderType borderType]
        {
            get
            {
                if (!_borders.TryGetValue(borderType, out var border))
                {
                    border = new Border(borderType);
                    _borders[borderType] = border;
                }
                return border;
            }
        }

        internal BorderCollection Clone()
        {
            var copy = new BorderCollection();
            foreach (var pair in _borders)
            {
                copy[pair.Key].LineStyle = pair.Value.LineStyle;
                copy[pair.Key].Color = pair.Value.Color;
            }
            return copy;
        }

        internal string Signature() =>
            string.Join(",", _borders.Values.Where(b => b.LineStyle != CellBorderType.None).OrderBy(b => b.Type)
                .Select(b => $"{b.Type}:{b.LineStyle}:{(b.Color.IsEmpty ? 0 : b.Color.ToArgb())}"));

        public IEnumerator<Border> GetEnumerator() => _borders.Values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Which attributes of a style <see cref="Range.ApplyStyle"/> applies.</summary>
    public class StyleFlag
    {
        /// <summary>
        /// Only three flags exist in this stub, while Aspose.Cells's StyleFlag has one for each
        /// kind of style attribute.
        /// </summary>
        public bool FontBold { get; set; }

        public bool FontColor { get; set; }

        public bool HorizontalAlignment { get; set; }
    }

    /// <summary>A run of characters inside a cell's text with its own font (rich text).</summary>
    public class FontSetting
    {
        internal FontSetting(Cell cell, int startIndex, int length)
        {
            Cell = cell;
            StartIndex = startIndex;
            Length = length;
            Font = new Font();
            TextOptions = new Drawing.Texts.TextOptions();
        }

        internal Cell Cell { get; }

        internal int StartIndex { get; }

        internal int Length { get; }

        public Font Font { get; }

        public Drawing.Texts.TextOptions TextOptions { get; }
    }
}
