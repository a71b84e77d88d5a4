/*
 * Describes the analysed workbook file: its name, path, size, type and write time, its VBA and
 * protection flags, calculation mode, document properties, cell counts and VBA totals. Its
 * CellInfo feeds AnalysisResult.TotalCells.
 */
namespace BellaTro.Explore.Model.Objects;

public class Workbook
{
    public string FileName { get; set; } = null!;
    public string FullPath { get; set; } = null!;
    public int FileSizeBytes { get; set; }
    public WorkbookFileType FileType { get; set; }
    public DateTime LastWriteTime { get; set; }
    public bool HasVba { get; set; }

    public bool IsEncrypted { get; set; }
    public bool IsProtected { get; set; }
    public WorkbookCalculationMode CalculationMode { get; set; }
    public WorkbookProperties Properties { get; set; } = null!;

    public CellInfo CellInfo { get; set; } = null!;
    public WorkbookVbaInfo VbaInfo { get; set; } = null!;
}
