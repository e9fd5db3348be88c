/*
 * Wraps a private Dictionary and allows only adding and removing, raising CollectionChanged after
 * each successful change. Each event carries a single key/value pair and no index.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Quavanor.RightNow.Freedom.CtiLib.Common
{
    /// <summary>
    /// Dictionary that tells its observers when an entry is added or removed.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : INotifyCollectionChanged
    {
        private readonly Dictionary<TKey, TValue> items = new Dictionary<TKey, TValue>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public int Count
        {
            get { return items.Count; }
        }

        public void Add(TKey key, TValue value)
        {
            // A duplicate or null key makes Dictionary.Add throw before the event line runs, so
            // observers never hear of a failed add.
            items.Add(key, value);
            OnCollectionChanged(NotifyCollectionChangedAction.Add, new KeyValuePair<TKey, TValue>(key, value));
        }

        public bool Remove(TKey key)
        {
            TValue value;
            // A missing key returns false and raises no event. The value is read first so the
            // Remove event can carry the pair that was removed.
            if (!items.TryGetValue(key, out value))
            {
                return false;
            }
            items.Remove(key);
            OnCollectionChanged(NotifyCollectionChangedAction.Remove, new KeyValuePair<TKey, TValue>(key, value));
            return true;
        }

        private void OnCollectionChanged(NotifyCollectionChangedAction action, KeyValuePair<TKey, TValue> item)
        {
            // The handler is copied to a local so an unsubscribe between the null check and the
            // call cannot leave it null.
            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, new NotifyCollectionChangedEventArgs(action, item));
            }
        }
    }
}
