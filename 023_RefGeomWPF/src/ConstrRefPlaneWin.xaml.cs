/*
 * A WPF page that hands its user-interface object and resource provider to its base page, then
 * sets up its controls, plus a class that holds nothing.
 */
namespace RefGeomWPF
{
    #region Using Directives
    using CoreInterface;
    using DveSupport;
    using UiBase;
    using WPFRes;
    #endregion
    //=======================================================================
    // Constrain Ref Plane User Interface window
    //=======================================================================

    //====================================================================
    public partial class ConstrRefPlaneWin_c : DVEPage_c
    {
        public ConstrRefPlaneWin_c(
            UserInterface_c refPlaneUi,
            IWpfRes iRes)
            : base(refPlaneUi, iRes)
        {
            InitializeComponent();

            // Called after InitializeComponent so the controls built from XAML already exist when
            // it runs.
            InitUi();
        }
    };

    public class LoadRefGeomWindow_c
    {
        public LoadRefGeomWindow_c()
        {
        }

    }

}
