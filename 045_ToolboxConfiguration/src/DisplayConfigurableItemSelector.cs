using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Determines the data template to use for the editor control based on the data type.
    /// </summary>
    /// 

    // This just points the datagrid to use the template specified by the ItemType
    public class DisplayConfigurableItemSelector : DataTemplateSelector
    {
        /// <summary>
        /// Overrides SelectTemplate to provide the proper template for the value
        /// </summary>
        /// <param name="item">The item to show.</param>
        /// <param name="container">Container</param>
        /// <returns>A connection point template.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The container must be a FrameworkElement. Keys are looked up from it upward, and
            // FindResource throws if a key is not in scope. Checks run in order and the first
            // match wins.
            FrameworkElement fe = container as FrameworkElement;

            // determine specific directives first
            if (item is sldtoolboxdata.CfgItemDirectoryProperties)
            {
                return fe.FindResource("ConfigureDirectoryProperties") as DataTemplate;
            }
            if (item is sldtoolboxdata.CfgItemFastenerProperties)
            {
                return fe.FindResource("ConfigureFastenerProperties") as DataTemplate;
            }
            if (item is sldtoolboxdata.CfgItemDataTable || item is CfgItemHoleWizDataTable)
            {
                return fe.FindResource("ConfigureDataGrid") as DataTemplate;
            }
            if (item is sldtoolboxdata.CustomPropertyApplication)
            {
                var cpa = item as sldtoolboxdata.CustomPropertyApplication;

                // Only the Any type gets a free text box. Every other custom property type gets a
                // dropdown.
                if (cpa.Definition.Type == sldtoolboxdata.CustomPropertyType.Any)
                    return fe.FindResource("ConfigureCustomPropertiesInput") as DataTemplate; // editable
                else
                    return fe.FindResource("ConfigureCustomPropertiesList") as DataTemplate; // dropdown
            }
            if (item is sldtoolboxdata.CfgItemColor)
            {
                return fe.FindResource("ConfigureColor") as DataTemplate;
            }
            if (item is sldtoolboxdata.CfgItemGraphicDataset)
            {
                return fe.FindResource("ConfigureGraphicDataset") as DataTemplate;
            }

            // With no template, the ContentControl falls back to its default presentation of the
            // item.
            return null;
        }
    }
}
