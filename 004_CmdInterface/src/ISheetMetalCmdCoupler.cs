using System.Windows;

namespace CmdInterface
{
    /// <summary>
    /// Sheet metal sketch edit hooks, with OK and Cancel passed through from the page.
    /// </summary>
    public interface ISheetMetalCmdCoupler
    {
        void RunEditSketchCmd();
        void onOkCommand(); // This is needed for re-running the COSMETICNOTE_OP (sketch text op).
        void onCancelCommand();
    }
}
