/*
 * Saves the user's per-finding statuses and notes and per-inspection notes as JSON files in a
 * per-user application-data folder, one file per analysed workbook path. SaveResult turns finding
 * ids into inspection id plus a location string. RestoreResult reverses this against a freshly
 * produced InspectionResult, matching saved entries to new findings by location. The matching only
 * works because GetLocationForFinding and GetFindingsForUserData agree on each location format.
 * GetAllResults lists every saved file.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using BellaTro.RiskFinder.API.Json;
using BellaTro.RiskFinder.Inspections;
using BellaTro.RiskFinder.Model;
using BellaTro.RiskFinder.Model.Findings;
using BellaTro.RiskFinder.Model.Inspections;
using BellaTro.RiskFinder.Analysis;
using BellaTro.RiskFinder.Analysis.Utility;

namespace BellaTro.RiskFinder.API.Helpers;

public class ResultStorage
{
    private readonly ILogger _logger;
    /// <summary>
    /// This folder is shared by every instance, and the constructor creates it on first use.
    /// </summary>
    private static readonly string StorageFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PerfectXL Risk Finder", "results");

    public ResultStorage(ILogger<ResultStorage> logger)
    {
        _logger = logger;
        
        if (!Directory.Exists(StorageFolder))
        {
            Directory.CreateDirectory(StorageFolder);
        }
    }

    /// <summary>
    /// The same path string always gives the same 40-character uppercase hex name, with no
    /// extension. Paths that differ only in letter case or separators hash to different files.
    /// </summary>
    public string GetResultPath(string filePath)
    {
        var hash = CalculateHash(filePath);
        return Path.Combine(StorageFolder, hash);
    }

    private string CalculateHash(string filePath)
    {
        using var sha1 = SHA1.Create();
        var hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(filePath));
        return Convert.ToHexString(hash);
    }    

    public SavedResult GetResult(string path)
    {
        var text = File.ReadAllText(path);
        return JsonSerializer.Deserialize(text, SourceGenerationContext.Default.SavedResult)!;
    }

    public IEnumerable<SavedResult> GetAllResults()
    {
        // The search pattern is meant to select extensionless names like the ones GetResultPath
        // builds. Files are read lazily, one per iteration.
        foreach (var filePath in Directory.EnumerateFiles(StorageFolder, "*."))
        {
            SavedResult result;
            
            try
            {
                // C# forbids yield return inside a try that has a catch, so the result is assigned
                // here and yielded after the block. A bad file stops the enumeration, and its path
                // is attached to the rethrown exception.
                result = GetResult(filePath);
            }
            catch (Exception e)
            {
                e.Data["ErrorMessage"] = "Error in file: " + filePath;
                throw;
            }
            
            yield return result;
        }
    }
    
    public void SaveResult(string path, InspectionResult result, Dictionary<int, string> findingStatuses,
        Dictionary<int, string> findingNotes, Dictionary<int, string> inspectionNotes)
    {
        // Only user input and identifying metadata are stored, not the findings themselves.
        // Findings are rebuilt by a new inspection and re-linked on restore. WriteAllText replaces
        // any earlier file at the same path.
        var savedResult = new SavedResult
        {
            Guid = result.Guid,
            ApiVersion = ApplicationHelper.GetApplicationVersion(),
            FilePath = result.Workbook.FilePath!,
            FileLastModified = result.Workbook.LastModified,
            SaveDate = DateTime.Now,
            FindingUserData = CreateFindingUserData(result, findingStatuses, findingNotes).ToList(),
            InspectionUserData = CreateInspectionUserData(inspectionNotes).ToList()
        };
        
        var json = JsonSerializer.Serialize(savedResult, SourceGenerationContext.Default.SavedResult);
        File.WriteAllText(path, json);
    }

    private IEnumerable<FindingUserData> CreateFindingUserData(InspectionResult result,
        Dictionary<int, string> findingStatuses, Dictionary<int, string> findingNotes)
    {
        // Ids from both dictionaries are merged without repeats and sorted. For example, statuses
        // {3,1} and notes {1,5} give ids 1,3,5, and finding 3 is saved with a status but a null
        // note.
        var findingIds = findingNotes.Keys.Concat(findingStatuses.Keys).Distinct().OrderBy(x =>x);
        var findings = findingIds.Select(findingId => result.Findings[findingId]);

        foreach (var finding in findings)
        {
            yield return new FindingUserData
            {
                InspectionId = finding.InspectionId,
                Location = GetLocationForFinding(finding),
                Status = findingStatuses.GetValueOrDefault(finding.Id),
                Note = findingNotes.GetValueOrDefault(finding.Id)
            };
        }
    }

    private IEnumerable<InspectionUserData> CreateInspectionUserData(Dictionary<int, string> inspectionNotes)
    {
        foreach (var inspectionId in inspectionNotes.Keys)
        {
            yield return new InspectionUserData
            {
                InspectionId = inspectionId,
                Note = inspectionNotes.GetValueOrDefault(inspectionId)
            };
        }
    }
    
    /// <summary>
    /// The formats here must stay parseable by GetFindingsForUserData: "Sheet!Name" for object
    /// findings and comma-joined ranges for cell findings. Switch arms are tested from top to
    /// bottom, so a finding that matches several types takes the first arm.
    /// </summary>
    private string GetLocationForFinding(Finding finding)
    {
        return finding switch
        {
            ChartFinding chartFinding => $"{chartFinding.Worksheet}!{chartFinding.Chart}",
            DefinedNameFinding definedNameFinding => $"{definedNameFinding.Worksheet}!{definedNameFinding.Name}",
            PictureFinding pictureFinding => $"{pictureFinding.Worksheet}!{pictureFinding.Picture}",
            PivotTableFinding pivotTableFinding => $"{pivotTableFinding.Worksheet}!{pivotTableFinding.PivotTable}",
            CellFinding cellFinding => string.Join(',', cellFinding.CellRanges),
            WorksheetFinding worksheetFinding => worksheetFinding.Worksheet,
            VbaFinding vbaFinding => vbaFinding.DisplayLocation,
            WorkbookFinding workbookFinding => workbookFinding.DisplayLocation,
            _ => throw new ArgumentOutOfRangeException(nameof(finding), finding, "Unknown type of finding.")
        };
    }

    /// <summary>
    /// Empty statuses or notes are not copied. When several saved entries match the same finding,
    /// the later entry overwrites the earlier one.
    /// </summary>
    public void RestoreResult(string path, InspectionResult result, out Dictionary<int, string> findingStatuses,
        out Dictionary<int, string> findingNotes, out Dictionary<int, string> inspectionNotes)
    {
        var savedResult = GetResult(path);
        ValidateResult(savedResult);

        findingStatuses = new Dictionary<int, string>();
        findingNotes = new Dictionary<int, string>();
        inspectionNotes = new Dictionary<int, string>();

        foreach (var findingUserData in savedResult.FindingUserData)
        {
            // Entries for inspections that this build no longer knows are logged and skipped
            // rather than failing the whole restore.
            if (!InspectionInfo.Inspections.TryGetValue(findingUserData.InspectionId, out var inspection))
            {
                _logger.LogWarning("Unknown inspection '{InspectionId}'", findingUserData.InspectionId);
                continue;
            }

            var matchingFindings = GetFindingsForUserData(result, findingUserData).ToList();

            if (matchingFindings.Count == 0)
            {
                _logger.LogWarning("No match for {Inspection} at {Location}", inspection.Name, findingUserData.Location);
                continue;
            }

            // An ambiguous location is only logged, and the status and note are still applied to
            // every matching finding.
            if (matchingFindings.Count > 1) 
            {
                _logger.LogWarning("Duplicate match for {Inspection} at {Location}", inspection.Name, findingUserData.Location);
            }

            foreach (var matchingFinding in matchingFindings)
            {
                if (!string.IsNullOrEmpty(findingUserData.Status))
                    findingStatuses[matchingFinding.Id] = findingUserData.Status;

                if (!string.IsNullOrEmpty(findingUserData.Note))
                    findingNotes[matchingFinding.Id] = findingUserData.Note;
            }
        }

        foreach (var inspectionUserData in savedResult.InspectionUserData)
        {
            // Here the inspection is looked up only to reject unknown ids.
            if (!InspectionInfo.Inspections.TryGetValue(inspectionUserData.InspectionId, out var inspection))
            {
                _logger.LogWarning("Unknown inspection '{InspectionId}'", inspectionUserData.InspectionId);
                continue;
            }

            if (!string.IsNullOrEmpty(inspectionUserData.Note))
                inspectionNotes[inspectionUserData.InspectionId] = inspectionUserData.Note;
        }
    }

    /// <summary>
    /// Default or null values mean the JSON lacked the field or failed to parse it. Any of these
    /// cases aborts the restore with an ApplicationException.
    /// </summary>
    private void ValidateResult(SavedResult savedResult)
    {
        if (savedResult.Guid == default)
            throw new ApplicationException("Unable to parse Guid in saved result");

        if (savedResult.ApiVersion == null)
            throw new ApplicationException("Unable to parse ApiVersion in saved result");

        if (savedResult.FilePath == null)
            throw new ApplicationException("Unable to parse FilePath in saved result");

        if (savedResult.FileLastModified == default)
            throw new ApplicationException("Unable to parse FileLastModified in saved result");

        if (savedResult.SaveDate == default)
            throw new ApplicationException("Unable to parse SaveDate in saved result");

        if (savedResult.FindingUserData == null)
            throw new ApplicationException("Unable to parse FindingUserData in saved result");
    }

    private IEnumerable<Finding> GetFindingsForUserData(InspectionResult result, FindingUserData findingUserData)
    {
        // When this inspection has no findings in the new result, the empty list is returned at
        // the end.
        var matchingFindings = result.Findings.Where(finding => finding.InspectionId == findingUserData.InspectionId).ToList();

        if (matchingFindings.Count != 0)
        {
            var location = findingUserData.Location;

            // The location format is chosen from the type of the first finding only, so all
            // findings of one inspection are treated as one type.
            switch (matchingFindings[0])
            {
                case ChartFinding _:
                    // For example, "Sheet1!Chart 1" splits into worksheet "Sheet1" and chart
                    // "Chart 1".
                    return matchingFindings.OfType<ChartFinding>().Where(finding => finding.Worksheet == location.Split('!')[0] && finding.Chart == location.Split('!')[1]);
                case DefinedNameFinding _:
                    return matchingFindings.OfType<DefinedNameFinding>().Where(finding => finding.Worksheet == location.Split('!')[0] && finding.Name == location.Split('!')[1]);
                case PictureFinding _:
                    return matchingFindings.OfType<PictureFinding>().Where(finding => finding.Worksheet == location.Split('!')[0] && finding.Picture == location.Split('!')[1]);
                case PivotTableFinding _:
                    return matchingFindings.OfType<PivotTableFinding>().Where(finding => finding.Worksheet == location.Split('!')[0] && finding.PivotTable == location.Split('!')[1]);
                case CellFinding _:
                    // The worksheet comes from the first parsed range. Any overlap counts as a
                    // match, so a finding whose ranges grew or shrank since the save still
                    // receives its note.
                    var cellRanges = location.Split(',').Select(range => new CellRange(range)).ToList();
                    var worksheet = cellRanges[0].Worksheet;
                    return matchingFindings.OfType<CellFinding>().Where(finding => finding.Worksheet == worksheet && CellRangeHelper.HasOverlap(finding.CellRanges, cellRanges));
                case WorksheetFinding _:
                    return matchingFindings.OfType<WorksheetFinding>().Where(finding => finding.Worksheet == location);
                case VbaFinding _:
                    return matchingFindings.OfType<VbaFinding>().Where(finding => finding.DisplayLocation == location);
                case WorkbookFinding _:
                    return matchingFindings.OfType<WorkbookFinding>().Where(finding => finding.DisplayLocation == location);
                default:
                    throw new ArgumentOutOfRangeException("findings", matchingFindings, "Unknown type of finding.");
            }
        }

        return matchingFindings;
    }

    public void DeleteResult(string path)
    {
        // File.Delete does not throw when the file is already gone.
        File.Delete(path);
    }
}
