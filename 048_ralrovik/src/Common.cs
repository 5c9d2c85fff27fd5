using SolidWorks.Interop.swdocumentmgr;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace ralrovik
{
    /// <summary>
    /// ApplyToMode enumeration - this is used to specify how we determine the configurations that changed
    /// changes are applied to
    /// </summary>
    public enum ApplyToMode
    {
        /// <summary>
        /// Values are distinct bit flags so modes can be combined with bitwise OR.
        /// </summary>
        kAnything = 1,
        kChecked = 2,
        kSoftChecked = 4,
        kCustomValues = 8
    }

    public enum GetApplyToMode
    {
        kSetDirectlyOnly = 1,
        kSetDirectlyOrViaParent = 2
    }


    public enum CustomPropertyApplyToMode
    {
        eAnything = 1,
        eChecked = 2,
        eSoftChecked = 4,
        eCustomValues = 8,
        /// <summary>
        /// eNotSet adds a sixth flag bit beyond the values ApplyToMode has.
        /// </summary>
        eNotSet = 16
    }

}
