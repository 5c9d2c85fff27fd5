/*
 * Sphere page over the given user interface and resources: its constructor loads the markup with
 * InitializeComponent and then calls InitUi.
 */
using CoreInterface;
using DveSupport;
using UiBase;

namespace FeatureWPF
{
    /// <summary>
    /// The sphere page.
    /// </summary>
    public partial class SphereDVE_c : DVEPage_c
    {
        public SphereDVE_c(UserInterface_c sphereUi, IWpfRes iRes)
            : base(sphereUi, iRes)
        {
            InitializeComponent();
            InitUi();
        }
    }
}
