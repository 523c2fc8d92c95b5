using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Bratenix.Chaos.Common.Collections
{
    /// <summary>
    /// Observable collection that can add many items and raise a single Reset notice instead of one
    /// per item.
    /// </summary>
    public sealed class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        /// <summary>
        /// While true, every CollectionChanged event is swallowed, including ones from ordinary Add
        /// and Remove calls.
        /// </summary>
        private bool _suppressCollectionChangeNotification;

        /// <summary>
        /// C'tor.
        /// </summary>
        public ObservableCollectionEx()
        {
            Init();
        }

        /// <summary>
        /// C'tor.
        /// </summary>
        /// <param name="collection">The collection whose elements are copied to the new list.</param>
        public ObservableCollectionEx(IEnumerable<T> collection) : base(collection)
        {
            Init();
        }

        /// <summary>
        /// C'tor.
        /// </summary>
        /// <param name="collection">The collection from which the elements are copied.</param>
        public ObservableCollectionEx(List<T> collection) : base(collection)
        {
            Init();
        }

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        private void Init()
        {
            _suppressCollectionChangeNotification = false;
        }

        /// <summary>
        /// Raises the CollectionChanged event to any listeners unless notifications are suppressed.
        /// </summary>
        /// <param name="e">Event args for the collection change event.</param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Property change notices such as Count and the indexer are not blocked, only
            // CollectionChanged.
            if (!_suppressCollectionChangeNotification)
                base.OnCollectionChanged(e);
        }

        /// <summary>
        /// Supresses the collection change notification.
        /// </summary>
        public void SuppressCollectionChangeNotification()
        {
            // Must be paired with EnableCollectionChangeNotification, or listeners never see later
            // changes.
            _suppressCollectionChangeNotification = true;
        }

        /// <summary>
        /// Enables the collection change notification.
        /// </summary>
        public void EnableCollectionChangeNotification()
        {
            _suppressCollectionChangeNotification = false;
        }

        /// <summary>
        /// Adds items into the collection and raises the collection change event only once
        /// </summary>
        /// <param name="items">Items to be added</param>
        public void AddRange(IEnumerable<T> items)
        {
            // If notifications were already suppressed, this call turns them back on at the end
            // anyway.
            SuppressCollectionChangeNotification();
            try
            {
                // A null items argument throws here, but the finally block still raises Reset.
                foreach (var item in items)
                    base.InsertItem(Count, item);
            }
            finally
            {
                EnableCollectionChangeNotification();
                // Reset is raised even when items is empty or enumeration fails partway, so
                // listeners always reload the whole list.
                var arg = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                OnCollectionChanged(arg);
            }
        }
    }
}
