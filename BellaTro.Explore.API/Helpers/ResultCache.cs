/*
 * Holds one analysis result under a fixed key, so each SetResult replaces the previous one.
 * GetResult succeeds only when the stored entry's Guid matches.
 */
using Microsoft.Extensions.Caching.Memory;
using BellaTro.Explore.API.Models;
using System;

namespace BellaTro.Explore.API.Helpers
{
    public class ResultCache
    {
        readonly IMemoryCache _cache;

        public ResultCache(IMemoryCache cache)
        {
            _cache = cache;
        }

        public void SetResult(AnalysisCacheEntry result)
        {
            var cacheOptions = new MemoryCacheEntryOptions()
            {
                Priority = CacheItemPriority.NeverRemove,
            };
            _cache.Set("_LastInspectionResult", result, cacheOptions);
        }

        public bool GetResult(Guid guid, out AnalysisCacheEntry result)
        {
            // On a Guid mismatch this returns false, but result still holds the cached entry.
            return _cache.TryGetValue("_LastInspectionResult", out result) && result.Guid == guid;
        }
    }
}
