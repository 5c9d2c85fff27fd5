/*
 * An update step that marks its file read-only, reporting failure through LogError and a false
 * result instead of throwing.
 */
using System;

namespace ralrovik
{
    [Serializable]
    public class ToolboxUpdateSetFileReadOnly : ToolboxUpdate
    {
        public ToolboxUpdateSetFileReadOnly(string sFilename)
            : base(sFilename)
        {
        }

        public override bool ProcessUpdate (ToolboxUpdateManager updateManager)
        {
            try
            {
                // SetAttributes replaces the whole attribute set, so flags such as Hidden or
                // Archive are cleared as well.
                System.IO.File.SetAttributes(Filename, System.IO.FileAttributes.ReadOnly);
            }
            catch (Exception ex)
            {
                LogError("Failed to set read only state on file " + Filename + ", " + ex.Message);
                return false;
            }
            return true;
        }

    }
}
