/*
 * WPF page that gives its user-interface object and resources to DVEPage_c, then loads markup and
 * calls InitUi.
 */
using CoreInterface;
using DveSupport;
using System.Windows;
using System.Windows.Controls;
using UiBase;
using WPFRes;

namespace SketchWPF
{
    public partial class SketchFilletWin_c : DVEPage_c
    {
        public SketchFilletWin_c(UserInterface_c sketchFilletUi, IWpfRes iRes)
            : base(sketchFilletUi, iRes)
        {
            InitializeComponent();
            InitUi();
        }
    }
}
