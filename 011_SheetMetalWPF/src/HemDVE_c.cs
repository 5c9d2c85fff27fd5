using UiBase;
using CoreInterface;
using DveSupport;

namespace SheetMetalWPF
{
    /// <summary>
    /// The hem page; its controls are the properties of SheetMetalUi.HemUi_c, by name.
    /// </summary>
    public partial class HemDVE_c : DVEPage_c
    {
        public HemDVE_c(UserInterface_c uiObj, IWpfRes iRes) : base(uiObj, iRes)
        {
            InitializeComponent();
            InitUi();
        }
    }
}
