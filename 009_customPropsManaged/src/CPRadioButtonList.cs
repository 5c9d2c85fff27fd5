/*
 * String list that raises change notifications for WPF bindings.
 */
using System.Collections.ObjectModel;

namespace customPropsManaged
{
    public class CPRadioButtonList : ObservableCollection<string> { }
}
