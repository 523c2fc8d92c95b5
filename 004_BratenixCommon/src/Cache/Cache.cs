/*
 * Caches objects by id in a concurrent dictionary, each wrapped with the UTC time it was stored,
 * and drops entries lazily once they outlive the configured lifetime. No timer runs: Get, GetOrAdd
 * and AddOrUpdate pass a stored item through ValidateCachedItem, which removes an expired entry
 * and reports it as null. A lifetime of TimeSpan.MaxValue, which the parameterless constructor
 * uses, turns expiry off.
 */
using System;
using System.Collections.Concurrent;

namespace Bratenix.Common.Cache
{
    public class CacheItem<T>
    {
        public CacheItem(T value)
        {
            TimeStamp = DateTime.UtcNow;
            Value = value;
        }

        public DateTime TimeStamp { get; }

        public T Value { get; }
    }

    public class MemoryObjectCache<TId, TObject>
        where TObject : class
    {
        /// <summary>
        /// One shared instance per TId/TObject pair, built on first use by the parameterless
        /// constructor, so its entries never expire.
        /// </summary>
        private static readonly Lazy<MemoryObjectCache<TId, TObject>> DefaultCache = new Lazy<MemoryObjectCache<TId, TObject>>();

        public static MemoryObjectCache<TId, TObject> Default => DefaultCache.Value;

        private readonly ConcurrentDictionary<TId, CacheItem<TObject>> _cache = new ConcurrentDictionary<TId, CacheItem<TObject>>();

        private readonly TimeSpan _cacheLifeTime;

        public MemoryObjectCache(TimeSpan cacheLifeTime)
        {
            _cacheLifeTime = cacheLifeTime;
        }

        public MemoryObjectCache()
            : this(TimeSpan.MaxValue)
        {
        }

        private CacheItem<TObject> WrapObject(TObject obj)
        {
            return new CacheItem<TObject>(obj);
        }

        private bool HasExpired(CacheItem<TObject> item)
        {
            // Example: with a 5-minute lifetime, an item stored at time T reads as expired once
            // the clock passes T + 5 minutes.
            return _cacheLifeTime != TimeSpan.MaxValue && DateTime.UtcNow > item.TimeStamp.Add(_cacheLifeTime);
        }

        private TObject ValidateCachedItem(TId id, CacheItem<TObject> item)
        {
            if (item == null)
                return default(TObject);

            if (!HasExpired(item))
                return item.Value;

            CacheItem<TObject> value;
            _cache.TryRemove(id, out value);

            return default(TObject);
        }

        public TObject AddOrUpdate(TId id, Func<TObject> objectFactory)
        {
            // The new value is built before the dictionary call, so the factory runs even when the
            // id is present, and the stored entry always gets a fresh timestamp.
            if (_cache.TryGetValue(id, out var old)) ValidateCachedItem(id, old);

            var res = _cache.AddOrUpdate(
                id,
                WrapObject(objectFactory()),
                (key, oldValue) => WrapObject(objectFactory()));

            return res == null ? default(TObject) : res.Value;
        }

        public void Clear()
        {
            _cache.Clear();
        }

        public int Count()
        {
            return _cache.Count;
        }

        public TObject Get(TId id)
        {
            return ValidateCachedItem(id, _cache.TryGetValue(id, out var item) ? item : null);
        }

        public TObject GetOrAdd(TId id, Func<TObject> objectFactory)
        {
            // A live cached value returns at once; only a missing or expired one reaches the
            // dictionary's GetOrAdd, which keeps whichever entry is stored first.
            TObject item = _cache.TryGetValue(id, out var cached) ? ValidateCachedItem(id, cached) : default(TObject);
            var res = item;
            if (item == null)
            {
                res = ValidateCachedItem(id, _cache.GetOrAdd(id, key => WrapObject(objectFactory())));
            }
            return res;
        }
    }
}
