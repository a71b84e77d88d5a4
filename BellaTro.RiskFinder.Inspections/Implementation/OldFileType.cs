/*
 * Reports a workbook loaded in one of two legacy Excel formats as a single workbook-level finding.
 * Run maps the workbook's FileFormat to a file extension, and only those two formats produce one.
 * That extension is substituted into the location text and also stored on the finding.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using System.Collections.Generic;
using System.IO;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class OldFileType : WorkbookInspection
    {
        public override int Id => 18;
        public override string Name => "Old File Type";
        public override InspectionCategory Category => InspectionCategory.FileAndSettings;

        public OldFileType(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        public override IEnumerable<Finding> Run()
        {
            // Any other format maps to null, which suppresses the finding entirely; a format added
            // here needs its extension too.
            string fileType = _workbook.FileFormat switch
            {
                FileFormatType.Excel97To2003 => ".xls",
                FileFormatType.ExcelTemplate => ".xlt",
                _ => null
            };

            if (fileType != null)
            {
                // DisplayLocation uses Path.GetFileName, so only the workbook file's name and
                // extension are shown, without its directory.
                yield return new OldFileTypeFinding()
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(),
                    DisplayLocation = Path.GetFileName(_workbook.FileName),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(fileType),
                    ImprovementText = GetImprovementText(),
                    IsSingleton = true,
                    FileType = fileType
                };
            }
        }

        private FindingLevel GetFindingLevel()
        {
            return FindingLevel.Weakness;
        }

        private string GetDescriptionText()
        {
            return OldFileTypeTexts.DescriptionText;
        }

        private string GetLocationText(string fileType)
        {
            // Only the exact placeholder {FileType} is replaced, e.g. with .xls; any other
            // spelling in the template stays as literal text.
            return OldFileTypeTexts.LocationText.Replace("{FileType}", fileType);
        }

        private string GetImprovementText()
        {
            return OldFileTypeTexts.ImprovementText;
        }
    }
}
