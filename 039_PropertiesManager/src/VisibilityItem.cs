using System;

namespace PropertiesManager
{
    /// <summary>
    /// Links a control, or one of its labelled items, to a dependent control made visible by its
    /// state.
    /// </summary>
    class VisibilityItem
    {
        //Control name for item that user selects to effect another control
        private String controlName;        
        //Checked Item label for item that user selects to effect another control
        private String itemLabel;
        //Control name to set visible based on other controls state
        private String dependantControlName;   
        /// <summary>
        /// Defaults to true, meaning the dependent control is shown when the item is checked.
        /// </summary>
        private bool itemChecked = true;        

        public VisibilityItem()
        {

        }

        public String getControlName()
        {
            return controlName;
        }

        public void setControlName(String name)
        {
            controlName = name;
        }

        public String getItemLabel()
        {
            return itemLabel;
        }

        public void setItemLabel(String label)
        {
            itemLabel = label;
        }

        public String getDependantControlName()
        {
            return dependantControlName;
        }

        public void setDependantControlName(String name)
        {
            dependantControlName = name;
        }

        public bool isChecked()
        {
            return itemChecked;
        }

        public void setChecked(bool check)
        {
            itemChecked = check;
        }

        

    }
}
