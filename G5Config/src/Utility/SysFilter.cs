/*
 * Tracks items whose change events should be ignored while code sets them. EventFilter keeps a
 * list of ignored items, and Ignore adds items and returns an EventIgnore token whose Dispose
 * calls back into UnIgnore. SetAndIgnore runs a setter inside such a token. IsIgnored reports
 * whether an item is currently in the list.
 */
using System;
using System.Collections.Generic;

namespace G5Config.Utility
{
    // Lets events raised for given items be ignored while those items are being set.
    // Ignoring can also be done with IgnoreAndManuallyReleaseLater
    // and released by calling UnIgnore manually.

    public class EventIgnore<T> : IDisposable
    {
        readonly IList<T> _items;
        readonly T _item;
        readonly OnDisposingHandler _onDisposingFn;
        readonly OnDisposingCollectionHandler _onDisposingCollectionFn;
        /// <summary>
        /// Only one of the two constructors' callbacks is set, so Dispose invokes just the one that
        /// matches how the token was made.
        /// </summary>
        public EventIgnore(OnDisposingHandler onDisposingFn, T item)
        {
            _onDisposingFn = onDisposingFn;
            _item = item;
        }
        public EventIgnore(OnDisposingCollectionHandler onDisposingFn, IList<T> items)
        {
            _onDisposingCollectionFn = onDisposingFn;
            _items = items;
        }
        public void Dispose()
        {
            _onDisposingFn?.Invoke(_item);
            _onDisposingCollectionFn?.Invoke(_items);
        }

        public delegate void OnDisposingCollectionHandler(IList<T> items);
        public delegate void OnDisposingHandler(T item);

    }

    public class EventFilter<T>
    {
        protected List<T> StuffToIgnore;

        public EventFilter()
        {
            StuffToIgnore = new List<T>();
        }

        public bool IsIgnored(T item)
        {
            return StuffToIgnore.Contains(item);
        }

        public EventIgnore<T> Ignore(T item)
        {
            // The list keeps duplicates: ignoring item A twice adds it twice, and one UnIgnore
            // removes only one copy, so A stays ignored until both tokens are released.
            StuffToIgnore.Add(item);
            return new EventIgnore<T>(UnIgnore, item);
        }
        public EventIgnore<T> Ignore(IList<T> items)
        {
            foreach (var item in items)
            {
                StuffToIgnore.Add(item);
            }
            // The token keeps the caller's list itself, so release removes whatever that list
            // holds at Dispose time.
            return new EventIgnore<T>(UnIgnore, items);
        }

        public void IgnoreAndManuallyReleaseLater(T item)
        {
            StuffToIgnore.Add(item);
        }
        public void UnIgnore(T item)
        {
            if (StuffToIgnore.Contains(item))
            {
                StuffToIgnore.Remove(item);
            }
        }
        public void UnIgnore(IList<T> items)
        {
            foreach (var item in items)
            {
                if (StuffToIgnore.Contains(item))
                {
                    StuffToIgnore.Remove(item);
                }
            }
        }
        public void SetAndIgnore(IList<T> items, Action setFn)
        {
            // The using block runs UnIgnore even if setFn throws.
            using (Ignore(items))
            {
                setFn();
            }
        }
        public void SetAndIgnore(T item, Action setFn)
        {
            using (Ignore(item))
            {
                setFn();
            }
        }
    }
}
