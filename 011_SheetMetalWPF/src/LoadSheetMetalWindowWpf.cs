/*
 * A WPF page that loads its XAML-defined controls when constructed and then calls InitUi;
 * LoadSheetMetalWindow_c has no members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using UiBase;
using CoreInterface;
using DveSupport;
using WPFRes;

namespace SheetMetalWPF
{
    public partial class SolidToSheetMetalDVE_c : DVEPage_c
    {
        public SolidToSheetMetalDVE_c( UserInterface_c uiObj, IWpfRes iRes ): base( uiObj, iRes )
        {
            InitializeComponent( );
            // Called after InitializeComponent, so the XAML-defined controls have already been
            // created.
            InitUi( );
        }
    }
    
    public class LoadSheetMetalWindow_c
    {

    }
}
