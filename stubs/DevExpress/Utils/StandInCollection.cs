// Stand-in for DevExpress (DevExpress.Utils): a collection that tells its owner when it changes (helper of this stand-in).

using System.Collections.ObjectModel;

namespace DevExpress.Utils
{
    /// <summary>List of items that raises <see cref="Changed"/> after every change, so that the control owning it can refresh.</summary>
    public class StandInCollection<T> : Collection<T>
    {
        public event EventHandler Changed;
        /// <summary>Raised after an item was added or set.</summary>
        internal event Action<T> ItemAdded;
        /// <summary>Raised after an item was removed.</summary>
        internal event Action<T> ItemRemoved;

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            ItemAdded?.Invoke(item);
            OnChanged();
        }

        protected override void SetItem(int index, T item)
        {
            T old = this[index];
            base.SetItem(index, item);
            ItemRemoved?.Invoke(old);
            ItemAdded?.Invoke(item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            T old = this[index];
            base.RemoveItem(index);
            ItemRemoved?.Invoke(old);
            OnChanged();
        }

        protected override void ClearItems()
        {
            List<T> old = new List<T>(this);
            base.ClearItems();
            foreach (T item in old)
                ItemRemoved?.Invoke(item);
            OnChanged();
        }
    }
}
