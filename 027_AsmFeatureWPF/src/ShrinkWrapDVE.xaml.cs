#pragma warning disable 1591

namespace AsmFeatureWPF {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using CoreInterface;
    using DveSupport;
    using UiBase;
    
    
    /// <summary>
    /// ShrinkWrapDVE_c
    /// </summary>
    public class ShrinkWrapDVE_c : DveSupport.DVEPage_c, System.Windows.Markup.IComponentConnector {
        
        
        internal System.Windows.Controls.Border PageBackground;
        
        internal System.Windows.Controls.StackPanel Header;
        
        internal System.Windows.Controls.Border TitleBorder;
        
        internal System.Windows.Controls.DockPanel TitlePanel;
        
        internal System.Windows.Controls.StackPanel HelpStack;
        
        internal System.Windows.Controls.Button OnHelpButton;
        
        internal System.Windows.Controls.TextBlock Title_Bar_Block;
        
        internal System.Windows.Controls.StackPanel OkCancelBar;
        
        internal System.Windows.Controls.Button OnOKButton;
        
        internal System.Windows.Controls.Button OnCancelButton;
        
        internal System.Windows.Controls.Expander Message_Box;
        
        internal System.Windows.Controls.TextBlock Info_message;
        
        internal System.Windows.Controls.Expander GeometryDisplayGroup;
        
        internal System.Windows.Controls.DockPanel Reference2Panel;
        
        internal System.Windows.Controls.ListBox Reference2;
        
        internal System.Windows.Controls.DockPanel Reference1Panel;
        
        internal System.Windows.Controls.ListBox Reference1;
        
        internal System.Windows.Controls.Primitives.ToggleButton ActivatePowerSelect;
        
        internal System.Windows.Controls.DockPanel slider1Panel;
        
        internal System.Windows.Controls.DockPanel GeometryPartsSliderPanel;
        
        internal System.Windows.Controls.Slider GeometryPartsSlider;
        
        internal System.Windows.Controls.DockPanel MoreLess_Panel;
        
        internal System.Windows.Controls.Expander RootDisplayGroup;
        
        internal System.Windows.Controls.CheckBox RemoveGraphics;
        
        private bool _contentLoaded;
        
        public ShrinkWrapDVE_c(UserInterface_c shrinkWrapUiObj, IWpfRes iRes) : 
                base(shrinkWrapUiObj, iRes)  {
            this.InitializeComponent();
            this.InitUi();
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/asmfeaturewpf;component/shrinkwrapdve.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\ShrinkWrapDVE.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.PageBackground = ((System.Windows.Controls.Border)(target));
            return;
            case 2:
            this.Header = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 3:
            this.TitleBorder = ((System.Windows.Controls.Border)(target));
            return;
            case 4:
            this.TitlePanel = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 5:
            this.HelpStack = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 6:
            this.OnHelpButton = ((System.Windows.Controls.Button)(target));
            return;
            case 7:
            this.Title_Bar_Block = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 8:
            this.OkCancelBar = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 9:
            this.OnOKButton = ((System.Windows.Controls.Button)(target));
            return;
            case 10:
            this.OnCancelButton = ((System.Windows.Controls.Button)(target));
            return;
            case 11:
            this.Message_Box = ((System.Windows.Controls.Expander)(target));
            return;
            case 12:
            this.Info_message = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.GeometryDisplayGroup = ((System.Windows.Controls.Expander)(target));
            return;
            case 14:
            this.Reference2Panel = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 15:
            this.Reference2 = ((System.Windows.Controls.ListBox)(target));
            return;
            case 16:
            this.Reference1Panel = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 17:
            this.Reference1 = ((System.Windows.Controls.ListBox)(target));
            return;
            case 18:
            this.ActivatePowerSelect = ((System.Windows.Controls.Primitives.ToggleButton)(target));
            return;
            case 19:
            this.slider1Panel = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 20:
            this.GeometryPartsSliderPanel = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 21:
            this.GeometryPartsSlider = ((System.Windows.Controls.Slider)(target));
            return;
            case 22:
            this.MoreLess_Panel = ((System.Windows.Controls.DockPanel)(target));
            return;
            case 23:
            this.RootDisplayGroup = ((System.Windows.Controls.Expander)(target));
            return;
            case 24:
            this.RemoveGraphics = ((System.Windows.Controls.CheckBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
