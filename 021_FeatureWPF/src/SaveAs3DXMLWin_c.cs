/*
 * Save-as-3DXML page over the given user interface and resources: the constructor loads its markup
 * with InitializeComponent, then calls InitUi.
 */
using CoreInterface;
using DveSupport;
using UiBase;

namespace FeatureWPF
{
    /// <summary>
    /// The save-as-3DXML page.
    /// </summary>
    public partial class SaveAs3DXMLWin_c : DVEPage_c
    {
        public SaveAs3DXMLWin_c(UserInterface_c saveAs3DXMLUi, IWpfRes iRes)
            : base(saveAs3DXMLUi, iRes)
        {
            InitializeComponent();
            InitUi();
        }
    }
}
