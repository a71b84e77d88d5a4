/*
 * Sorts the cells of one worksheet into per-category range maps, one map for each
 * CellClassification value, all created up front in the constructor. A caller feeds cells one at a
 * time to InspectCell, which can add the same cell to many maps: value type, formula state,
 * errors, protection, invisible values, sensitive text and spacing. Finish must run after the last
 * cell, because it derives the Empty map from NonEmpty at that moment. GetCellMaps then returns
 * the live dictionary rather than a copy.
 */
using System.Drawing;
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.Analysis.Implementation;

public class CellAnalysis
{
    private readonly Workbook _workbook;
    /// <summary>
    /// Set once per worksheet. When true, invisible-value checks ignore conditional formatting and
    /// compare only the cell's own style colors.
    /// </summary>
    private readonly bool _skipConditionalFormatRules;
    private readonly Dictionary<CellClassification, CellRangeMap> _cellMaps;

    public CellAnalysis(Worksheet worksheet)
    {
        _workbook = worksheet.Workbook;

        // Skip conditional formatting rules if there are more than 1000 conditional formatting ranges
        _skipConditionalFormatRules = worksheet.ConditionalFormattings.Sum(x => x.RangeCount) > 1000;

        // Initialize the cell maps
        _cellMaps = new ();
        // Every enum value gets a map here, so lookups by classification never miss. Empty holds
        // an empty map until Finish replaces it.
        foreach (CellClassification cellClassification in Enum.GetValues(typeof(CellClassification)))
        {
            _cellMaps[cellClassification] = new (worksheet);
        }
    }

    public void InspectCell(Cell cell)
    {
        // Nonempty, data and formula
        bool isFormula = cell.Formula != null;
        bool isData = cell.Value != null;
        // A cell is nonempty when it has a formula or a value. Data excludes formula cells, so a
        // formula cell with a computed value lands in Formula but never in Data.
        if (isFormula || isData) {
            _cellMaps[CellClassification.NonEmpty].AddCell(cell);
        }

        if (!isFormula && isData) {
            _cellMaps[CellClassification.Data].AddCell(cell);
        }

        if (isFormula) {
            _cellMaps[CellClassification.Formula].AddCell(cell);
        }

        // Number, text, datetime and checkbox
        if (cell.Type == CellValueType.IsNumeric) {
            _cellMaps[CellClassification.Number].AddCell(cell);
        }

        if (cell.Type == CellValueType.IsString) {
            _cellMaps[CellClassification.Text].AddCell(cell);
        }

        if (cell.Type == CellValueType.IsDateTime) {
            _cellMaps[CellClassification.DateTime].AddCell(cell);
        }

        if (cell.Type == CellValueType.IsBool) {
            _cellMaps[CellClassification.Boolean].AddCell(cell);
        }

        // Error
        if (cell.Type == CellValueType.IsError || (isFormula && cell.Formula.Contains("#REF!")))
        {
            // A formula whose text still contains #REF! counts as an error even when its value is
            // not an error type. Cells carrying an embedded image are kept out of the Error map in
            // both cases.
            if (cell.EmbeddedImage == null)
            {
                _cellMaps[CellClassification.Error].AddCell(cell);
            }
        }

        // Hidden and unlocked
        var style = cell.IsStyleSet ? _workbook.GetStyleInPool(cell.SharedStyleIndex) : null;
        // Style is null when the cell has no style set. That switches off the hidden, unlocked and
        // invisible checks below, and the number-format-49 branch of the numeric-text check.
        if (isFormula && style != null && style.IsFormulaHidden) {
            _cellMaps[CellClassification.HiddenFormula].AddCell(cell);
        }

        if (isFormula && style != null && !style.IsLocked) {
            _cellMaps[CellClassification.UnlockedFormula].AddCell(cell);
        }

        // Invisible values
        if (isData && style != null) {
            CheckForInvisibleCellValue(cell, style);
        }

        // Check for sensitive data
        if (cell.Type == CellValueType.IsString || (cell.Type == CellValueType.IsNumeric && cell.StringValue.Length is >= 13 and <= 16)) {
            // Every string cell is scanned. A numeric cell is scanned only when its text form is
            // 13 to 16 characters long, e.g. 1234567890123 (13 characters).
            CheckForSensitiveData(cell);
        }

        // Numeric text
        if (cell.Type == CellValueType.IsString || (style != null && style.Number == 49))  {
            // Reached for string cells or for any cell whose style number format is 49. The cell
            // joins NumericText only when its text passes IsNumeric.
            if (cell.StringValue.IsNumeric()) {
                _cellMaps[CellClassification.NumericText].AddCell(cell);
            }
        }

        // Unnecessary space
        if (cell.Type == CellValueType.IsString && cell.StringValue.Trim() != "") {
            // Whitespace-only strings were excluded above. A leading space, a trailing space or
            // any run of two spaces marks the cell, e.g. "a  b".
            if (cell.StringValue.StartsWith(" ") || cell.StringValue.EndsWith(" ") || cell.StringValue.Contains("  ")) {
                _cellMaps[CellClassification.UnnecessarySpace].AddCell(cell);
            }
        }
    }

