// Replacement for Aspose.Cells (a commercial library that cannot be had here): the enumerations of the root
// namespace, with every spelling the BellaTro parts name (two spellings of one value share the value).
namespace Aspose.Cells
{
    public enum BackgroundType { None, Solid, Gray50, Gray75, Gray25 }

    public enum BorderType { TopBorder = 1, BottomBorder = 2, LeftBorder = 4, RightBorder = 8, DiagonalDown = 16, DiagonalUp = 32 }

    public enum BuiltinStyleType { Normal, Hyperlink, Header1, Header2, Header3, Header4, Title, Total }

    public enum CalcModeType { Automatic, AutomaticExceptTable, Manual }

    public enum CellBorderType { None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair, MediumDashed, DashDot, MediumDashDot, DashDotDot, MediumDashDotDot, SlantedDashDot }

    public enum CellValueType { IsBool, IsDateTime, IsError, IsNull, IsNumeric, IsString, IsUnknown }

    public enum CellsUnitType { Point, Inch, Centimeter, Millimeter, Pixel }

    public enum ErrorCheckType { TextNumber, TextDate, InconsistFormula, InconsistRange, EmptyCellRef, Calc, UnproctedFormula, TableDataValidation }

    /// <summary>Error codes of <see cref="CellsException"/>; <c>Password</c> and <c>IncorrectPassword</c> are one code.</summary>
    public enum ExceptionType
    {
        FileFormat = 1,
        IncorrectPassword = 2,
        Password = IncorrectPassword,
        IO = 3,
        InvalidData = 4,
        UnsupportedStream = 5,
    }

    /// <summary>File formats; <c>Xlt</c> and <c>ExcelTemplate</c> are one value.</summary>
    public enum FileFormatType
    {
        /// <summary>
        /// Only workbook formats are defined here; Aspose.Cells's FileFormatType also names formats
        /// such as Csv and Pdf.
        /// </summary>
        Unknown = 0,
        Excel97To2003 = 5,
        Xlt = 6,
        ExcelTemplate = Xlt,
        Xlsx = 7,
        Xlsm = 8,
        Xltx = 9,
        Xltm = 10,
        Xlsb = 11,
    }

    public enum FormatConditionType
    {
        CellValue, Expression, ColorScale, DataBar, IconSet, Top10, UniqueValues, DuplicateValues, ContainsText,
        NotContainsText, BeginsWith, EndsWith, ContainsBlanks, NotContainsBlanks, ContainsErrors, NotContainsErrors,
        TimePeriod, AboveAverage,
    }

    public enum OperatorType { None, Between, Equal, GreaterThan, GreaterOrEqual, LessThan, LessOrEqual, NotBetween, NotEqual }

    public enum PageOrientationType { Landscape, Portrait }

    /// <summary>
    /// Only three paper sizes are defined here; Aspose.Cells's PaperSizeType has many more, such as
    /// PaperLegal.
    /// </summary>
    public enum PaperSizeType { PaperLetter = 1, PaperA3 = 8, PaperA4 = 9 }

    public enum SheetType { VB, Worksheet, Chart, BIFF4Macro, InternationalMacro, Other, Dialog }

    public enum TextAlignmentType { General, Left, Center, Right, Fill, Justify, CenterAcross, Distributed, Top, Bottom }

    public enum TimePeriodType { Today, Yesterday, Tomorrow, Last7Days, ThisMonth, LastMonth, NextMonth, ThisWeek, LastWeek, NextWeek, ThisYear, LastYear, NextYear }

    public enum UpdateLinksType { UserSet, Never, Always }

    public enum ValidationType { AnyValue, WholeNumber, Decimal, List, Date, Time, TextLength, Custom }

    public enum VisibilityType { Visible, Hidden, VeryHidden }
}
