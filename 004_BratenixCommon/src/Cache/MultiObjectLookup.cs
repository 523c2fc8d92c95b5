/*
 * Caches objects in a two-level concurrent map, keyed first by the generic type argument and then
 * by a caller-supplied id, so one id can hold a different object per type. Adding calls create a
 * type's inner dictionary on demand, while Get and Count return null or zero without creating one.
 */
using System;
using System.Collections.Concurrent;

namespace Bratenix.Common.Cache
{
    public class MultiObjectLookup
    {
        #region fields

        public static MultiObjectLookup Default => DefaultLookup.Value;

        /// <summary>
        /// Lazy's default mode builds one shared instance on first use, thread-safely, through the
        /// parameterless constructor.
        /// </summary>
        private static readonly Lazy<MultiObjectLookup> DefaultLookup = new Lazy<MultiObjectLookup>();

        private readonly ConcurrentDictionary<Type, ConcurrentDictionary<object, object>> _lookup = new ConcurrentDictionary<Type, ConcurrentDictionary<object, object>>();

        #endregion

        #region methods

        public TObject AddOrUpdate<TObject>(object id, Func<TObject> objectFactory) where TObject : class
        {
            var dict = _lookup.GetOrAdd(typeof(TObject), key => new ConcurrentDictionary<object, object>());
            // objectFactory runs before the lookup and again when the id already exists, so an
            // update calls it twice and stores the second result.
            return (TObject)dict.AddOrUpdate(id, objectFactory(), (key, oldValue) => objectFactory());
        }

        public TObject AddOrUpdate<TObject>(TObject obj, Func<TObject, object> retrieveKey) where TObject : class
        {
            // The entry is stored under the static type TObject, not the object's runtime type.
            return AddOrUpdate(retrieveKey(obj), () => obj);
        }

        public void Clear()
        {
            _lookup.Clear();
        }

        public void Clear<TObject>() where TObject : class
        {
            _lookup.TryRemove(typeof(TObject), out _);
        }

        public int Count<TObject>() where TObject : class
        {
            return _lookup.TryGetValue(typeof(TObject), out var dict) ? dict.Count : 0;
        }

        public TObject Get<TObject>(object id) where TObject : class
        {
            if (!_lookup.TryGetValue(typeof(TObject), out var dict)) return null;
            if (!dict.TryGetValue(id, out var obj)) return null;
            return (TObject)obj;
        }

        public TObject GetOrAdd<TObject>(object id, Func<TObject> objectFactory) where TObject : class
        {
            var dict = _lookup.GetOrAdd(typeof(TObject), key => new ConcurrentDictionary<object, object>());
            return (TObject)dict.GetOrAdd(id, key => objectFactory());
        }

        #endregion
    }
}
