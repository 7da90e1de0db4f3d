/*
 * A thin wrapper over the process-wide MemoryCache.Default. Entries have no expiry time and stay
 * until removed or evicted, so any change to cached data must remove its key.
 */
using System.Runtime.Caching;

namespace Utility
{
    /// <summary>The site's cache of per-user data ("wt-UserInfo-{name}", "wt-UserPrivilege-{name}").</summary>
    public static class CacheHelper
    {
        public static object Get(string key)
        {
            return MemoryCache.Default.Get(key);
        }

        public static void Insert(string key, object value)
        {
            // Set replaces any value already stored under the key.
            MemoryCache.Default.Set(key, value, ObjectCache.InfiniteAbsoluteExpiration);
        }

        public static void Remove(string key)
        {
            MemoryCache.Default.Remove(key);
        }
    }
}
