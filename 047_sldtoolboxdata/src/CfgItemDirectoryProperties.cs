using System;

namespace sldtoolboxdata
{
    /// <summary>
    /// Configuration class for directory properties
    /// </summary>
    public class CfgItemDirectoryProperties : ConfigurableItemBase
    {
        private sldtoolboxdata.ToolboxDirectory iDirectory;
        private string iDirectoryName;

        /// <summary>
        /// create a new CfgItemDirectoryProperties object on the supplied toolbox directory object
        /// </summary>
        /// <param name="theDir"></param>
        public CfgItemDirectoryProperties(ToolboxDirectory theDir)
        {
            iDirectory = theDir;
            // The title is captured once and later changes do not update it. The parameterless
            // base constructor leaves the item unnamed and read-only.
            iDirectoryName = iDirectory.Title;
        }        

        /// <summary>
        /// Gets or sets the directory description
        /// </summary>
        /// <remarks>
        /// 7/23/15 This was originally a field, but switched to a property to match the part options to get data binding to work
        /// </remarks>
        public string Description { 
            get{
                return iDirectory.Title;
            }
            set
            {
                // Writes straight to the directory title, with no validation or change
                // notification.
                iDirectory.Title = value;
            }
        }

        public override bool Test()
        {
	        // Not supported; callers must not run Test on directory items.
	        throw new NotSupportedException();
        }

    }
}
