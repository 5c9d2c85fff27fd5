/*
 * WPF page that forwards its user-interface object and resources to DVEPage_c, then builds its
 * controls and calls InitUi.
 */
using CoreInterface;
using DveSupport;
using System.Windows;
using System.Windows.Controls;
using UiBase;
using WPFRes;

namespace SketchWPF
{
    public partial class OffsetEntitiesWin_c : DVEPage_c
    {
        public OffsetEntitiesWin_c(UserInterface_c offsetEntitiesUi, IWpfRes iRes)
            : base(offsetEntitiesUi, iRes)
        {
            InitializeComponent();
            InitUi();
        }
    }
}
