/*
 * Reports VBA procedures whose names match Excel event handlers or Auto_ macros, with one finding
 * for each matching procedure. Run walks every analysed module and its procedures, keeps those
 * that IsAutoRunMacro accepts, and builds each finding from the module and procedure data. The
 * AutoRunMacros table serves two purposes: its keys decide which names count, and its values are
 * the location texts, with {WorksheetName} filled in from the module's worksheet. A name counts
 * only when its prefix fits the module type, so the same name in the wrong kind of module is not
 * reported.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation;

public class VbaAutoRunMacro(Workbook workbook, ExcelAnalysis analysis) : VbaInspection(workbook, analysis)
{
    public override int Id => 115;

    public override string Name => "Auto-Run Macro";

    public override InspectionCategory Category => InspectionCategory.VbaIssues;

    public override IEnumerable<Finding> Run()
    {
        // Each entry is deconstructed into the module and its analysis info; a module with no
        // matching procedures yields nothing.
        foreach ((var module, var moduleInfo) in _analysis.VbaModules)
        {
            // Each matching procedure gets its own finding, so a workbook module with both
            // Workbook_Open and Workbook_BeforeClose yields two findings.
            foreach (var vbaProcedure in moduleInfo.Procedures.Where(procedure => IsAutoRunMacro(procedure.Name, module.Type)))
            {
                yield return new VbaAutoRunMacroFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(vbaProcedure.Name, module.Worksheet),
                    ImprovementText = GetImprovementText(),
                    ModuleName = module.Name,
                    ModuleType = module.Type,
                    ProcedureName = vbaProcedure.Name,
                    ProcedureType = vbaProcedure.Type,
                    Location = vbaProcedure.Location,
                    WorksheetName = module.Worksheet
                };
            }
        }
    }

    /// <summary>
    /// Maps each recognised procedure name to its location text. Where an Auto_ macro and a
    /// Workbook_ event cover the same moment, the two names share one text: Auto_Open and
    /// Workbook_Open both map to LocationText18, and the Activate, Deactivate and Close/BeforeClose
    /// pairs work the same way. Lookups use the default ordinal string comparer, so matching is
    /// case-sensitive and workbook_open would not be found. The keys are grouped by prefix, and
    /// IsAutoRunMacro uses that prefix to tie each name to a module type.
    /// </summary>
    private static readonly Dictionary<string, string> AutoRunMacros = new()
    {
        { "Auto_Activate", VbaAutoRunMacroTexts.LocationText1 },
        { "Workbook_Activate", VbaAutoRunMacroTexts.LocationText1 },
        { "Workbook_AddinInstall", VbaAutoRunMacroTexts.LocationText2 },
        { "Workbook_AddinUninstall", VbaAutoRunMacroTexts.LocationText3 },
        { "Workbook_AfterRemoteChange", VbaAutoRunMacroTexts.LocationText4 },
        { "Workbook_AfterSave", VbaAutoRunMacroTexts.LocationText5 },
        { "Workbook_AfterXmlExport", VbaAutoRunMacroTexts.LocationText6 },
        { "Workbook_AfterXmlImport", VbaAutoRunMacroTexts.LocationText7 },
        { "Auto_Close", VbaAutoRunMacroTexts.LocationText8 },
        { "Workbook_BeforeClose", VbaAutoRunMacroTexts.LocationText8 },
        { "Workbook_BeforePrint", VbaAutoRunMacroTexts.LocationText9 },
        { "Workbook_BeforeRemoteChange", VbaAutoRunMacroTexts.LocationText10 },
        { "Workbook_BeforeSave", VbaAutoRunMacroTexts.LocationText11 },
        { "Workbook_BeforeXmlExport", VbaAutoRunMacroTexts.LocationText12 },
        { "Workbook_BeforeXmlImport", VbaAutoRunMacroTexts.LocationText13 },
        { "Auto_Deactivate", VbaAutoRunMacroTexts.LocationText14 },
        { "Workbook_Deactivate", VbaAutoRunMacroTexts.LocationText14 },
        { "Workbook_ModelChange", VbaAutoRunMacroTexts.LocationText15 },
        { "Workbook_NewChart", VbaAutoRunMacroTexts.LocationText16 },
        { "Workbook_NewSheet", VbaAutoRunMacroTexts.LocationText17 },
        { "Auto_Open", VbaAutoRunMacroTexts.LocationText18 },
        { "Workbook_Open", VbaAutoRunMacroTexts.LocationText18 },
        { "Workbook_PivotTableCloseConnection", VbaAutoRunMacroTexts.LocationText19 },
        { "Workbook_PivotTableOpenConnection", VbaAutoRunMacroTexts.LocationText20 },
        { "Workbook_RowsetComplete", VbaAutoRunMacroTexts.LocationText21 },
        { "Workbook_SheetActivate", VbaAutoRunMacroTexts.LocationText22 },
        { "Workbook_SheetBeforeDelete", VbaAutoRunMacroTexts.LocationText23 },
        { "Workbook_SheetBeforeDoubleClick", VbaAutoRunMacroTexts.LocationText24 },
        { "Workbook_SheetBeforeRightClick", VbaAutoRunMacroTexts.LocationText25 },
        { "Workbook_SheetCalculate", VbaAutoRunMacroTexts.LocationText26 },
        { "Workbook_SheetChange", VbaAutoRunMacroTexts.LocationText27 },
        { "Workbook_SheetDeactivate", VbaAutoRunMacroTexts.LocationText28 },
        { "Workbook_SheetFollowHyperlink", VbaAutoRunMacroTexts.LocationText29 },
        { "Workbook_SheetLensGalleryRenderComplete", VbaAutoRunMacroTexts.LocationText30 },
        { "Workbook_SheetPivotTableAfterValueChange", VbaAutoRunMacroTexts.LocationText31 },
        { "Workbook_SheetPivotTableBeforeAllocateChanges", VbaAutoRunMacroTexts.LocationText32 },
        { "Workbook_SheetPivotTableBeforeCommitChanges", VbaAutoRunMacroTexts.LocationText33 },
        { "Workbook_SheetPivotTableBeforeDiscardChanges", VbaAutoRunMacroTexts.LocationText34 },
        { "Workbook_SheetPivotTableChangeSync", VbaAutoRunMacroTexts.LocationText35 },
        { "Workbook_SheetPivotTableUpdate", VbaAutoRunMacroTexts.LocationText36 },
        { "Workbook_SheetSelectionChange", VbaAutoRunMacroTexts.LocationText37 },
        { "Workbook_SheetTableUpdate", VbaAutoRunMacroTexts.LocationText38 },
        { "Workbook_Sync", VbaAutoRunMacroTexts.LocationText39 },
        { "Workbook_WindowActivate", VbaAutoRunMacroTexts.LocationText40 },
        { "Workbook_WindowDeactivate", VbaAutoRunMacroTexts.LocationText41 },
        { "Workbook_WindowResize", VbaAutoRunMacroTexts.LocationText42 },
        { "Worksheet_Activate", VbaAutoRunMacroTexts.LocationText43 },
        { "Worksheet_BeforeDelete", VbaAutoRunMacroTexts.LocationText44 },
        { "Worksheet_BeforeDoubleClick", VbaAutoRunMacroTexts.LocationText45 },
        { "Worksheet_BeforeRightClick", VbaAutoRunMacroTexts.LocationText46 },
        { "Worksheet_Calculate", VbaAutoRunMacroTexts.LocationText47 },
        { "Worksheet_Change", VbaAutoRunMacroTexts.LocationText48 },
        { "Worksheet_Deactivate", VbaAutoRunMacroTexts.LocationText49 },
        { "Worksheet_FollowHyperlink", VbaAutoRunMacroTexts.LocationText50 },
        { "Worksheet_LensGalleryRenderComplete", VbaAutoRunMacroTexts.LocationText51 },
        { "Worksheet_PivotTableAfterValueChange", VbaAutoRunMacroTexts.LocationText52 },
        { "Worksheet_PivotTableBeforeAllocateChanges", VbaAutoRunMacroTexts.LocationText53 },
        { "Worksheet_PivotTableBeforeCommitChanges", VbaAutoRunMacroTexts.LocationText54 },
        { "Worksheet_PivotTableBeforeDiscardChanges", VbaAutoRunMacroTexts.LocationText55 },
        { "Worksheet_PivotTableChangeSync", VbaAutoRunMacroTexts.LocationText56 },
        { "Worksheet_PivotTableUpdate", VbaAutoRunMacroTexts.LocationText57 },
        { "Worksheet_SelectionChange", VbaAutoRunMacroTexts.LocationText58 },
        { "Worksheet_TableUpdate", VbaAutoRunMacroTexts.LocationText59 }
    };

    /// <summary>
    /// Returns true only when the name is a key of AutoRunMacros and its prefix fits the module
    /// type. The rule is Auto_ in a standard module, Workbook_ in the workbook module and
    /// Worksheet_ in a sheet module. For example, Workbook_Open inside a sheet module returns
    /// false, and so does Auto_Open inside the workbook module.
    /// </summary>
    private bool IsAutoRunMacro(string procedureName, VbaModuleType vbaModuleType)
    {
        // The table is checked first, so an unlisted name that merely has a matching prefix, such
        // as Workbook_Foo in the workbook module, is rejected.
        if (AutoRunMacros.ContainsKey(procedureName))
            if ((procedureName.StartsWith("Auto_") && vbaModuleType == VbaModuleType.Module)
                || (procedureName.StartsWith("Workbook_") && vbaModuleType == VbaModuleType.Workbook)
                || (procedureName.StartsWith("Worksheet_") && vbaModuleType == VbaModuleType.Worksheet))
                return true;

        return false;
    }

    /// <summary>
    /// Every auto-run finding is rated Risk, whichever event it handles.
    /// </summary>
    private FindingLevel GetFindingLevel()
    {
        return FindingLevel.Risk;
    }

    private string GetDescriptionText()
    {
        return VbaAutoRunMacroTexts.DescriptionText;
    }

    private string GetLocationText(string procedureName, string worksheetName)
    {
        // This is reached only for names that IsAutoRunMacro accepted, which are keys, so the
        // lookup finds a text here. The {WorksheetName} placeholder is filled from the module's
        // worksheet; for example, a Worksheet_Change handler in a sheet module gets that sheet's
        // name. If the worksheet name is null, Replace removes the placeholder.
        return AutoRunMacros.GetValueOrDefault(procedureName).Replace("{WorksheetName}", worksheetName);
    }

    private string GetImprovementText()
    {
        return VbaAutoRunMacroTexts.ImprovementText;
    }
}
