using System;
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Texts for the data library's error codes: eError... and eErr... codes show the resource
    /// string err... of the same name, others their code name.
    /// </summary>
    public static class ErrorString
    {
        public static bool GetResourceStringEnum(ErrorEnums eError, ref ResourceStrings eString)
        {
            string sName = eError.ToString();
            if (sName.StartsWith("eError"))
                sName = "err" + sName.Substring(6);
            else if (sName.StartsWith("eErr"))
                sName = "err" + sName.Substring(4);
            else
                return false;
            ResourceStrings eFound;
            if (!Enum.TryParse(sName, out eFound))
                return false;
            eString = eFound;
            return true;
        }

        public static string Lookup(ErrorEnums eError)
        {
            ResourceStrings eString = ResourceStrings.errValidationError;
            if (GetResourceStringEnum(eError, ref eString))
                return (System.Windows.Application.Current as tbConfigureApp).GetResourceString(eString);
            return eError.ToString();
        }
    }
}
