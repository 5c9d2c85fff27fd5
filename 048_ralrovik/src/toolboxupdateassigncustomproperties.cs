/*
 * Applies a set of custom property definitions to one toolbox file, then saves it and checks it
 * back in. The work runs inside a PDM check-out and a MakeFileWritable scope.
 */
using sldtoolboxdata;
using System;

namespace ralrovik
{
    [Serializable()]
    public class ToolboxUpdateAssignCustomProperties : ToolboxUpdate
    {
        public ToolboxUpdateAssignCustomProperties(string sFilename, CustomPropertyDefinitions defs) 
            : base(sFilename)
        {
            iDefinitions = defs;
        }
        private CustomPropertyDefinitions iDefinitions;
        
        
        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                // Only a failed check-out, a failed load or an exception makes the update fail. A
                // definition that fails to apply is logged and the loop goes on, and a failed save
                // is logged too, so ProcessUpdate can return true with errors logged.
                if (!updateManager.CheckOutFile(Filename))
                {
                    LogError("PDM failed to check out '" + Filename);
                    return false;
                }
                using (MakeFileWritable mw = new MakeFileWritable(Filename))
                {
                    ToolboxFile file = new ToolboxFile();
                    ErrorEnums ret = file.Load(Filename);
                    if (ret != ErrorEnums.eOk)
                    {
                        LogError(ret.ToString());
                        return false;
                    }
                    foreach (CustomPropertyDefinition def in iDefinitions)
                    {
                        ret = file.ApplyCustomProperty(def);
                        if (ret != ErrorEnums.eOk)
                            LogError(ret.ToString());
                    }
                    ret = file.Save();
                    if (ret != ErrorEnums.eOk)
                        LogError(ret.ToString());
                    if (!updateManager.CheckInFile(Filename))
                    {
                        LogWarning("PDM Failed to check in file " + Filename);
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex, " assigning custom properties for " + Filename);
                return false;
            }
            return true;
        }
    }
}
