/*
 * WPF page that passes its user-interface object and resources to DVEPage_c, then loads its markup
 * and runs InitUi.
 */
using CoreInterface;
using DveSupport;
using System.Windows;
using System.Windows.Controls;
using UiBase;
using WPFRes;

namespace SketchWPF
{
    public partial class JogLineWin_c : DVEPage_c
    {
        public JogLineWin_c(UserInterface_c jogLineUi, IWpfRes iRes)
            : base(jogLineUi, iRes)
        {
            InitializeComponent();
            InitUi();
        }
    }
}
