// Stands in for the Janus WinForms controls (Janus.Windows.Common): a short plain stand-in built on
// standard WinForms.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Janus.Windows.Common
{
    /// <summary>
    /// Kept so the window can hold one; styling is not rebuilt, the controls keep the standard look.
    /// </summary>
    public class VisualStyleManager : Component
    {
    }

    /// <summary>
    /// A list that hands each added item to its owner, so the owner can show it.
    /// </summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        private readonly Action<T> added;

        public NotifyingCollection(Action<T> added) => this.added = added;

        public void AddRange(params T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            added(item);
        }
    }
}
