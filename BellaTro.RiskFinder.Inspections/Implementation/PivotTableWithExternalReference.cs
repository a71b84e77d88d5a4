/*
 * Finds the external sources a single pivot table depends on and yields one finding per source.
 * Sources come from two places: data connections that the analysis maps to the pivot table's name,
 * and external references inside formulas that the analysis located in this pivot table on the
 * given worksheet. Each source is stored with a flag saying which of the two it came from. The
 * flag chooses the finding level, the text templates and which finding property receives the
 * source. Sources are not merged, so a source found twice produces two findings.
 */
using Aspose.Cells;
using Aspose.Cells.Pivot;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Analysis.Utility;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
   public class PivotTableWithExternalReference : PivotTableInspection
   {
      public override int Id => 68;

      public override string Name => "Pivot Table with External Reference";

      public override InspectionCategory Category => InspectionCategory.ExternalReferences;

      public PivotTableWithExternalReference(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis)
      {
      }
      
      public override IEnumerable<Finding> Run(PivotTable pivotTable, string worksheet)
      {
         // The bool is true for data connections and false for formula references, and every later
         // branch reads it.
         var dataSources = new List<(string dataOrLocation, bool isDataConnection)>();
         
         // Check if pivot table is connected to an external source 
         var dataSource = _analysis.ExternalConnections.GetByLocation((ExcelObjectType.PivotTable, pivotTable.Name)).ToList();
         // Each connection returned for the pivot table key becomes its own entry.
         foreach (var ds in dataSource)
         {
            dataSources.Add( (ds, true) );
         }

         // Check if pivot table contains external (3D) references 
         var formulas = _analysis.Formulas.OfType<SpreadsheetFormula>()
            .Where(x => x.LocationType == ExcelObjectType.PivotTable 
                        && x.Worksheet == worksheet 
                        && x.LocationName == pivotTable.Name);
         // Formulas must match the location type, the worksheet and the pivot table name. A
         // same-named pivot table on another sheet therefore contributes nothing.
         foreach (var formula in formulas)
         {
            // Only ExternalReference entries count. A formula holding two of them adds two
            // entries.
            foreach (var reference in formula.References.OfType<ExternalReference>())
            {
               dataSources.Add( (reference.LocationString, false) );
            }
         }
         

         // Return result
         foreach (var dataSourceItem in dataSources)
         {
            var dataOrLocation = dataSourceItem.dataOrLocation;
            var isDataConnection = dataSourceItem.isDataConnection;
            // Every finding points at the pivot table's TableRange1, converted for this worksheet,
            // whichever source caused it.
            var pivotTableLocation = pivotTable.TableRange1.ToCellRange(worksheet);
            
            // Exactly one of ExternalConnection and ExternalReference is filled, as chosen by the
            // flag. The other stays null.
            yield return new PivotTableWithExternalReferenceFinding()
            {
               InspectionId = Id,
               Level = GetFindingLevel(isDataConnection),
               DescriptionText = GetDescriptionText(),
               LocationText = GetLocationText(isDataConnection, dataOrLocation),
               ImprovementText = GetImprovementText(isDataConnection, pivotTableLocation),
               CellRanges = new List<CellRange>() { pivotTableLocation },
               PivotTable = pivotTable.Name,
               ExternalConnection = isDataConnection ? dataOrLocation : null,
               ExternalReference = !isDataConnection ? dataOrLocation : null
            };
         }
      }
      
      private FindingLevel GetFindingLevel(bool isDataConnection)
      {
         // Data connections get the higher Risk level, and formula references get the lower level.
         return isDataConnection ? FindingLevel.Risk : FindingLevel.Weakness;
      }

      private string GetDescriptionText()
      {
         return PivotTableWithExternalReferenceTexts.DescriptionText;
      }

      private string GetLocationText(bool isDataConnection, string externalSource)
      {
         // Connections and references use separate templates, and both substitute the source into
         // {DataSource}.
         if (isDataConnection)
         {
            return PivotTableWithExternalReferenceTexts.LocationText1.Replace("{DataSource}", externalSource);
         }
         else
         {
            return PivotTableWithExternalReferenceTexts.LocationText2.Replace("{DataSource}", externalSource);
         }
      }

      private string GetImprovementText(bool isDataConnection, CellRange pivotTableRange)
      {
         if (isDataConnection)
         {
            return PivotTableWithExternalReferenceTexts.ImprovementText1;
         }
         else
         {
            // Only reference findings get the output of RalbevelLink.GoToCell for the pivot range
            // substituted into the double-brace placeholder. The connection text is returned
            // unchanged.
            return PivotTableWithExternalReferenceTexts.ImprovementText2.Replace("{{PivotTableRange}}", RalbevelLink.GoToCell(_workbook, pivotTableRange, true).ToString());
         }
      }
   }
   
   public class PivotTableWithExternalReferenceFinding : PivotTableFinding
   {
      public string? ExternalConnection { get; set; }
      public string? ExternalReference { get; set; }
   }
}
