using System;
using Microsoft.Extensions.Caching.Memory;
using BellaTro.RiskFinder.API.Models;

namespace BellaTro.RiskFinder.API.Helpers
{
    /// <summary>
    /// ResultCache is an in-memory cache for storing the last inspection result.
    /// </summary>
    public class ResultCache
    {
        private const string CacheKey = "_LastInspectionResult";

        private readonly IMemoryCache _cache;

        public ResultCache(IMemoryCache cache)
        {
            _cache = cache;
        }

        public void SetResult(InspectionCacheEntry result)
        {
            // NeverRemove keeps the entry through memory-pressure compaction.
            var cacheEntryOptions = new MemoryCacheEntryOptions
            {
                Priority = CacheItemPriority.NeverRemove,
            };
            // One fixed key, so each call replaces the previous result; only the latest is held.
            _cache.Set(CacheKey, result, cacheEntryOptions);
        }

        public bool GetResult(Guid guid, out InspectionCacheEntry result)
        {
            // Retrieve last inspection result from memory cache.
            // The Guid needs to match the one in the cache to ensure that the correct result is retrieved.
            return _cache.TryGetValue(CacheKey, out result) && result.Guid == guid;
        }
    }
}
