/*
 * WPF page passing its user-interface object and resources to DVEPage_c, then loading its markup
 * before InitUi runs.
 */
using CoreInterface;
using DveSupport;
using System.Windows;
using System.Windows.Controls;
using UiBase;
using WPFRes;

namespace SketchWPF
{
    public partial class SplitLineWin_c : DVEPage_c
    {
        public SplitLineWin_c(UserInterface_c splitLineUi, IWpfRes iRes)
            : base(splitLineUi, iRes)
        {
            InitializeComponent();
            InitUi();
        }
    }
}