    /// <summary>
    /// Puts a data cell into at most one of the three invisible-value maps. The number-format check
    /// wins and returns early, so a cell hidden by an empty format section is never also tested for
    /// matching colors.
    /// </summary>
    private void CheckForInvisibleCellValue(Cell cell, Style style) {
        // Check for invisible values through number format
        if (IsCellInvisibleThroughNumberFormat(cell, style))
        {
            _cellMaps[CellClassification.InvisibleCellNumberFormat].AddCell(cell);
            return;
        }

        // Check for invisible values through conditional formatting and per cell check for invisible values
        Style conditionalFormatStyle = _skipConditionalFormatRules ? null : cell.GetConditionalFormattingResult()?.ConditionalStyle;
        // When a conditional style applies, a match is credited to conditional formatting even if
        // the base style colors alone would also match.
        if (IsCellInvisibleThroughMatchingColors(cell, style, conditionalFormatStyle))
        {
            if (conditionalFormatStyle != null)
            {
                _cellMaps[CellClassification.InvisibleCellConditionalFormat].AddCell(cell);
            }
            else
            {
                _cellMaps[CellClassification.InvisibleCellMatchingColors].AddCell(cell);
            }
        }
    }

    /// <summary>
    /// Reads the custom format as up to four ';'-separated sections (positive, negative, zero,
    /// text) and reports invisible when the section for this value is empty. Example: "0;;0" splits
    /// into ["0","","0"], so -5 hits the empty second section. ";;;" gives four empty sections and
    /// hides positive, negative, zero and nonempty text values. A format without ';' never matches.
    /// </summary>
    private bool IsCellInvisibleThroughNumberFormat(Cell cell, Style style)
    {
        // Check for empty number format sections
        string[] conditions = style.Custom.Split(";");
        if (conditions.Length > 1 && conditions[0] == "" && cell.IsNumericValue && cell.DoubleValue > 0) {
            return true;
        }

        if (conditions.Length > 1 && conditions[1] == "" && cell.IsNumericValue && cell.DoubleValue < 0) {
            return true;
        }

        if (conditions.Length > 2 && conditions[2] == "" && cell.IsNumericValue && cell.DoubleValue == 0) {
            return true;
        }

        if (conditions.Length > 3 && conditions[3] == "" && !cell.IsNumericValue && cell.StringValue != "") {
            return true;
        }
        
        return false;
    }

    private bool IsCellInvisibleThroughMatchingColors(Cell cell, Style style, Style conditionalStyle)
    {
        int fontColor = style.Font.ArgbColor;
        // An unset fill counts as white, so white font on an unfilled cell is treated as
        // invisible.
        int backgroundColor = !style.ForegroundColor.IsEmpty ? style.ForegroundArgbColor : Color.White.ToArgb();
        
        // Check for numeric values that are normally shown in red but are currently formatted weirdly
        if (style.Custom.Contains(";[Red]") && cell.IsNumericValue && cell.DoubleValue < 0) {
            // Negative numbers under a format with a [Red] section are shown in red, so red
            // replaces the style's font color before the comparison.
            fontColor = Color.Red.ToArgb();
        }

        // Check for conditional formatting with invisible values
        if (conditionalStyle != null) {
            // A conditional style always overrides the font color, but it replaces the background
            // only when it sets a fill of its own.
            fontColor = conditionalStyle.Font.ArgbColor;
            if (!conditionalStyle.ForegroundColor.IsEmpty) {
                backgroundColor = conditionalStyle.ForegroundArgbColor;
            }
        }

        // Exact ARGB equality, alpha included, so near-identical colors do not match.
        return fontColor == backgroundColor;
    }

    private void CheckForSensitiveData(Cell cell)
    {
        // Trimmed once so that every length guard and most patterns see the same text; only the
        // keyword pattern runs on punctuation-stripped text. Each guard skips a pattern for
        // strings too short to match it, and one cell may land in several sensitive-data maps.
        string str = cell.StringValue.Trim();

        if (str.Length > 2 && InspectionConstants.SensitiveDataKeywordRegex.IsMatch(str.StripPunctuation())) {
            _cellMaps[CellClassification.SensitiveDataKeyword].AddCell(cell);
        }

        if (str.Length > 12 && InspectionConstants.SensitiveDataCreditcardRegex.IsMatch(str)) {
            _cellMaps[CellClassification.SensitiveDataCreditcard].AddCell(cell);
        }

        if (str.Length > 8 && InspectionConstants.SensitiveDataDocumentRegex.IsMatch(str)) {
            _cellMaps[CellClassification.SensitiveDataDocument].AddCell(cell);
        }

        if (str.Length > 5 && InspectionConstants.SensitiveDataEmailRegex.IsMatch(str)) {
            _cellMaps[CellClassification.SensitiveDataEmail].AddCell(cell);
        }

        if (str.Length > 14 && InspectionConstants.SensitiveDataIbanRegex.IsMatch(str)) {
            _cellMaps[CellClassification.SensitiveDataIban].AddCell(cell);
        }

        if (str.Length > 8 && InspectionConstants.SensitiveDataPhoneRegex.IsMatch(str)) {
            _cellMaps[CellClassification.SensitiveDataPhone].AddCell(cell);
        }
    }

    public void Finish()
    {
        // Must follow the last InspectCell call. The Empty map is computed from NonEmpty now and
        // is not updated by cells inspected later.
        _cellMaps[CellClassification.Empty] = _cellMaps[CellClassification.NonEmpty].CopyInverse();
    }

    public Dictionary<CellClassification, CellRangeMap> GetCellMaps()
    {
        // Returns the internal dictionary itself, so changes made by the caller affect this
        // instance's maps.
        return _cellMaps;
    }
}
