using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace customPropsManaged
{
    // list box items collection that we're using right now... will be built up once things are loaded *and* initialized 
    public class CPListBoxItemsList : ObservableCollection<string>
    {
        /// <summary>
        /// Created by the ObjectDataProvider in the XAML, which needs a public parameterless
        /// constructor.
        /// </summary>
        public CPListBoxItemsList()
        {
        }
    }
    /// <summary>
    /// Interaction logic for wpfCPReadOnlyListBox.xaml
    /// </summary>
    public partial class wpfCPReadOnlyListBox : UserControl
    {
        public CPListBoxItemsList m_itemsList;		// properly defined items collection

        public wpfCPReadOnlyListBox()
        {
            InitializeComponent();

            ObjectDataProvider odp = this.Resources["ItemsCollection"] as ObjectDataProvider;

            if (odp != null)
            {
                // Uses the same instance the ListBox is bound to, so the names added below show up
                // without a rebinding.
                ItemsList = (CPListBoxItemsList)odp.Data;
            }
            wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
            if (winSheet != null)
            {
                // hook this up to my list of files
				List<string> strNamesList = new List<string>();
                // The list is filled once, here; documents opened later are not added by this
                // control.
                winSheet.SwSessionInterface.getAllDocNames(strNamesList);
                foreach (string str in strNamesList)
                {
                    // If the data provider is missing, m_itemsList stays null and this line
                    // throws.
                    m_itemsList.Add(str);
                }

            }
        }
        public CPListBoxItemsList ItemsList
        {
            get { return m_itemsList; }
            set { m_itemsList = value; }
        }

    }

}
