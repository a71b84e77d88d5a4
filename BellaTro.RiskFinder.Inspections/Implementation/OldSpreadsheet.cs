/*
 * Flags a workbook as old when more than five whole years have passed since its creation time. Run
 * reads the creation time and author from the built-in document properties. If the stored creation
 * time is unset, it uses the file system creation time instead. At most one finding is yielded,
 * marked as a singleton and carrying both values. A creation date on one fixed calendar day is
 * never reported. The location text fills the age, the short-date creation date and the author
 * into a template.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using System.Globalization;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
   public class OldSpreadsheet : WorkbookInspection
   {
      private const int NumberOfYears = 5;
      
      public override int Id => 19;

      public override string Name => "Old Spreadsheet";

      public override InspectionCategory Category => InspectionCategory.FileAndSettings;

      public OldSpreadsheet(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
      {
      }

      public override IEnumerable<Finding> Run()
      {
         DateTime creationDate = _workbook.BuiltInDocumentProperties.CreatedTime;
         string author = _workbook.BuiltInDocumentProperties.Author;
         
         // A default DateTime means the property was never set, so the creation time of the file
         // on disk is used instead.
         if (creationDate == default)
            creationDate = File.GetCreationTime(_workbook.FileName);
         
         var yearDifference = YearDifference(creationDate, DateTime.Now);

         // The comparison is strict, so a difference of exactly 5 is not reported and 6 is.
         if (yearDifference > NumberOfYears && !IsExceptionDate(creationDate))
         {
            yield return new OldSpreadsheetFinding()
            {
               InspectionId = Id,
               Level = GetFindingLevel(),
               DisplayLocation = Path.GetFileName(_workbook.FileName),
               DescriptionText = GetDescriptionText(),
               LocationText = GetLocationText(creationDate, author),
               ImprovementText = GetImprovementText(),
               IsSingleton = true,
               CreatedDate = creationDate,
               Author = author
            };
         }
      }

      /// <summary>
      /// A date whose UTC day equals this fixed day is skipped at any age.
      /// </summary>
      private static bool IsExceptionDate(DateTime date)
      { 
         // Check utc as that is always constant
         return date.ToUniversalTime().Date == new DateTime(2015, 6, 5);
      }
      
      /// <summary>
      /// Dividing elapsed days by 365.25 averages out leap years, and the result is floored. For
      /// example, 2190 days gives 5.996, floored to 5. A start date in the future gives a negative
      /// value.
      /// </summary>
      private static int YearDifference(DateTime startDate, DateTime endDate) => (int)Math.Floor((endDate-startDate).TotalDays/365.25);

      private FindingLevel GetFindingLevel()
      {
         return FindingLevel.Weakness;
      }

      private string GetDescriptionText()
      {
         return OldSpreadsheetTexts.DescriptionText;
      }

      private string GetLocationText(DateTime createdDate, string author)
      {
         // The age is recomputed from DateTime.Now. A null author makes Replace remove the
         // {Author} placeholder.
         return OldSpreadsheetTexts.LocationText
            .Replace("{Age}", YearDifference(createdDate, DateTime.Now).ToString())
            .Replace("{CreationDate}", createdDate.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern))
            .Replace("{Author}", author);
      }

      private string GetImprovementText()
      {
         return OldSpreadsheetTexts.ImprovementText;
      }

   }

   public class OldSpreadsheetFinding : WorkbookFinding
   {
      public DateTime CreatedDate { get; set; }
      public string? Author { get; set; }
   }
}
