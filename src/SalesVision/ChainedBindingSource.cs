using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SalesVision
{
    /// <summary>
    /// A BindingSource of a chain: a DataSet's table, or (with another ChainedBindingSource as its
    /// DataSource) the rows related to that source's current row through the relation its
    /// DataMember names. It mends three things Mono's BindingSource and CurrencyManager get wrong in
    /// such a chain: a source whose parent has no current row holds an untyped list, so the sources
    /// and bindings under it cannot find their members; the sources under it hear of a new list
    /// before its position is moved onto it, and then read a row that is not there; and a list that
    /// gets its first row does not tell them of a new current row.
    /// </summary>
    internal class ChainedBindingSource : BindingSource
    {
        private bool metaDataChanged;

        /// <summary>The table whose rows this source lists, if the chain leads to one.</summary>
        private DataTable Table
        {
            get
            {
                ChainedBindingSource parent = DataSource as ChainedBindingSource;
                DataTable parentTable = parent == null ? null : parent.Table;
                if (parentTable != null)
                {
                    return parentTable.ChildRelations.Contains(DataMember) ? parentTable.ChildRelations[DataMember].ChildTable : null;
                }

                DataSet dataSet = DataSource as DataSet;
                return dataSet != null && dataSet.Tables.Contains(DataMember) ? dataSet.Tables[DataMember] : null;
            }
        }

        /// <summary>The members of the table's rows, also while the list is empty and untyped.</summary>
        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            DataTable table = Table;
            return List is ITypedList || table == null
                ? base.GetItemProperties(listAccessors)
                : ((ITypedList)table.DefaultView).GetItemProperties(listAccessors);
        }

        /// <summary>
        /// Passes a change of members on after the reset that follows it, and a reset again when the
        /// list gets a current row.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            bool noCurrentRow = CurrencyManager == null || CurrencyManager.Position < 0;
            if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                metaDataChanged = true;
                return;
            }

            base.OnListChanged(e);
            if (metaDataChanged && e.ListChangedType == ListChangedType.Reset)
            {
                metaDataChanged = false;
                base.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, null));
            }

            if (noCurrentRow && CurrencyManager != null && CurrencyManager.Position >= 0)
            {
                base.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }
    }
}
