using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
    public partial class ExtrusionRequest_c
    {
        public partial class ExtrusionPacket_c
        {
            public abstract partial class FromSpecification_c
            {
                internal virtual unsafe void LoadFromModel(moExtrusion_c* extrusion) { }
                internal virtual unsafe void ApplyToModel(moExtrusion_c* extrusion) { }
            }

            public abstract partial class EndSpecification_c
            {
                internal virtual unsafe void LoadFromModel(moExtrusion_c* extrusion) { }
                internal virtual unsafe void ApplyToModel(moExtrusion_c* extrusion) { }
                protected virtual void setDirectionFromGeometry() { }
            }
        }
    }

    public partial class RevolveRequest_c
    {
        public partial class MainRevolvePacket_c
        {
            public partial class PrimaryRevolveData_c
            {
                internal virtual unsafe void ApplyToModel(moRevolution_c* revolve) { }
            }
        }
    }

    public partial class HemRequest_c
    {
        public partial class HemMainPacket_c
        {
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                return true;
            }
        }
    }

    public unsafe partial class SolidToSheetMetalRequest_c
    {
        public partial class BendRipMainPacket_c
        {
            [return: MarshalAs(UnmanagedType.U1)]
            public override bool Validate(Request_c request)
            {
                return true;
            }
        }
    }

    public partial class NoUnitsDoubleAttr
    {
        public override string ConvertToUi(IUnitsConversion converter, double value, bool showUnitNames, bool removePadZero)
        {
            return converter.ConvertToUiScalar(value);
        }

        public override double ConvertToSystem(IUnitsConversion converter, string value)
        {
            return converter.ConvertToSystemScalar(value);
        }
    }
}
