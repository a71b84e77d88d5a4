/*
 * Holds the result of the large-file inspection: the finding carries the total size and the list
 * of oversized sub-components, and each sub-component turns its stored location strings into
 * navigation links by category. Location strings that pack two parts are split on '?' here, in the
 * same layout the inspection builds them.
 */
using Aspose.Cells;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Inspections.Helpers;
using BellaTro.RiskFinder.Model.Findings;

namespace BellaTro.RiskFinder.Inspections.Implementation
{
    public class LargeFileSizeFinding : WorkbookFinding
    {
        public long FileSizeBytes { get; set; }
        public double FileSizeMb { get; set; }
        /// <summary>
        /// Null when sub-component analysis failed; empty when nothing exceeded the per-component
        /// threshold.
        /// </summary>
        public List<LargeSubComponent> LargeSubComponents { get; set; }
    }

    public class LargeSubComponent
    {
        public LargeSubComponentCategory Category;

        public long SizeBytes;

        // Pivot Table location = "Pivot table name?A1:B1"
        // Picture location = "Worksheet1?Image id"
        public List<string> Locations;

        public LargeSubComponent(LargeSubComponentCategory category, long sizeBytes, List<string> location)
        {
            Category = category;
            SizeBytes = sizeBytes;
            Locations = location;
        }


        /// <summary>
        /// Several locations are joined with commas. With none, a single call is made with a null
        /// location, which the default branch renders as '-' and the data model branch ignores.
        /// </summary>
        public string GetLocationsLink(Workbook workbook)
        {
            if (Locations == null)
            {
                return GetLocationLink(workbook, null);
            }
            return string.Join(", ", Locations.Select(location =>
            {
                return GetLocationLink(workbook, location);
            }));
        }

        private string GetLocationLink(Workbook workbook, string location)
        {
            string moreInformationLocation;
            switch (Category)
            {
                case LargeSubComponentCategory.Worksheet:
                    moreInformationLocation = RalbevelLink.GoToWorksheet(workbook, location).ToString();
                    break;
                case LargeSubComponentCategory.Picture:
                    // Picture and OLE locations are 'sheet?name': the first part selects the
                    // worksheet, the second the object.
                    moreInformationLocation = RalbevelLink.GoToPicture(workbook, location.Split('?')[0], location.Split('?')[1]).ToString();
                    break;
                case LargeSubComponentCategory.PivotCache:
                    // Pivot locations are 'tableName?range': the range builds the target cell
                    // range and the table name becomes the link text.
                    moreInformationLocation = RalbevelLink.GoToCell(workbook, new CellRange(location.Split('?')[1]), false).ToString(location.Split('?')[0], false);
                    break;
                case LargeSubComponentCategory.EmbeddedObject:
                    moreInformationLocation = RalbevelLink.GoToOleObject(workbook, location.Split('?')[0], location.Split('?')[1]).ToString();
                    break;
                case LargeSubComponentCategory.ExternalLinks:
                    moreInformationLocation = RalbevelLink.OpenExternalLinks(workbook, location).ToString();
                    break;
                case LargeSubComponentCategory.DataModel:
                    moreInformationLocation = RalbevelLink.OpenDataModel(workbook).ToString("Power Pivot for Excel", false);
                    break;
                default:
                    // Calculation chain and style sheet land here and show the raw location, or
                    // '-' when there is none.
                    moreInformationLocation = location ?? "-";
                    break;
            }

            return moreInformationLocation;
        }
    }
}
