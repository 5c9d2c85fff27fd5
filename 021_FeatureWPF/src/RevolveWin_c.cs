/*
 * Revolve page over the given user interface and resources: its constructor loads the markup with
 * InitializeComponent and then calls InitUi.
 */
using CoreInterface;
using DveSupport;
using UiBase;

namespace FeatureWPF
{
    /// <summary>
    /// The revolve page.
    /// </summary>
    public partial class RevolveWin_c : DVEPage_c
    {
        public RevolveWin_c(UserInterface_c revolveUi, IWpfRes iRes)
            : base(revolveUi, iRes)
        {
            InitializeComponent();
            InitUi();
        }
    }
}
