/*
 * WPF page built on DVEPage_c from a user-interface object and a resource interface.
 */
using CoreInterface;
using DveSupport;
using System.Windows;
using System.Windows.Controls;
using UiBase;
using WPFRes;

namespace SketchWPF
{
    public partial class IntersectionCurvesWin_c : DVEPage_c
    {
        public IntersectionCurvesWin_c(UserInterface_c intersectionCurvesUi, IWpfRes iRes)
            : base(intersectionCurvesUi, iRes)
        {
            // The markup is loaded before InitUi, so the page's controls exist when it runs.
            InitializeComponent();
            InitUi();
        }
    }
}
