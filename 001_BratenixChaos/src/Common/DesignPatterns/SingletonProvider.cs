using System;

namespace Bratenix.Chaos.Common.DesignPatterns
{
    /// <summary>
    /// Hands out one lazily created, shared instance of T.
    /// </summary>
    public abstract class SingletonProvider<T> where T : new()
    {
        private static readonly Lazy<T> LazyInstance = new Lazy<T>(() => new T());

        public static T Instance => LazyInstance.Value;
    }
}
