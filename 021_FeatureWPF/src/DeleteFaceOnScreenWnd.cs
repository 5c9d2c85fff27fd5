using CoreInterface;
using DveSupport;
using UiBase;

namespace FeatureWPF
{
    /// <summary>
    /// The delete-face command's on-screen window, closed by the command on done, abort and cancel.
    /// </summary>
    public class DeleteFaceOnScreenWnd : OnScreenWindow
    {
        public DeleteFaceOnScreenWnd(UserInterface_c deleteFaceUi, IWpfRes iRes)
            : base(deleteFaceUi, iRes)
        {
        }
    }
}
