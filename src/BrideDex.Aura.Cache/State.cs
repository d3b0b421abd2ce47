/*
 * Keeps a process-wide registry of MemoryCache instances looked up by name, where a null or empty
 * name always falls back to the default name. A name must first be registered with InitCache. Add
 * and Remove against a name that was never registered, or was removed with RemoveCache, silently
 * do nothing. Each public Add overload builds entry options, either sliding expiration or none,
 * and passes them to the private Add, which finds the cache and stores the value.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Caching.Memory;


namespace BrideDex.Aura.Cache
{
    /// <summary>
    /// 缓存管理器（不支持缓存Null）
    /// </summary>
    public static class State
    {
        #region 属性-字段
        /// <summary>
        /// 默认的缓存名称
        /// </summary>
        private const string DEFAULT = "AuraDefault";
        /// <summary>
        /// 缓存字典
        /// 键：缓存名称 值：缓存
        /// </summary>
        private static readonly ConcurrentDictionary<string, MemoryCache> CacheDictionary;
        #endregion

        #region 构造方法
        /// <summary>
        /// 静态构造方法，只会执行一次，在第一次使用这个类的时候执行
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static State()
        {
            // Only the empty registry is created here; no cache, not even the default one, exists
            // until InitCache is called.
            CacheDictionary = new ConcurrentDictionary<string, MemoryCache>();
        }
        #endregion

        #region 方法-缓存管理
        /// <summary> 
        /// 初始化一个缓存管理器，并记录
        /// </summary>
        /// <param name="cacheName">要操作的缓存名称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitCache(string cacheName)
        {
            // Both null and "" map to the default name, so InitCache(null) and InitCache("")
            // register the same cache that the key-only overloads use.
            if (string.IsNullOrEmpty(cacheName) == true)
                cacheName = DEFAULT;

            // If the name is already registered, TryAdd keeps the existing cache and its entries.
            // Calling InitCache twice therefore never clears a cache.
            CacheDictionary.TryAdd(cacheName, new MemoryCache(new MemoryCacheOptions()));
        }
        /// <summary>
        /// 移除一个缓存管理器
        /// </summary>
        /// <param name="cacheName">要操作的缓存名称</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveCache(string cacheName)
        {
            if (string.IsNullOrEmpty(cacheName) == true)
                cacheName = DEFAULT;

            // Removing a name that is not registered does nothing. After removal, entries of that
            // cache can no longer be reached through this class, and a later InitCache with the
            // same name starts with an empty cache.
            CacheDictionary.TryRemove(cacheName, out _);
        }
        #endregion

        #region 方法-保持
        /// <summary>
        /// 将指定的对象缓存，滑动到期
        /// </summary>
        /// <param name="cacheName">要操作的缓存名称</param>
        /// <param name="key">缓存数据，key</param>
        /// <param name="object">缓存数据，object</param>
        /// <param name="slidingExpiration">滑动过期时间</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Add(string cacheName, string key, object @object, TimeSpan slidingExpiration)
        {
            if (string.IsNullOrEmpty(cacheName) == true)
                cacheName = DEFAULT;

            // With a sliding expiration, an entry expires only after going unaccessed for that
            // span. For example, with five minutes, a read at minute four restarts the five-minute
            // window.
            Add(cacheName, key, @object, new MemoryCacheEntryOptions().SetSlidingExpiration(slidingExpiration));
        }

        /// <summary>
        /// 将指定的对象缓存，无失效
        /// </summary>
        /// <param name="cacheName">要操作的缓存名称</param>
        /// <param name="key">缓存数据，key</param>
        /// <param name="object">缓存数据，object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Add(string cacheName, string key, object @object)
        {
            if (string.IsNullOrEmpty(cacheName) == true)
                cacheName = DEFAULT;

            // Options with nothing set give the entry no expiration, so it stays until it is
            // removed or replaced.
            Add(cacheName, key, @object, new MemoryCacheEntryOptions());
        }

        /// <summary>
        /// 将指定的对象缓存，无失效
        /// </summary>
        /// <param name="key">缓存数据，key</param>
        /// <param name="object">缓存数据，object</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Add(string key, object @object)
        {
            // Lands in the default cache, which holds nothing unless InitCache was called with a
            // null or empty name.
            Add(DEFAULT, key, @object, new MemoryCacheEntryOptions());

        }

        /// <summary>
        /// 将指定的对象缓存，滑动到期
        /// </summary>
        /// <param name="key">缓存数据，key</param>
        /// <param name="object">缓存数据，object</param>
        /// <param name="slidingExpiration">滑动过期时间</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Add(string key, object @object, TimeSpan slidingExpiration)
        {
            Add(DEFAULT, key, @object, new MemoryCacheEntryOptions().SetSlidingExpiration(slidingExpiration));
        }
        #endregion

        #region 方法-移除
        /// <summary>
        /// 移除指定key的缓存
        /// </summary>
        /// <param name="cacheName">要操作的缓存名称</param>
        /// <param name="key">缓存数据，key</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Remove(string cacheName, string key)
        {
            if (string.IsNullOrEmpty(cacheName) == true)
                cacheName = DEFAULT;

            // An unregistered cache name makes this a no-op rather than an error.
            if (CacheDictionary.TryGetValue(cacheName, out MemoryCache memoryCache) == true)
            {
                if (memoryCache != null)
                    memoryCache.Remove(key);
            }
        }
        /// <summary>
        /// 移除指定key的缓存
        /// </summary>
        /// <param name="key">缓存数据，key</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Remove(string key)
        {
            // Uses the default cache name, the same one that null or empty names resolve to.
            Remove(DEFAULT, key);
        }
        #endregion

        #region 方法-内部
        /// <summary>
        /// 将指定的对象缓存
        /// </summary>
        /// <param name="cacheName">要操作的缓存名称</param>
        /// <param name="key">缓存数据，key</param>
        /// <param name="object">缓存数据，object</param>
        /// <param name="cachePolicy">缓存策略</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Add(string cacheName, string key, object @object, MemoryCacheEntryOptions cachePolicy)
        {
            if (string.IsNullOrEmpty(cacheName) == true)
                cacheName = DEFAULT;

            // If the cache name is not registered, the value is dropped without any error, so
            // callers cannot tell that nothing was stored.
            if (CacheDictionary.TryGetValue(cacheName, out MemoryCache memoryCache) == true)
            {
                if (memoryCache != null)
                {
                    // Set replaces any value already stored under the same key, and the new
                    // options replace the old entry's expiration.
                    memoryCache.Set(key, @object, cachePolicy);
                }
            }
        }
        #endregion
    }
}
