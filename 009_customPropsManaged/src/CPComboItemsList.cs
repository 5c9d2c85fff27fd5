/*
 * String list for combo items that raises change notifications on each add or remove.
 */
using System;
using System.Collections.ObjectModel;

namespace customPropsManaged
{
    public class CPComboItemsList : ObservableCollection<String>
    {
        public CPComboItemsList() : base() { }
    }
}
