/*
 * Navigation page with five buttons, each of which sets the shared application's CurrentPage to a
 * fixed number from 1 to 5. The page keeps no state of its own; every choice goes through that one
 * application property.
 */
using System.Windows;
using System.Windows.Controls;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for PageMainNavigation.xaml
    /// </summary>

    public partial class PageMainNavigation : Page
    {
        # region Constructor/Init
        public PageMainNavigation()
        {
            InitializeComponent();
        }
        #endregion
        
        #region Event 

        private void Page1_Click(object sender, RoutedEventArgs e)
        {
            App.CurrentPage = 1;
        }

        private void Page2_Click(object sender, RoutedEventArgs e)
        {
            App.CurrentPage = 2;
        }

        private void Page3_Click(object sender, RoutedEventArgs e)
        {
            App.CurrentPage = 3;
        }

        private void Page4_Click(object sender, RoutedEventArgs e)
        {
            App.CurrentPage = 4;
        }

        private void Page5_Click(object sender, RoutedEventArgs e)
        {
            App.CurrentPage = 5;
        }

        #endregion

        #region Properties

        private tbConfigureApp App
        {
            // The running application cast to tbConfigureApp; if it is another type this is null
            // and the click handlers would fail.
            get { return Application.Current as tbConfigureApp; }
        }

        #endregion
    }
}
