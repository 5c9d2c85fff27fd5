/*
 * Rebuilds the toolbox index file in the browser subfolder. It deletes the old ToolboxFiles.index
 * and lets ToolboxLibrary.Initialize produce a new one, then adds that file to the PDM vault and
 * checks it in when PDM is available.
 */
using System;
using sldtoolboxdata;
using System.IO;
using System.ComponentModel;

namespace ralrovik
{
    [Serializable()]
    public class ToolboxUpdateBuildIndex : ToolboxUpdate
    {
        private string iToolboxFolder;
        public ToolboxUpdateBuildIndex(string sToolboxFolder) 
            : base(String.Empty)
        {
            // The path is built by plain concatenation, so sToolboxFolder must already end with a
            // backslash.
            iToolboxFolder = sToolboxFolder + @"browser\";
        }

        
        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                string indexFilename = iToolboxFolder + "ToolboxFiles.index";
                ErrorEnums ret = ErrorEnums.eOk;
                if (updateManager.PdmUtils != null && updateManager.PdmUtils.IsValid())
                    updateManager.PdmUtils.DeleteFile(indexFilename, ref ret);
                else if (File.Exists(indexFilename))
                    File.Delete(indexFilename);
                ToolboxLibrary tbLibrary = new ToolboxLibrary();
                ret = tbLibrary.Initialize(iToolboxFolder);
                // A failed Initialize is only logged: the method still returns true. False comes
                // only from an exception.
                if (ret != ErrorEnums.eOk)
                    LogError(ret.ToString());
                else if (updateManager.PdmUtils != null && updateManager.PdmUtils.IsValid())
                {
                    updateManager.PdmUtils.AddAFile(indexFilename);
                    updateManager.PdmUtils.CheckInFile(indexFilename, true, 0, false, (BackgroundWorker)null, ref ret);
                }
            }
            catch (Exception ex)
            {
                LogException(ex, " building index file");
                return false;
            }
            return true;
        }
    }
}
