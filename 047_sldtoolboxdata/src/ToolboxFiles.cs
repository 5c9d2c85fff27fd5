using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;

#if SOLIDWORKS
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
#elif DSSOLIDWORKS
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
#endif
using Microsoft.Office.Interop.Excel;

namespace sldtoolboxdata
{
    [Guid("C3CB812A-45FC-4439-BD1C-75A79CB30F19")]
	[ClassInterface(ClassInterfaceType.None)]
	[Serializable]
    public class ToolboxFiles : IToolboxFiles, IEnumerable
    {
		private List<ToolboxFile> iToolboxFiles;

		internal void Add(ToolboxFile tbItem)
		{
			if (iToolboxFiles == null)
			{
				iToolboxFiles = new List<ToolboxFile>();
			}
			iToolboxFiles.Add(tbItem);
		}

		public ToolboxFile FindToolboxFile(string sPartNumberID)
		{
			string sValue = string.Empty;
			if (iToolboxFiles == null)
			{
				return null;
			}
			foreach(ToolboxFile tb in iToolboxFiles)
			{
				if (tb.IsValid && tb.GetPartNumberID(out sValue) && string.Compare(sPartNumberID, sValue, true) == 0)
				{
					return tb;
				}
			}
			return null;
		}
		public int ElementCount
		{
			get 
			{ 
				return iToolboxFiles == null ? 0 : iToolboxFiles.Count; 
			}
		}
        public IToolboxFile GetElement(int nWhichOne)
		{
            return iToolboxFiles[nWhichOne];
		}

		public override string ToString()
		{
			int nCount = 0;
			if (iToolboxFiles != null)
			{
				nCount = iToolboxFiles.Count;
			}
			return nCount + " Toolbox files";
		}

		public IEnumerator GetEnumerator()
		{
			if (iToolboxFiles == null)
			{
				return new List<ToolboxFile>().GetEnumerator();
			}
			return iToolboxFiles.GetEnumerator();
		}
    }
}
