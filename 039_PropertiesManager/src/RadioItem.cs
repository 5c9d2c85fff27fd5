using System;
using System.Windows.Controls;

namespace PropertiesManager
{
    /// <summary>
    /// One choice of a radio control: its label, the property value it writes, and its preview
    /// button.
    /// </summary>
    public class RadioItem
    {
        private string itemLabel = "";
        private string itemValue = "";
        private RadioButton itemRadio;

        public String getItemLabel()
        {
            return itemLabel;
        }

        public void setItemLabel(String label)
        {
            itemLabel = label;
        }

        public String getItemValue()
        {
            return itemValue;
        }

        public void setItemValue(String value)
        {
            itemValue = value;
        }

        public RadioButton getItemRadio()
        {
            return itemRadio;
        }

        public void setItemRadio(RadioButton radio)
        {
            itemRadio = radio;
        }
    }
}
