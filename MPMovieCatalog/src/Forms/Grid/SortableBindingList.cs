using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace MPMovieCatalog.Forms.Grid
{
    /// <summary>
    /// A generic implementation of a sortable binding list.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SortableBindingList<T> : BindingList<T>
    {
        /// <summary>
        /// Sort state reported back to bound grids through the *Core overrides.
        /// </summary>
        private ListSortDirection m_sortDirection;
        private PropertyDescriptor m_sortProperty;
        private bool m_isSorted;
        private Comparison<T> m_sorter;
        private List<T> m_unsortedItems;

        /// <summary>
        /// Copies the items once; later changes to the source ArrayList do not reach this list.
        /// Every element must be a T or the loop throws.
        /// </summary>
        public SortableBindingList(ArrayList list)
        {
            foreach (T i in list)
            {
                Add(i);
            }

            ListChanged += ListChangedHandler;
            m_sorter = CompareItems;
        }

        /// <summary>
        /// Sorts the underlying list in place; Items is a List&lt;T&gt; for a BindingList created
        /// this way.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            m_sortDirection = direction;
            m_sortProperty = prop;
            // The order before the first sort, which RemoveSortCore brings back.
            if (!m_isSorted)
            {
                m_unsortedItems = new List<T>(Items);
            }
            
            ((List<T>)Items).Sort(m_sorter);
            m_isSorted = true;

            // A Reset notice makes bound grids redraw every row in the new order.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            m_sortDirection = ListSortDirection.Ascending;
            m_sortProperty = null;
            // Rows added while sorted are not in the saved order and come first.
            if (m_isSorted)
            {
                ((List<T>)Items).Sort((x, y) => m_unsortedItems.IndexOf(x).CompareTo(m_unsortedItems.IndexOf(y)));
            }
            m_isSorted = false;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override bool SupportsSortingCore
        {
            get
            {
                return true; // we can sort
            }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get
            {
                return m_sortDirection;
            }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                return m_sortProperty;
            }
        }

        protected override bool IsSortedCore
        {
            get
            {
                return m_isSorted;
            }
        }

        /// <summary>
        /// Event Handler for ListChanged which will reapply sorting. This is a hack and
        /// should be implemented in the derived type instead.
        /// </summary>
        private void ListChangedHandler(object sender, ListChangedEventArgs e)
        {
            // Only additions trigger a re-sort, so a new row lands at its sorted position; edits
            // to existing rows leave the order as it is.
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                if (m_isSorted)
                {
                    ApplySortCore(m_sortProperty, m_sortDirection);
                }
            }
        }

        /// <summary>
        /// The function which uses reflection to get the value of the particular field/column
        /// of the list under examination.
        /// </summary>
        public int CompareItems(T entity1, T entity2)
        {                 
            // Called only while a sort is active, because m_sortProperty is null otherwise.
            object value1 = m_sortProperty.GetValue(entity1);
            object value2 = m_sortProperty.GetValue(entity2);

            // Values that are not comparable are treated as equal, so their relative order is
            // undefined since List.Sort is not stable. A null is compared, and sorts first.
            if ((value1 == null || value1 is IComparable) && (value2 == null || value2 is IComparable))
            {
                // Descending order swaps the operands instead of negating the result.
                return m_sortDirection == ListSortDirection.Ascending ?
                    CompareComparables((IComparable) value1, (IComparable) value2) :
                    CompareComparables((IComparable) value2, (IComparable) value1);
            }

            return 0;
        }

        private int CompareComparables(IComparable c1, IComparable c2)
        {
            // Nulls sort before any value in ascending order.
            if (c1 == null)
            {
                return c2 == null ? 0 : -1;
            }
            else
            {
                return c2 == null ? 1 : c1.CompareTo(c2);
            }
        }
    }
} 
