using System;
using System.IO;
using Aspose.Cells;
using BellaTro.SourceInspector.Model;
using Microsoft.Extensions.Caching.Memory;

namespace BellaTro.SourceInspector.API.Helpers;

/// <summary>
/// The main class used for result caching.
/// </summary>
public class ResultCache
{
    /// <summary>
    /// The caching service.
    /// </summary>
    private readonly IMemoryCache _cache;

    /// <summary>
    /// Initializes a new instance of the <see cref="ResultCache"/> class.
    /// </summary>
    /// <param name="cache">
    /// The caching service.
    /// </param>
    public ResultCache(IMemoryCache cache)
    {
        _cache = cache;
    }

    /// <summary>
    /// Sets the last results of the instantiation.
    /// </summary>
    /// <param name="path">
    /// The path to the workbook.
    /// </param>
    /// <param name="workbook">
    /// The instantiated workbook.
    /// </param>
    public void SetWorkbook(string path, Workbook workbook)
    {
        // The file's write time is stamped into the workbook so GetWorkbook can detect later
        // edits; this overwrites the workbook's own saved-time property.
        workbook.BuiltInDocumentProperties.LastSavedTime = new FileInfo(path).LastWriteTime;
        var options = new MemoryCacheEntryOptions()
        {
            Priority = CacheItemPriority.Normal
        };
        // string.GetHashCode differs between processes, so these keys only hold within this
        // in-memory cache; Normal priority lets compaction evict the entry.
        _cache.Set($"_Workbook{path.GetHashCode()}", workbook, options);
    }

    /// <summary>
    /// Gets a workbook from the workbook cache.
    /// </summary>
    /// <param name="path">
    /// The path to the workbook.
    /// </param>
    /// <param name="workbook">
    /// The instantiated workbook.
    /// </param>
    /// <returns>
    /// Whether the workbook exists in the workbook cache.
    /// </returns>
    public bool GetWorkbook(
        string path,
        out Workbook workbook)
    {
        if (_cache.TryGetValue($"_Workbook{path.GetHashCode()}", out workbook))
        {
            var lastWriteCache = workbook.BuiltInDocumentProperties.LastSavedTime;
            var lastWriteFile = new FileInfo(path).LastWriteTime;
            if (lastWriteCache.Equals(lastWriteFile))
            {
                return true;
            }
            // The file changed since it was cached, so the stale entry is dropped and the caller
            // must reload the workbook.
            _cache.Remove($"_Workbook{path.GetHashCode()}");
        }

        return false;
    }

    /// <summary>
    /// Sets the last results of the inspection.
    /// </summary>
    /// <param name="result">
    /// The result.
    /// </param>
    public void SetResult(SourceInspectionResult result)
    {
        var options = new MemoryCacheEntryOptions()
        {
            Priority = CacheItemPriority.NeverRemove
        };
        // Single slot: each call replaces the previous result, and NeverRemove keeps it through
        // compaction.
        _cache.Set("_LastInspectionResult", result, options);
    }

    /// <summary>
    /// Gets the last results of the inspection.
    /// </summary>
    /// <param name="guid">
    /// The GUID of the result to look for.
    /// </param>
    /// <param name="result">
    /// The result.
    /// </param>
    /// <returns>
    /// Whether the cache had a result with the given GUID.
    /// </returns>
    public bool GetResult(
        Guid guid,
        out SourceInspectionResult result)
    {
        // On a GUID mismatch this returns false, but result still holds the cached entry.
        return _cache.TryGetValue("_LastInspectionResult", out result) && result.Guid == guid;
    }
}
