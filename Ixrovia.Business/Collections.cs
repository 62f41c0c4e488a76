/*
 * Keeps entities in a keyed collection that looks them up by their full key, and links each one to
 * the collection while it is a member. Every insert passes through InsertItem, which raises the
 * Adding and Added events and subscribes to the item's NotifyUI and KeyChanged events. RemoveItem
 * undoes those subscriptions and can also delete editable entities as they leave. NotifyUI calls
 * are passed on to the owning entity, and a KeyChanged call re-keys the item in the lookup.
 * Sorting reorders the items in place with a reflection-based comparer, built from SortingCriteria
 * objects that can also be parsed from a comma-separated string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using Ixrovia.Common;

namespace Ixrovia.Business
{
    /// <summary>
    /// Entity collection keyed by FullKey, so two items with the same full key cannot both be held.
    /// </summary>
    public class EntityCollection<T> : KeyedCollection<string, T> where T : BaseEntity
    {
        #region Members
        // This class delagates the UI notificartion events to the Owner, which should be the object containing
        //  the collection.
        private BaseEntity owner;

        // A reusable handler for the OnNotifyUI event. Since collections are modified occasionally,
        //  it makes sense to save one hanlder for all items instead of creating one for each insert.
        private EventHandler<NotifyEventArgs> notifyEventHandler;
        /// <summary>
        /// Stored once so the same delegate instance can be added and removed; the -= calls only
        /// detach a handler equal to the one attached.
        /// </summary>
        private EventHandler<KeyChangedEventArgs> keyChangedEventHandler;
        /// <summary>
        /// True by default, so removing an EditableEntity calls its Delete unless a constructor
        /// turns this off.
        /// </summary>
        private bool deleteRemovedEntities = true;
        /// <summary>
        /// Gates the four Adding, Added, Removing and Removed events; it does not affect KeyChanged
        /// tracking.
        /// </summary>
        private bool raiseEvents = true;
        private bool raiseNotifyUIEvent = true;
        #endregion

        #region Constructor
        /// <summary>
        /// The given owner receives every NotifyUI raised by a member item.
        /// </summary>
        public EntityCollection(BaseEntity owner)
        {
            this.owner = owner;
            notifyEventHandler = OnNotifyUI;
            keyChangedEventHandler = item_KeyChanged;
        }

        public EntityCollection(BaseEntity owner, bool doNotDeleteRemovedEntities) : this(owner)
        {
            deleteRemovedEntities = !doNotDeleteRemovedEntities;
        }

        /// <summary>
        /// Leaves owner null, so OnNotifyUI drops item notifications.
        /// </summary>
        public EntityCollection()
        {
            notifyEventHandler = OnNotifyUI;
            keyChangedEventHandler = item_KeyChanged;
        }

        public EntityCollection(bool doNotDeleteRemovedEntities)
            : this()
        {
            deleteRemovedEntities = !doNotDeleteRemovedEntities;
        }
        #endregion

        #region KeyedList Overrides
        protected override string GetKeyForItem(T item)
        {
            return item.FullKey;
        }

        /// <summary>
        /// A duplicate full key only logs a warning here, before base.InsertItem runs, and
        /// KeyedCollection then rejects the duplicate key. The Adding event fires before the item
        /// is in the list, and the Added event fires after it.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (base.Contains(item.FullKey))
            {
                LogUtils.Write(
                    System.Diagnostics.TraceLevel.Warning,
                    string.Format(CultureInfo.InvariantCulture,
                                  SystemMessages.ItemAlreadyInCollection,
                                  item.Key, item.GetType().FullName));
            }

            if (RaiseEvents)
            {
                OnEntityAdding(new EntityEventArgs(item, EntityAction.Adding));
            }

            base.InsertItem(index, item);

            if (RaiseNotifyUIEvents)
            {
                item.NotifyUI += notifyEventHandler;
            }

            if (RaiseEvents)
            {
                OnEntityAdded(new EntityEventArgs(item, EntityAction.Added));
            }

            // Attached whatever the event flags are, so the key lookup follows key changes for as
            // long as the item is a member.
            item.KeyChanged += keyChangedEventHandler;
        }

        /// <summary>
        /// The item is captured before base removal, so the Removing, Delete and Removed steps all
        /// see the same object. For the NotifyUI handler to come off, RaiseNotifyUIEvents must have
        /// the same value it had when the item was inserted.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            BaseEntity item = this[index];
            EditableEntity editable = item as EditableEntity;

            if (RaiseEvents)
            {
                OnEntityRemoving(new EntityEventArgs(item, EntityAction.Removing));
            }

            // Delete runs before the item leaves the list, so Removing handlers see the entity
            // before it is deleted.
            if (deleteRemovedEntities && editable != null)
            {
                editable.Delete();
            }

            base.RemoveItem(index);

            if (RaiseNotifyUIEvents)
            {
                item.NotifyUI -= notifyEventHandler;
            }

            if (RaiseEvents)
            {
                OnEntityRemoved(new EntityEventArgs(item, EntityAction.Removed));
            }

            item.KeyChanged -= keyChangedEventHandler;
        }

        /// <summary>
        /// Walks from the last index down to zero so each RemoveItem call leaves the lower indices
        /// unchanged. Each item gets its events, its Delete and its handler cleanup.
        /// base.ClearItems then resets the key lookup.
        /// </summary>
        protected override void ClearItems()
        {
            for (int i = this.Items.Count - 1; i >= 0; i--)
            {
                RemoveItem(i);
            }
            base.ClearItems();
        }
        #endregion

        #region Events
        public event EventHandler<EntityEventArgs> EntityAdded;
        public event EventHandler<EntityEventArgs> EntityAdding;
        public event EventHandler<EntityEventArgs> EntityRemoved;
        public event EventHandler<EntityEventArgs> EntityRemoving;
        #endregion

        #region Properties
        internal BaseEntity Owner
        {
            get { return owner; }
        }

        /// <summary>
        /// Hides the base setter: items can be read by position but not replaced.
        /// </summary>
        public new T this[int index]
        {
            get { return this.Items[index]; }
        }

        /// <summary>
        /// Looks up the stored item that has the same full key as the argument, which may be a
        /// different instance. It returns null when no item has that key.
        /// </summary>
        public new T this[T item]
        {
            get { return Contains(item) ? base[GetKeyForItem(item)] : default(T); }
        }

        public bool RaiseEvents
        {
            get { return raiseEvents; }
            set { raiseEvents = value; }
        }

        public bool RaiseNotifyUIEvents
        {
            get { return raiseNotifyUIEvent; }
            set { raiseNotifyUIEvent = value; }
        }
        #endregion

        #region Event Raise Functions
        protected virtual void OnEntityAdding(EntityEventArgs e)
        {
            if (EntityAdding != null)
            {
                EntityAdding(this, e);
            }
        }

        protected virtual void OnEntityRemoving(EntityEventArgs e)
        {
            if (EntityRemoving != null)
            {
                EntityRemoving(this, e);
            }
        }

        protected virtual void OnEntityAdded(EntityEventArgs e)
        {
            if (EntityAdded != null)
            {
                EntityAdded(this, e);
            }
        }

        protected virtual void OnEntityRemoved(EntityEventArgs e)
        {
            if (EntityRemoved != null)
            {
                EntityRemoved(this, e);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sender and args are passed to the owner unchanged; with no owner the notification is
        /// dropped.
        /// </summary>
        private void OnNotifyUI(object sender, NotifyEventArgs e)
        {
            if (Owner != null)
            {
                Owner.OnNotifyUI(e);
            }
        }

        public new bool Contains(T item)
        {
            return base.Contains(GetKeyForItem(item));
        }

        public void RemoveAll()
        {
            for (int i = this.Items.Count - 1; i >= 0; i--)
            {
                // Calling base.RemoveItem directly skips this class's RemoveItem. No Removing or
                // Removed events fire and no Delete is called, but the NotifyUI and KeyChanged
                // handlers are detached here.
                T item = this.Items[i];
                item.NotifyUI -= notifyEventHandler;
                item.KeyChanged -= keyChangedEventHandler;
                base.RemoveItem(i);
            }
            base.ClearItems();
        }

        /// <summary>
        /// base.Add reaches the overridden InsertItem, so each item still raises events and gets
        /// its handlers, and a duplicate key stops the loop partway.
        /// </summary>
        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                base.Add(item);
            }
        }

        public void AddRange(EntityCollection<T> items)
        {
            foreach (T item in items)
            {
                base.Add(item);
            }
        }

        /// <summary>
        /// Builds the new full key from the item's runtime type and e.NewKey, then ChangeItemKey
        /// moves the lookup entry so a lookup by the new key finds the item.
        /// </summary>
        private void item_KeyChanged(object sender, KeyChangedEventArgs e)
        {
            T item = sender as T;
            string fullkey = PrimaryKey.GetFullKey(item.GetType(), e.NewKey);
            base.ChangeItemKey(item, fullkey);
        }

        #endregion

        #region Sorting Collections

        public void Sort(string propertyName, SortingOrder order)
        {
            Sort(new SortingCriteria(propertyName, order));
        }

        public void Sort(string propertyName)
        {
            Sort(propertyName, SortingOrder.Asceding);
        }

        /// <summary>
        /// Every name given here sorts in ascending order.
        /// </summary>
        public void Sort(params string[] propertyNames)
        {
            SortingCriteria[] criteria = new SortingCriteria[propertyNames.Length];
            for (int i = 0; i < criteria.Length; i++)
            {
                criteria[i] = new SortingCriteria(propertyNames[i]);
            }
            Sort(criteria);
        }

        /// <summary>
        /// Sorts the underlying List&lt;T&gt; in place. Items is a List&lt;T&gt; when the
        /// collection is built with Collection's parameterless constructor; otherwise nothing
        /// happens. No add or remove events fire, and the key lookup maps keys to items rather than
        /// positions, so it stays valid.
        /// </summary>
        public void Sort(params SortingCriteria[] sortableItems)
        {
            List<T> list = Items as List<T>;
            if (list != null)
            {
                ObjectComparer<T> comparer = new ObjectComparer<T>(sortableItems);
                list.Sort(comparer);
            }
        }

        /// <summary>
        /// Compares two items by the criteria in order, and the first one that differs decides the
        /// result.
        /// </summary>
        private class ObjectComparer<K> : Comparer<K>
        {
            private List<SortingCriteria> sortableItems;

            public ObjectComparer(params SortingCriteria[] sortableItems)
            {
                //Initialize arrays
                this.sortableItems = new List<SortingCriteria>();
                foreach (SortingCriteria item in sortableItems)
                {
                    this.sortableItems.Add(item);
                }
            }

            /// <summary>
            /// Both null counts as equal, and a null x sorts first. Each property is found by name
            /// on K and read through reflection on every comparison. x's value must implement
            /// IComparable or an ArgumentOutOfRangeException is thrown. Example with criteria Name
            /// ascending then Age descending: for equal names with ages 30 and 40, CompareTo
            /// returns a negative number. Negating it gives a positive result, so the item with age
            /// 40 sorts first.
            /// </summary>
            public override int Compare(K x, K y)
            {
                if((x == null) && (y == null))
                {
                    return 0;
                }
                if (x == null)
                {
                    return -1;
                }

                foreach (SortingCriteria item in sortableItems)
                {
                    // Now get their values
                    PropertyInfo property = typeof(K).GetProperty(item.PropertyName);
                    IComparable valueX = property.GetValue(x, null) as IComparable;
                    object valueY = property.GetValue(y, null);
                    if (valueX == null)
                    {
                        throw new ArgumentOutOfRangeException("Object does not support IComparable interface");
                    }

                    //Compare them and make all modifications based on the current criteria
                    int result = valueX.CompareTo(valueY);

                    if (result < 0)
                    {
                        return item.Order == SortingOrder.Asceding ? result : -result;
                    }
                    if (result > 0)
                    {
                        return item.Order == SortingOrder.Asceding ? result : -result;
                    }
                }
                // Passed all sortable fields hence equal
                return 0;
            }
        }
        #endregion
    }

    /// <summary>
    /// One sort step: a property name and an order, which cannot be changed after construction.
    /// </summary>
    public class SortingCriteria
    {

        private string propertyName;
        private SortingOrder order;

        public SortingCriteria(string propertyName)
            : this(propertyName, SortingOrder.Asceding)
        {
        }

        public SortingCriteria(string propertyName, SortingOrder order)
        {
            this.propertyName = propertyName;
            this.order = order;
        }

        public string PropertyName
        {
            get { return propertyName; }
        }

        public SortingOrder Order
        {
            get { return order; }
        }

        /// <summary>
        /// Returns null rather than an empty array for null or empty input. Example: "Name, Age
        /// DESC" splits into "Name" and " Age DESC". The second piece ends in " desc" when
        /// lower-cased, so its last five characters are cut and the rest is trimmed, giving Name
        /// ascending and Age descending. The suffix counts only at the very end of a piece, so "Age
        /// desc " becomes a property named "Age desc" in ascending order.
        /// </summary>
        public static SortingCriteria[] Parse(string sortCriteria)
        {
            SortingCriteria[] criteria = null;
            if (!string.IsNullOrEmpty(sortCriteria))
            {
                string[] criterias = sortCriteria.Split(',');
                criteria = new SortingCriteria[criterias.Length];
                for (int i = 0; i < criterias.Length; i++)
                {
                    string item = criterias[i];
                    if (item.ToLowerInvariant().EndsWith(" desc"))
                    {
                        criteria[i] = new SortingCriteria(item.Substring(0, item.Length - 5).Trim(), SortingOrder.Descending);
                    }
                    else
                    {
                        criteria[i] = new SortingCriteria(item.Trim());
                    }
                }
            }
            return criteria;
        }
    }

}
