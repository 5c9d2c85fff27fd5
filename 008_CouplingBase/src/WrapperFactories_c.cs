using System.Runtime;
using IxreLor;
using OperationBase;
using CmdInterface;

namespace CouplingBase
{
    /// <summary>
    /// Fixes the produced type to ContourWrapper_w; subclasses provide the select types and the
    /// conversions.
    /// </summary>
    unsafe abstract public class ContourWrapperFactory : WrapperFactory_c
    {
        public ContourWrapperFactory(uoSelectType_c* selectTypes)
            : base(typeof(ContourWrapper_w), selectTypes)
        {
        }//end Ctor

    } // end class ContourWrapperFactory: WrapperFactory_c

    /// <summary>
    /// Fixes the produced type to PointWrapper_w; subclasses provide the select types and the
    /// conversions.
    /// </summary>
    unsafe abstract public class PointWrapperFactory : WrapperFactory_c
    {
        public PointWrapperFactory(uoSelectType_c* selectTypes)
            :
            base(typeof(PointWrapper_w), selectTypes)
        {
        }//end Ctor

    } // end class PointWrapperFactory: WrapperFactory_c
} // End CouplingBase
