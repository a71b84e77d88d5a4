/*
 * Workbook file formats by extension; Xls is the default value.
 */
namespace BellaTro.Explore.Model.Objects;

public enum WorkbookFileType
{
    Xls,
    Xlt,
    Xlsb,
    Xlsm,
    Xlsx,
    Xltm,
    Xltx,
}
