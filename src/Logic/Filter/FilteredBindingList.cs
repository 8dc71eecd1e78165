/*
 * Keeps every item in a private master list and shows only the items that pass the current filter
 * in the inherited BindingList, which is the list bound controls read. Add, Remove, RemoveAt and
 * Clear update both lists. ApplyFilter and Sort rebuild the visible list from the master list in
 * master order, with events off, and then raise one Reset. These members are declared with new, so
 * they run only when called through a FilteredBindingList reference; a call through a BindingList
 * or IList reference changes the visible list alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RE434Manager.Logic.Filter
{
    public class FilteredBindingList<T> : BindingList<T> where T : IComparable<T>
    {
        public bool AutoSortOnChanges { get; set; }

        /// <summary>
        /// Master list holding all items, hidden or not; the base list holds only the visible
        /// subset, in master order.
        /// </summary>
        private List<T> innerList;
        /// <summary>
        /// Null means every item is shown; it is changed only through ApplyFilter.
        /// </summary>
        private IFilter filter;

        #region Constructors

        public FilteredBindingList()
            : base()
        {
            this.innerList = new List<T>();
            this.AutoSortOnChanges = false;
        }

        /// <summary>
        /// The base class wraps the passed list as its own storage, so filtering and clearing
        /// change that caller's list, while innerList is a separate copy.
        /// </summary>
        public FilteredBindingList(IList<T> list)
            : base(list)
        {
            this.innerList = new List<T>(list);
            this.AutoSortOnChanges = false;
        }

        #endregion

        #region Contains

        /// <summary>
        /// Searches the master list, so items hidden by the filter still count, and it matches on
        /// CompareTo returning 0 rather than on equality.
        /// </summary>
        public new bool Contains(T item)
        {
            foreach (T t in this.innerList)
            {
                if (t.CompareTo(item) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Clear

        public new void Clear()
        {
            this.innerList.Clear();
            base.Clear();
        }

        #endregion

        #region Remove

        /// <summary>
        /// The master list drops its first equal item even when that item was hidden, so the result
        /// can be false for an item that was still removed.
        /// </summary>
        public new bool Remove(T item)
        {
            this.innerList.Remove(item);
            return base.Remove(item);
        }

        /// <summary>
        /// index counts positions in the visible list; the item found there is then removed from
        /// the master list by equality.
        /// </summary>
        public new void RemoveAt(int index)
        {
            T i = this[index];

            this.innerList.Remove(i);
            base.RemoveAt(index);
        }

        #endregion

        #region Add

        public new void Add(T item)
        {
            this.innerList.Add(item);

            // Sort rebuilds the whole visible list from the master list, and that rebuild also
            // applies the filter to the new item.
            if (this.AutoSortOnChanges)
            {
                this.Sort();
            }
            else
            {
                if (this.MatchesFilter(item))
                {
                    base.Add(item);
                }
            }
        }

        /// <summary>
        /// With AutoSortOnChanges set, each Add sorts, and ApplyFilter turns events back on and
        /// raises its own Reset, so the single Reset at the end replaces per-item events only when
        /// it is off.
        /// </summary>
        public void AddRange(IEnumerable<T> list)
        {
            this.RaiseListChangedEvents = false;

            foreach (T item in list)
            {
                this.Add(item);
            }

            this.RaiseListChangedEvents = true;
            this.TriggerListResetEvent();
        }

        #endregion

        #region Filter

        public void ApplyFilter(IFilter filter)
        {
            this.filter = filter;

            this.ApplyFilter();
        }

        /// <summary>
        /// Clears the visible list silently, then re-adds the matching items in master order, so
        /// bound controls see one Reset instead of one event per item.
        /// </summary>
        private void ApplyFilter()
        {
            this.RaiseListChangedEvents = false;
            base.Clear();

            foreach (T t in this.innerList)
            {
                if (this.MatchesFilter(t))
                {
                    base.Add(t);
                }
            }

            this.RaiseListChangedEvents = true;

            base.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        /// <summary>
        /// RemoteDeviceUser and RemoteDeviceEvent items go to the filter's matching overload; items
        /// of any other type always pass.
        /// </summary>
        private bool MatchesFilter(T item)
        {
            if (this.filter == null)
            {
                return true;
            }

            if (item is RemoteDeviceUser)
            {
                if (this.filter.MatchesFilter(item as RemoteDeviceUser))
                {
                    return true;
                }
            }
            else if (item is RemoteDeviceEvent)
            {
                if (this.filter.MatchesFilter(item as RemoteDeviceEvent))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Sort

        public void Sort()
        {
            this.RaiseListChangedEvents = false;

            this.innerList.Sort((t1, t2) =>
            {
                return this.Compare(t1, t2);
            });

            base.Clear();
            this.ApplyFilter();
        }

        #endregion

        public void TriggerListResetEvent()
        {
            base.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        /// <summary>
        /// Null sorts first. A null first argument gives -1 even when the second argument is also
        /// null.
        /// </summary>
        private int Compare(T t1, T t2)
        {
            if (t1 == null)
            {
                return -1;
            }

            if (t2 == null)
            {
                return 1;
            }

            return t1.CompareTo(t2);
        }
    }
}
