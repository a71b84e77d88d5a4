/*
 * Flags a workbook whose file on disk is over 10 MB as a weakness, or at least 25 MB as a risk,
 * and explains where the size comes from. Run reads the file length. Only when it passes the lower
 * threshold does it open the same file as a zip archive and gather sub-components over 3 MB.
 * Pictures and embedded objects are measured by their raw data length in the loaded workbook.
 * Worksheets, external links, data model, calculation chain, styles and pivot caches are measured
 * by compressed archive entry size. The combined list, or null if analysis fails, drives the
 * location and improvement texts of the single finding.
 */
using System.IO.Compression;
using Aspose.Cells;
using Aspose.Cells.Drawing;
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
    public class LargeFileSize : WorkbookInspection
    {
        /// <summary>
        /// Thresholds are in bytes; 1024 * 1024 * 25 is 26,214,400.
        /// </summary>
        private const int FileSizeRiskThreshold = 1024 * 1024 * 25; // 25mb
        private const int FileSizeWeaknessThreshold = 1024 * 1024 * 10; // 10mb
        private const int LargeSubComponentThreshold = 1024 * 1024 * 3; // 3mb

        public override int Id => 12;
        public override string Name => "Large File Size";
        public override InspectionCategory Category => InspectionCategory.FileAndSettings;

        public LargeFileSize(Workbook workbook, ExcelAnalysis analysis) : base(workbook, analysis) { }

        public override IEnumerable<Finding> Run()
        {
            var fileInfo = new FileInfo(_workbook.FileName);
            // A missing file counts as 0 bytes, which is below both thresholds, so no finding is
            // produced.
            var fileSizeBytes = fileInfo.Exists ? fileInfo.Length : 0;
            // Any file above the 10 MB threshold qualifies; GetFindingLevel decides between
            // weakness and risk.
            if (fileSizeBytes > FileSizeRiskThreshold || fileSizeBytes > FileSizeWeaknessThreshold)
            {
                var fileSizeMb = ConvertToMegaBytes(fileSizeBytes);
                var largeSubComponents = AnalyzeSubComponents();

                // At most one finding is yielded per workbook.
                yield return new LargeFileSizeFinding
                {
                    InspectionId = Id,
                    Level = GetFindingLevel(fileSizeBytes),
                    DisplayLocation = Path.GetFileName(_workbook.FileName),
                    DescriptionText = GetDescriptionText(),
                    LocationText = GetLocationText(fileSizeMb, largeSubComponents),
                    ImprovementText = GetImprovementText(largeSubComponents),

                    IsSingleton = true,
                    FileSizeBytes = fileSizeBytes,
                    FileSizeMb = fileSizeMb,
                    LargeSubComponents = largeSubComponents
                };
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the file cannot be opened or read as a zip
        /// archive, or when any collector fails; the callers render null as its own message.
        /// </summary>
        private List<LargeSubComponent> AnalyzeSubComponents()
        {
            try
            {
                // FileShare.ReadWrite lets the file be opened even while another process has it
                // open for writing.
                using var fileStream = new FileStream(_workbook.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                using var archive = new ZipArchive(fileStream, ZipArchiveMode.Read);
                // The collectors are lazy iterators that read archive entries, so ToList must run
                // before the archive and stream are disposed at the end of this block. Results are
                // grouped in category enum order, largest first within a category.
                return GetLargePictures()
                    .Concat(GetLargeEmbeddedObjects())
                    .Concat(GetLargeWorksheets(archive.Entries))
                    .Concat(GetLargeExternalLinks(archive.Entries))
                    .Concat(GetLargeSubComponent(LargeSubComponentCategory.DataModel, "xl/model", archive.Entries))
                    .Concat(GetLargeSubComponent(LargeSubComponentCategory.CalculationChain, "xl/calcChain", archive.Entries))
                    .Concat(GetLargeSubComponent(LargeSubComponentCategory.StyleSheet, "xl/styles", archive.Entries))
                    .Concat(GetLargePivotCaches(archive.Entries))
                    .OrderBy(x => x.Category)
                    .ThenByDescending(x => x.SizeBytes)
                    .ToList();
            }
            catch
            {
                return null;
            }
        }

        private IEnumerable<LargeSubComponent> GetLargePictures()
        {
            // Keyed by byte length, so pictures whose data has exactly the same size are merged
            // into one entry that lists every location.
            var totalPictureSizePerPicture = new Dictionary<long, LargeSubComponent>();

            foreach (var picture in _workbook.Worksheets.SelectMany(ws => ws.Pictures).Where(picture => picture.Data != null))
            {
                var imageSize = picture.Data.Length;

                if (imageSize > LargeSubComponentThreshold)
                {
                    // TryAdd fails on a repeated size, and the location is then appended to the
                    // existing entry. Locations use the form 'sheet?picture'.
                    if (!totalPictureSizePerPicture.TryAdd(imageSize, new LargeSubComponent(LargeSubComponentCategory.Picture, imageSize,
                            new List<string> {picture.Worksheet.Name + "?" + picture.Name})))
                    {
                        totalPictureSizePerPicture[imageSize].Locations.Add(picture.Worksheet.Name + "?" + picture.Name);
                    }
                }
            }

            return totalPictureSizePerPicture.Values;
        }

        private IEnumerable<LargeSubComponent> GetLargeEmbeddedObjects()
        {
            foreach (var embeddedObj in _workbook.Worksheets.SelectMany(ws => ws.OleObjects)
                .Where(embeddedObj => embeddedObj.ObjectData != null))
            {
                // Each OLE object is reported separately, with no merging by size.
                var size = embeddedObj.ObjectData.Length;

                if (size > LargeSubComponentThreshold)
                {
                    yield return new LargeSubComponent(LargeSubComponentCategory.EmbeddedObject, size, new List<string> {embeddedObj.Worksheet.Name + "?" + embeddedObj.Name});
                }
            }
        }

        private IEnumerable<LargeSubComponent> GetLargeWorksheets(IReadOnlyCollection<ZipArchiveEntry> zipEntries)
        {
            // Matches worksheet parts such as xl/worksheets/sheet3.xml; relationship files under
            // xl/worksheets/_rels do not contain this text and are skipped.
            foreach (var worksheetEntry in zipEntries.Where(entry => entry.FullName.Contains("xl/worksheets/sheet")))
            {
                // Compressed size within the archive, so it reflects the part's share of the file
                // size rather than its XML length.
                var worksheetSize = worksheetEntry.CompressedLength;
                if (worksheetSize > LargeSubComponentThreshold)
                {
                    // Takes the part number from the entry name and makes it zero-based:
                    // sheet3.xml gives "sheet3", then "3", then index 2 into the workbook's
                    // worksheet collection.
                    var worksheetIndex = int.Parse(worksheetEntry.Name.Split(".")[0].Split("sheet")[1]) - 1;
                    var worksheetName = _workbook.Worksheets[worksheetIndex].Name;

                    yield return new LargeSubComponent(LargeSubComponentCategory.Worksheet, worksheetSize, new List<string> { worksheetName });
                }
            }
        }

        private IEnumerable<LargeSubComponent> GetLargeExternalLinks(IReadOnlyCollection<ZipArchiveEntry> zipEntries)
        {
            foreach (var externalLinkEntry in zipEntries.Where(entry => entry.FullName.Contains("xl/externalLinks/externalLink")))
            {
                var entryLength = externalLinkEntry.CompressedLength;
                if (entryLength > LargeSubComponentThreshold)
                {
                    // Same numbering as worksheets: externalLink2.xml maps to index 1 in the
                    // external link collection, and that link's data source file name is shown.
                    var externalLinkIndex = int.Parse(externalLinkEntry.Name.Split(".")[0].Split("externalLink")[1]) - 1;
                    var externalLinkLocation = Path.GetFileName(_workbook.Worksheets.ExternalLinks[externalLinkIndex].DataSource);

                    yield return new LargeSubComponent(LargeSubComponentCategory.ExternalLinks, entryLength, new List<string> { externalLinkLocation });
                }
            }
        }

        private IEnumerable<LargeSubComponent> GetLargeSubComponent(LargeSubComponentCategory category, string categoryPath, IReadOnlyCollection<ZipArchiveEntry> zipEntries)
        {
            // Sums every entry whose path contains the prefix, so a component spread over several
            // entries is judged as a whole; the result has no locations.
            var totalEntrySize = zipEntries.Where(e => e.FullName.Contains(categoryPath)).Sum(e => e.CompressedLength);

            if (totalEntrySize > LargeSubComponentThreshold)
            {
                yield return new LargeSubComponent(category, totalEntrySize, null);
            }
        }

        private IEnumerable<LargeSubComponent> GetLargePivotCaches(IReadOnlyCollection<ZipArchiveEntry> zipEntries)
        {
            // Keyed by cache records part number, so pivot tables sharing one cache are listed
            // under a single entry.
            var totalCacheSizePerCache = new Dictionary<int, LargeSubComponent>();

            var pivotTableRels = zipEntries.Where(e => e.FullName.Contains("pivotTables/_rels")).ToList();

            var pivotTables = _workbook.Worksheets.SelectMany(ws => ws.PivotTables).ToList();
            // Built in the same worksheet-then-table order as pivotTables, so both lists share an
            // index.
            var pivotTableRanges = _workbook.Worksheets.SelectMany(ws => ws.PivotTables.Select(pt => pt.TableRange1.ToCellRange(ws.Name))).ToList();

            // Follows two relationship files: the pivot table's rels names its cache definition,
            // whose own rels names the records part. Returns -1 when either link cannot be found.
            int GetCacheRecordIndex(ZipArchiveEntry pivotTableRel)
            {
                var cacheDefinitionIndex = GetMatchedIndex(pivotTableRel, @"\.\./pivotCache/pivotCacheDefinition(\d+)\.xml");
                var pivotCacheDefinitionRel = zipEntries.FirstOrDefault(i => i.FullName.Contains($"pivotCache/_rels/pivotCacheDefinition{cacheDefinitionIndex}.xml"));

                if (pivotCacheDefinitionRel == null)
                {
                    return -1;
                }

                return GetMatchedIndex(pivotCacheDefinitionRel, @"pivotCacheRecords(\d+)\.xml");
            }

            int GetMatchedIndex(ZipArchiveEntry file, string pattern)
            {
                using var stream = file.Open();
                using var reader = new StreamReader(stream);

                var formattedContents = reader.ReadToEnd();
                var match = System.Text.RegularExpressions.Regex.Match(formattedContents, pattern);

                // Only the first match counts; -1 signals no match.
                return match.Success ? int.Parse(match.Groups[1].Value) : -1;
            }

            foreach (var pivotTableRel in pivotTableRels)
            {
                var cacheRecordsIndex = GetCacheRecordIndex(pivotTableRel);

                // Records part numbers start at 1, so any value below 1 means the chain could not
                // be resolved.
                if (cacheRecordsIndex < 1)
                    continue; // Unknown source cache

                var entryLength = zipEntries
                    .First(e => e.FullName.Contains($"pivotCache/pivotCacheRecords{cacheRecordsIndex}.xml"))
                    .CompressedLength;

                if (entryLength > LargeSubComponentThreshold)
                {
                    // pivotTable2.xml.rels gives "pivotTable2", then "2", then index 1 into the
                    // flattened pivot table lists.
                    var relationIndex = int.Parse(pivotTableRel.Name.Split(".")[0].Split("pivotTable")[1]) - 1;
                    var pivotTableRange = pivotTableRanges[relationIndex].ToString();
                    // Stored as 'name?range' so GetLocationLink can split it back apart.
                    var pivotTableName = pivotTables[relationIndex].Name + "?" + pivotTableRange;

                    if (!totalCacheSizePerCache.TryAdd(cacheRecordsIndex, new LargeSubComponent(LargeSubComponentCategory.PivotCache, entryLength, new List<string> { pivotTableName })))
                    {
                        totalCacheSizePerCache[cacheRecordsIndex].Locations.Add(pivotTableName);
                    }
                }
            }

            return totalCacheSizePerCache.Values;
        }

        /// <summary>
        /// Truncates, not rounds, the megabyte value to three significant digits. Example:
        /// 26,738,688 bytes is 25.5 MB; Log10 gives 1.41, floored to 1, so exp = 10^(1+1-3) = 0.1
        /// and Truncate(255) * 0.1 = 25.5. For 123.9 MB exp is 1, giving 123.
        /// </summary>
        public static double ConvertToMegaBytes(long bytes)
        {
            var exactMegaBytes = bytes / 1024.0 / 1024.0;
            var significantDigits = 3;

            // Zero is handled first because Log10 of 0 is negative infinity.
            if (exactMegaBytes == 0)
            {
                return 0;
            }

            double exp = Math.Pow(10, (Math.Floor(Math.Log10(Math.Abs(exactMegaBytes))) + 1) - significantDigits);
            return exp * Math.Truncate(exactMegaBytes / exp);
        }

        private FindingLevel GetFindingLevel(long fileSizeBytes)
        {
            // Only files above 10 MB reach here; 26,214,400 bytes or more is a risk, anything
            // smaller a weakness.
            if (fileSizeBytes >= FileSizeRiskThreshold)
            {
                return FindingLevel.Risk;
            }

            return FindingLevel.Weakness;
        }

        private string GetDescriptionText()
        {
            return LargeFileSizeTexts.DescriptionText;
        }

        private string GetLocationText(double fileSizeMb, List<LargeSubComponent> largeSubComponents)
        {
            // Picks one of four templates by analysis outcome: null (analysis failed), none found,
            // one component inline, or several as a table; every template then receives the
            // overall size.
            string updatedText;

            if (largeSubComponents == null)
            {
                updatedText = LargeFileSizeTexts.LocationText4;
            }
            else if (largeSubComponents.Count == 0)
            {
                updatedText = LargeFileSizeTexts.LocationText1;
            }
            else if (largeSubComponents.Count == 1)
            {
                updatedText = LargeFileSizeTexts.LocationText2;
                var largeComponent = largeSubComponents.First();

                string plural;
                // Chooses the suffix for the template's {s} placeholder by category.
                switch (largeComponent.Category)
                {
                    case LargeSubComponentCategory.Worksheet:
                    case LargeSubComponentCategory.Picture:
                    case LargeSubComponentCategory.CalculationChain:
                    case LargeSubComponentCategory.StyleSheet:
                        plural = "s";
                        break;
                    default:
                        plural = "";
                        break;
                    
                }

                // Components without locations, such as the data model or style totals, get an
                // empty location phrase. The .0 format prints one decimal place.
                updatedText = updatedText
                    .Replace("{s}", plural)
                    .Replace("{CategoryName}", largeComponent.Category.ToFormattedText())
                    .Replace("{Location}", largeComponent.Locations != null ? " at " + largeComponent.GetLocationsLink(_workbook) : "")
                    .Replace("{SubFileSize}", $"{ConvertToMegaBytes(largeComponent.SizeBytes):.0}");
            }
            else
            {
                updatedText = LargeFileSizeTexts.LocationText3;
                var headers = new[] { "Category", "Location", "Size" };
                // Maps each component to one table row: category, linked locations and size in MB.
                Func<LargeSubComponent, string[]> rowMapper = largeSubComponent => new[] { largeSubComponent.Category.ToFormattedText(), largeSubComponent.GetLocationsLink(_workbook), $"{ConvertToMegaBytes(largeSubComponent.SizeBytes):.0} MB" };

                updatedText = updatedText.Replace("{{FileSizesTable}}",
                        FindingTextHelper.CreateTable(largeSubComponents, headers, rowMapper));
            }

            // Applied to whichever template was chosen.
            return updatedText.Replace("{FileSize}", $"{fileSizeMb:.0} MB");
        }

        private string GetImprovementText(List<LargeSubComponent> largeSubComponents)
        {
            string basisSuggestion;
            // Failed analysis and an empty list both fall back to the generic advice.
            if (largeSubComponents == null || largeSubComponents.Count == 0)
            {
                basisSuggestion = LargeFileSizeTexts.ImprovementText1;
            }
            else
            {
                basisSuggestion = LargeFileSizeTexts.ImprovementText2;
                var improvementTextItems = new List<(LargeSubComponentCategory,string)>
                {
                    (LargeSubComponentCategory.Worksheet, LargeFileSizeTexts.ImprovementText3),
                    (LargeSubComponentCategory.Picture, LargeFileSizeTexts.ImprovementText4),
                    (LargeSubComponentCategory.PivotCache, LargeFileSizeTexts.ImprovementText5),
                    (LargeSubComponentCategory.EmbeddedObject, LargeFileSizeTexts.ImprovementText6),
                    (LargeSubComponentCategory.ExternalLinks, LargeFileSizeTexts.ImprovementText7),
                    (LargeSubComponentCategory.DataModel, LargeFileSizeTexts.ImprovementText8),
                    (LargeSubComponentCategory.CalculationChain, LargeFileSizeTexts.ImprovementText9),
                    (LargeSubComponentCategory.StyleSheet, LargeFileSizeTexts.ImprovementText10)
                };

                // Keeps one tip per category present, in enum order, however many components share
                // that category.
                var improvements = improvementTextItems
                    .Where(x => largeSubComponents.Any(largeSubComponent => largeSubComponent.Category == x.Item1))
                    .OrderBy(x => x.Item1)
                    .Select(x => x.Item2);

                basisSuggestion += "\n" + string.Join("\n", improvements);
            }

            return basisSuggestion;
        }
    }
}
