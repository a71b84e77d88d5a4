/*
 * Reports a workbook whose calculation mode is Manual or AutomaticExceptTable, and yields one
 * finding marked as a singleton. In any other mode it yields nothing. The mode sets the finding
 * level. Together with the calculate-on-save setting, the mode also chooses which variants fill
 * the location and improvement texts.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis.Model;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Inspections.Model;
using BellaTro.RiskFinder.Inspections.Texts;
using BellaTro.RiskFinder.Model.Findings;
using System.Collections.Generic;
using System.IO;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class CalculationSetToManual : WorkbookInspection
    {
        public override int Id => 1;
        public override string Name => "Calculation Set to Manual";
        public override InspectionCategory Category => InspectionCategory.FileAndSettings;

        public CalculationSetToManual(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        public override IEnumerable<Finding> Run()
        {
            var calculationMode = _workbook.Settings.FormulaSettings.CalculationMode;
            // Any other mode, such as Automatic, ends the sequence with no finding.
            if (calculationMode is CalcModeType.AutomaticExceptTable or CalcModeType.Manual)
            {
                // This setting selects the text variants in AutomaticExceptTable mode, and it is
                // also stored on the finding as RecalculateOnSave.
                var calculateOnSave = _workbook.Settings.FormulaSettings.CalculateOnSave;

                yield return new CalculationSetToManualFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(calculationMode),
                    DisplayLocation = Path.GetFileName(_workbook.FileName),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(calculationMode, calculateOnSave),
                    ImprovementText = GetImprovementText(calculationMode, calculateOnSave),
                    IsSingleton = true,
                    RecalculateOnSave = calculateOnSave,
                };
            }
        }

        /// <summary>
        /// Manual is rated a weakness; AutomaticExceptTable, the only other mode that reaches this
        /// point, is rated an observation.
        /// </summary>
        private static FindingLevel GetFindingLevel(CalcModeType calculationMode)
        {
            return calculationMode == CalcModeType.Manual
                ? FindingLevel.Weakness
                : FindingLevel.Observation;
        }

        private string GetDescriptionText()
        {
            return CalculationSetToManualTexts.DescriptionText;
        }

        /// <summary>
        /// In Manual mode the calculate-on-save flag does not change the text; in the other mode it
        /// chooses between the second and third variants.
        /// </summary>
        private string GetLocationText(CalcModeType calculationMode, bool recalculateOnSave)
        {
            if (calculationMode == CalcModeType.Manual)
            {
                return CalculationSetToManualTexts.LocationText1;
            }
            else
            {
                if (recalculateOnSave)
                {
                    return CalculationSetToManualTexts.LocationText2;
                }
                else
                {
                    return CalculationSetToManualTexts.LocationText3;
                }
            }
        }

        /// <summary>
        /// Picks the variant by the same rules as GetLocationText. It then replaces the
        /// {{OpenFormulaOptionsButton}} placeholder with a link from RalbevelLink.OpenOptions for
        /// the workbook's formula options; a variant without the placeholder comes back unchanged.
        /// </summary>
        private string GetImprovementText(CalcModeType calculationMode, bool recalculateOnSave)
        {
            string improvementText;

            if (calculationMode == CalcModeType.Manual)
            {
                improvementText = CalculationSetToManualTexts.ImprovementText1;
            }
            else
            {
                if (recalculateOnSave)
                {
                    improvementText = CalculationSetToManualTexts.ImprovementText2;
                }
                else
                {
                    improvementText = CalculationSetToManualTexts.ImprovementText3;
                }
            }

            return improvementText.Replace(
                "{{OpenFormulaOptionsButton}}",
                RalbevelLink.OpenOptions(_workbook, "formulas").ToString("Open formula options in Excel", true)
            );
        }
    }
}
