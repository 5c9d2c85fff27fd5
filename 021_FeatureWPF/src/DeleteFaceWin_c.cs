/*
 * Delete-face page over the given user interface and resources: the constructor loads the page's
 * markup with InitializeComponent, then calls InitUi.
 */
using CoreInterface;
using DveSupport;
using UiBase;

namespace FeatureWPF
{
    /// <summary>
    /// The delete-face page.
    /// </summary>
    public partial class DeleteFaceWin_c : DVEPage_c
    {
        public DeleteFaceWin_c(UserInterface_c deleteFaceUi, IWpfRes iRes)
            : base(deleteFaceUi, iRes)
        {
            InitializeComponent();
            InitUi();
        }
    }
}
