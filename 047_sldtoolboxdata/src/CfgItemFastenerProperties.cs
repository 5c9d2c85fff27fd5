using System;

namespace sldtoolboxdata
{
        /// <summary>
        /// Configuration class for fastener properties
        /// </summary>
        /// <remarks>
        /// Revision 18.736
        /// change CfgItemFastenerProperties to use a create control method to show its content in a window
        /// </remarks>
	public class CfgItemFastenerProperties : ConfigurableItemBase, System.ComponentModel.IDataErrorInfo
	{
        private ToolboxFile _theFastener;
		private string iPartFilename;
		private string iDescription;

        /// <summary>
        /// create a new CfgItemFastenerProperties object on the supplied toolbox file object
        /// </summary>
        /// <param name="theFastener"></param>
        public CfgItemFastenerProperties(ToolboxFile theFastener)
		{
            _theFastener = theFastener;
            iPartFilename = theFastener.Filename;
            iDescription = theFastener.Title;
		}


        public bool HasSpecialLengthUIList
        {
            get { return _theFastener.HasSpecialLengthUIList; }
        }

        public Boolean ApplySpecialLengthUI
        {
            get { return _theFastener.ApplySpecialLengthUI; }
            set { _theFastener.ApplySpecialLengthUI = value; ; }
        }

        /// <summary>
        /// Gets or sets the fastener description
        /// </summary>
        /// <remarks>
        /// 7/23/15 This was originally a field, but switched to a property to match the part options to get data binding to work
        /// </remarks>
        public string Description { 
            get { return _theFastener.Title; }
            // Only stores the pending text. The title changes when the binding validates
            // "Description" through the indexer.
            set { iDescription = value; }
        }

        /// <summary>
        /// Gets or sets the enabled state of the fastener
        /// </summary>
        /// <remarks>
        /// 7/23/15 This was originally a field, but switched to a property to match the part options to get data binding to work
        /// </remarks>
        public bool Enabled { 
            get{ return _theFastener.Enabled;}
            set { _theFastener.Enabled = value; }
        }


        /// <summary>
        /// Gets or sets the name of the file that is loaded into the fastener
        /// </summary>
        /// <remarks>
        /// 7/23/15 This was originally a field, but switched to a property to match the part options to get data binding to work
        /// 
        /// if the filename begins with the installation path it is stripped off.  if the path is "\\" the path is stripped off
        /// as well
        /// </remarks>
        public string Filename{ 
            get { return _theFastener.ShortFilename; }
            // Only stores the pending name; the indexer validates it and then writes
            // ShortFilename.
            set { iPartFilename = value; }
        }

        public override bool Test()
        {
            return true;
        }

        /// <summary>
        /// Gets the object's error message.
        /// </summary>
        /// <remarks>7/9/15. Revision 18.610</remarks>
        public string Error
        {
            // Throws on every read, so only per-property validation through the indexer is
            // available.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        /// <param name="columnName">Gets the name of the property that has changed</param>
        /// <returns>The error message for the property. The default is System.String.Empty.</returns>
        /// <remarks>7/9/15. Revision 18.610</remarks>
        public string this[string columnName]
        {
            // Validation has a side effect: a pending value that passes is written to the
            // fastener. Returning null means no error.
            get {
                if (columnName == "Filename")
                {
                    // The comparison ignores case, so entering "bolt.sldprt" over "BOLT.SLDPRT"
                    // counts as unchanged and nothing is written.
                    if (String.Compare(System.IO.Path.GetFileName(iPartFilename), _theFastener.ShortFilename, true) != 0)
                    {
                        //Part file name was changed
                        if (iPartFilename.IndexOfAny(new char[] { '/', '\\', ':' }) != -1)
                        {
                            // The first failure is returned, checked in this order: path
                            // separators, invalid characters, missing .sldprt extension, duplicate
                            // name.
                            return "Error, no path in file name";
                        }
                        if (iPartFilename.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1)
                        {
                            return "Error, invalid characters in file name";
                        }
                        if (!iPartFilename.EndsWith(".sldprt", System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            return "Error, file must end with .SLDPRT extension";
                        }

                        // The duplicate check runs only when the root is a directory; any other
                        // root skips it.
                        ToolboxItemBase folder = _theFastener.Root;
                        if (folder is ToolboxDirectory) {
                            ToolboxDirectory parentFolder = folder as ToolboxDirectory;
                            if (parentFolder.FindToolboxFileByFilename(System.IO.Path.GetFileName(iPartFilename), true) != null)
                            {
                                return "Error, duplicate file name";
                            }
                        }

                        _theFastener.ShortFilename = iPartFilename;
                    }
                }
                else if (columnName == "Description")
                {
                    // A null or empty description is rejected and the title keeps its previous
                    // value.
                    if (String.IsNullOrEmpty(iDescription)) {
                        return "Error, please enter a value";
                    }
                    _theFastener.Title = iDescription;
                }
                return null;
            }
        }

    }
}
