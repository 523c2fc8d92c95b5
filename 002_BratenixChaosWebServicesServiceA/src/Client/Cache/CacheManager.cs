/*
 * Holds the client's component object cache keyed by int object id, with a lifetime fixed at
 * construction; the parameterless constructor passes TimeSpan.MaxValue.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Cache
{
	// Services
	using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
	using Bratenix.Common.Cache;

	// System
	using System;

	internal class CacheManager
	{
		#region Properties
		/// <summary>
		/// Lazy defers building the cache until ComponentObjectCache is first read, and later reads
		/// return the same instance.
		/// </summary>
		readonly Lazy<MemoryObjectCache<Int32, ComponentObject>> _componentObjectCache;
		public MemoryObjectCache<Int32, ComponentObject> ComponentObjectCache
		{
			get { return _componentObjectCache.Value; }
		}
		#endregion

		public CacheManager()
			: this(TimeSpan.MaxValue)
		{ }

		public CacheManager(TimeSpan cacheLifeTime)
		{
			_componentObjectCache = new Lazy<MemoryObjectCache<Int32, ComponentObject>>(() => new MemoryObjectCache<int, ComponentObject>(cacheLifeTime));
		}
	}
}
