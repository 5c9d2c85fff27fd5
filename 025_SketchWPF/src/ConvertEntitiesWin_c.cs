/*
 * WPF page whose constructor hands its user-interface object and resources to DVEPage_c, then
 * loads its markup and calls InitUi.
 */
using CoreInterface;
using DveSupport;
using System.Windows;
using System.Windows.Controls;
using UiBase;
using WPFRes;


namespace SketchWPF
{
    public partial class ConvertEntitiesWin_c : DVEPage_c
    {
        public ConvertEntitiesWin_c(UserInterface_c convertEntitiesUi, IWpfRes iRes)
            : base(convertEntitiesUi, iRes)
        {
            InitializeComponent();
            InitUi();
        }
    }
}
