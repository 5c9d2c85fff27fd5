using Microsoft.Win32.SafeHandles;

using CmdInterface;
using OperationBase;
using SketchOperation;
using RefGeomOperation;
using SheetMetalOperation;
using IxreLor;

using APITools;

//-------------------------------------------------
// API coupler is the interface to the operation
// code. It provides a set of calls
// that set command dialog settings,start commands
// and provide other functions that are specific to
// specific API commands and features
//---------------------------------------------------

namespace APICoupler
{
    /// <summary>
    /// Base for couplers that act on an existing feature. The feature pointer is only stored when
    /// non-null, so Feature can return null.
    /// </summary>
    public abstract class FeatureCouplerBase : SheetMetalConvertCommandBase
    {
        private unsafe moFeature_c* m_feature;

        public unsafe moFeature_c* Feature
        {
            get { return m_feature; }
        }

        public unsafe FeatureCouplerBase(apiData_c* data, moFeature_c* feature) : base(data)
        {
            if (feature != null)
            {
                m_feature = feature;
            }
        }
    }


    public partial class apiConvertToSheetMetalCoupler_c : FeatureCouplerBase
    {
        private unsafe APITools.apiConvertToSheetMetalData_c* m_data;


        /// <summary>
        /// The typed pointers are upcast for the base constructor. m_data keeps the sheet-metal
        /// typed pointer for members that need its own fields.
        /// </summary>
        public unsafe apiConvertToSheetMetalCoupler_c(APITools.apiConvertToSheetMetalData_c* data,
              moSolidToSheetMetal_c* feature) : base((apiData_c*)data, (moFeature_c*)feature)
        {
            m_data = data;
        }

        protected override void RecordCommand()
        {
        }
    }
}
