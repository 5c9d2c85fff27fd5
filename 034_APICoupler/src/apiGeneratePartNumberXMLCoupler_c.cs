/*
 * Concrete part number XML coupler; it passes its XML data to PartNumberXmlCouplerBase, which does
 * the rest.
 */
using CmdInterface;
using ContentOperation;
using CoreInterface;
using IxreLor;

namespace APICoupler
{
    public partial class apiGeneratePartNumberXMLCoupler_c : PartNumberXmlCouplerBase
    {
        #region Constructors
        unsafe public apiGeneratePartNumberXMLCoupler_c(apiGeneratePartNumberXmlData_c* data) : base(data)
        {
        }
        #endregion
    }
}
