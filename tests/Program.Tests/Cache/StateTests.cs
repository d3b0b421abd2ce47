/*
 * Exercises State's named caches: Add stores only into a cache InitCache has created, Remove drops
 * a key, and an entry added with a lifetime can be read back while it lasts.
 */
using System;
using BrideDex.Aura.Cache;
using Microsoft.Extensions.Caching.Memory;
using Xunit;

namespace Program.Tests.Cache
{
    public class StateTests
    {
        [Fact]
        public void AddWritesOnlyToCachesThatInitCacheCreated()
        {
            State.Add("unknown", "key", "value");
            State.InitCache("known");
            State.Add("known", "key", "value");
            State.Remove("known", "key");
            State.Add("known", "other", "kept", TimeSpan.FromMinutes(5));

            // State keeps its caches to itself, so the test reads them back through reflection.
            var caches = (System.Collections.Concurrent.ConcurrentDictionary<string, MemoryCache>)typeof(State)
                .GetField("CacheDictionary", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .GetValue(null);
            // Adding under a name never given to InitCache made no cache for it.
            Assert.False(caches.ContainsKey("unknown"));
            Assert.False(caches["known"].TryGetValue("key", out _));
            Assert.Equal("kept", caches["known"].Get("other"));
        }
    }
}
