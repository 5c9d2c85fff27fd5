/*
 * Defines the delete-face request with its packets, and the unit attributes that tie packet
 * properties to UI conversion. DeleteFaceRequest_c.InitializePacket builds a CoreDeleteFace_c
 * root, whose Initialize installs an ActualDeleteFacePacket_c as the active packet. That packet
 * holds the face selection and fill options. Each assignment of the selection rescans it for mesh
 * faces, which can reset Refill. The UnitsAttr subclasses pick which IUnitsConversion methods
 * format, parse, range-check and step a property's value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace IxreLor
{
    public abstract class FeatureRequestBase: FeatureRequest_c
    {
        /// <summary>
        /// The delete-face pointer is reinterpreted as a feature pointer and stored on the
        /// request's current feature.
        /// </summary>
        unsafe public moDelFace_c* ModelFeature
        {
            set {
                Feature.Feature = (moFeature_c*)value;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Sets the feature at one index of the base request's feature list, with the same pointer
        /// cast as ModelModelFeature.
        /// </summary>
        [IndexerName("ModelFeatureList")]
        unsafe public moDelFace_c* this[int index]
        {
            set {
                base[index].Feature = (moFeature_c*)value;
                GC.KeepAlive(this);
            }
        }
        public FeatureRequestBase(CoreComponent_c coreComp) : base(coreComp)
        {
        }
        public FeatureRequestBase(CoreComponent_c coreComp, CoreFeature_c f) : base(coreComp, f)
        {
        }
    }
    public class DeleteFaceRequest_c: FeatureRequestBase
    {
        public DeleteFaceRequest_c(CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(coreComp, coreFeat)
        {
        }
        public DeleteFaceRequest_c(CoreComponent_c coreComp) : base(coreComp)
        {
        }

        public override bool FinishCreation(DataPacket_c packet)
        {
            return base.FinishCreation(packet);
        }

        /// <summary>
        /// The packet is initialised with index 0 before it is returned.
        /// </summary>
        public override DataPacket_c InitializePacket()
        {
            var soapData = new CoreDeleteFace_c();
            soapData.Initialize(this, 0);
            return soapData;
        }

        [Serializable]
        public class CoreDeleteFace_c: RootDataPacket_c
        {
            public override bool Initialize(Request_c request, int index)
            {
                ActualDeleteFacePacket_c mainPacket;
                DeleteFaceRequest_c editPacket;
                // A request of another type becomes null here and is passed on as such.
                editPacket = request as DeleteFaceRequest_c;
                mainPacket = new ActualDeleteFacePacket_c();
                ActivePacket = mainPacket;
                ActivePacket.Initialize(editPacket, index);
                GC.KeepAlive(this);
                return true;
            }
        }
        public class ActualDeleteFacePacket_c: MainDataPacket_c
        {
            private const int RefillNone = 0;
            private const int RefillDeleteRefill = 1;
            private const int PatchTypeFill = 0;
            private const int PatchTypeTangentFill = 3;

            private List<FaceSurfaceWrapper_w> m_SingleFaceArray;
            private int m_Refill;
            private bool m_TangentFillType;
            private bool m_ShowPreview;
            private int m_PatchType;
            private bool m_ShowSelectionToolbar;
            private bool m_SelectionHasMeshFace;
            private bool m_ShowMessageDummyProperty;

            /// <summary>
            /// Starts with an empty list of capacity 16, no refill, a plain fill patch, no preview,
            /// the selection toolbar shown and the dummy message flag set.
            /// </summary>
            public ActualDeleteFacePacket_c()
            {
                m_SingleFaceArray = new List<FaceSurfaceWrapper_w>(16);
                m_Refill = RefillNone;
                m_TangentFillType = false;
                m_PatchType = PatchTypeFill;
                m_ShowPreview = false;
                m_ShowSelectionToolbar = true;
                m_SelectionHasMeshFace = false;
                m_ShowMessageDummyProperty = true;
            }

            /// <summary>
            /// Fails with an error message box when nothing is selected; the message key names the
            /// status.
            /// </summary>
            public override bool Validate(Request_c request)
            {
                var localFaceList = m_SingleFaceArray;
                if ((localFaceList is null) || (localFaceList.Count == 0))
                {
                    CoreStatus =
                      new CoreInterface.CoreStatus_c("DeleteFace_selectFace"
                          , null
                          , CoreInterface.CoreSeverity_e.Error
                          , CoreInterface.CoreDisplayType_e.MessageBox_Ok);
                    return false;
                }

                // A mesh selection rules out delete-and-refill. Refill is switched back and
                // observers are notified, and this call fails, so a second Validate with the same
                // selection passes.
                if (SelectionHasMeshFace && Refill == RefillDeleteRefill)
                {
                    Refill = RefillNone;
                    NotifyPropertyChanged(nameof(Refill));
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Scans the selection for a mesh face and stores the result in SelectionHasMeshFace.
            /// </summary>
            private unsafe void checkRefWrappersForMesh()
            {
                gcFace_w* wFace;
                bool hasMeshFace = false;
                for (int iFace = 0; iFace < m_SingleFaceArray.Count; iFace++)
                {
                    FaceSurfaceWrapper_w sw = m_SingleFaceArray[iFace];
                    SingleFaceWrapper_w face = sw.Face;
                    SurfaceWrapper_w refSurface = sw.Surface;
                    ConstSurfWrapper_w constSurf = sw.ConstSurf;
                    // Each wrapper gives its face from Face first, then Surface, then ConstSurf;
                    // wrappers with none of them are skipped.
                    if (face != null)
                    {
                        wFace = Module1.bqml(face.Ref);
                    }
                    else if (refSurface != null)
                    {
                        wFace = Module1.bqmn(Module1.bqmk(refSurface.Ref), 1, 0, 0L, 0L);
                    }
                    else if (constSurf != null)
                    {
                        wFace = Module1.bqmj(Module1.bqmi(constSurf.Ref));
                    }
                    else
                    {
                        continue;
                    }

                    // The scan stops at the first face for which Module1.bqna returns nonzero; if
                    // none does, the result is false.
                    if ((wFace != null) && (Module1.bqna(wFace) != 0))
                    {
                        hasMeshFace = true;
                        break;
                    }
                }

                SelectionHasMeshFace = hasMeshFace;
            }

            [IsFaceSubmittableAttr()]
            [VariableSizeArray()]
            public List<FaceSurfaceWrapper_w> SingleFaceArray
            {
                get { return m_SingleFaceArray; }
                // The mesh scan runs only when a list is assigned, not when the list is changed in
                // place, and the value must not be null, since the scan reads its Count.
                set
                {
                    m_SingleFaceArray = value;
                    checkRefWrappersForMesh();
                }
            }
            public int Refill
            {
                get { return m_Refill; }
                set { m_Refill = value; }
            }

            /// <summary>
            /// The setter ignores the value it is given and derives the patch from TangentFillType:
            /// 3 when it is true, else 0, so TangentFillType must be set first.
            /// </summary>
            public int PatchType
            {
                get => m_PatchType;
                set
                {
                    if (m_TangentFillType)
                    {
                        m_PatchType = PatchTypeTangentFill;
                    }
                    else
                    {
                        m_PatchType = PatchTypeFill;
                    }
                }
            }

            public bool TangentFillType
            {
                get { return m_TangentFillType; }
                set { m_TangentFillType = value; }
            }

            public bool ShowPreview
            {
                get { return m_ShowPreview; }
                set { m_ShowPreview = value; }
            }

            public bool ShowSelectionToolbar
            {
                get { return m_ShowSelectionToolbar; }
                set { m_ShowSelectionToolbar = value; }
            }
            public bool ShowMessageDummyProperty
            {
                get { return m_ShowMessageDummyProperty; }
                set { m_ShowMessageDummyProperty = value; }
            }

            public bool SelectionHasMeshFace
            {
                get => m_SelectionHasMeshFace;
                set
                {
                    // Only a false-to-true change resets delete-and-refill to no refill and
                    // notifies. Setting true when it is already true, or setting false, leaves
                    // Refill alone.
                    bool changed = m_SelectionHasMeshFace ^ value;
                    m_SelectionHasMeshFace = value;
                    if (changed && value && m_Refill == RefillDeleteRefill)
                    {
                        m_Refill = RefillNone;
                        NotifyPropertyChanged(nameof(Refill));
                    }
                }
            }

            //--------------------------------- Inner Classes
            public class IsFaceSubmittableAttr : IsSubmittableHintAttr
            {
                /// <summary>
                /// A selected wrapper counts toward submission only when it exists and is not
                /// marked missing.
                /// </summary>
                public override bool IsSubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
                {
                  return wrapper != null && !wrapper.IsMissing;
                }

            }
        }
    }

    /// <summary>
    /// Carries a property's unit kind and its limits. MinimumValue and MaximumValue are compared
    /// against parsed system values. The display limits are stored separately and read only through
    /// their properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public abstract class UnitsAttr : Attribute, CoreInterface.Unitsinterface
    {
        public enum Units
        {
            none,
            length,
            angle,
            density
        }

        private Units m_units;
        private double m_minValue;     // This is the minimum value that the user can specify on the UI
        private double m_maxValue;     // This is the maximum value that the user can specify on the UI
        private double m_minDisplay;
        private double m_maxDisplay;

        public abstract string ConvertToUi(IUnitsConversion converter, double value, bool showUnitNames, bool removePadZero);
        public abstract string ConvertToUiValue(IUnitsConversion converter, double value);
        public abstract double ConvertToSystem(IUnitsConversion converter, string value);
        public abstract double convertToUiLengthVal(IUnitsConversion converter, string value);

        public abstract bool IsValidValueString(IUnitsConversion converter, string value);
        public abstract double StepValue(IUnitsConversion converter);

        public UnitsAttr(Units unit, double minActual, double minDisplay, double maxActual, double maxDisplay)
        {
            m_units = unit;
            m_minValue = minActual;
            m_maxValue = maxActual;
            m_minDisplay = minDisplay;
            m_maxDisplay = maxDisplay;
        }

        /// <summary>
        /// With one pair of limits, the display limits equal the value limits.
        /// </summary>
        public UnitsAttr(Units unit, double min, double max)
        {
            m_units = unit;
            m_minValue = min;
            m_maxValue = max;
            m_minDisplay = min;
            m_maxDisplay = max;
        }

        public Units Unit => m_units;

        public virtual double MinimumValue
        {
            get { return m_minValue; }
            set { m_minValue = value; }
        }
        public virtual double MaximumValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; }
        }
        public virtual double MinimumDisplay
        {
            get { return m_minDisplay; }
            set { m_minDisplay = value; }
        }
        public virtual double MaximumDisplay
        {
            get { return m_maxDisplay; }
            set { m_maxDisplay = value; }
        }
    }
    //-------------------------------------------------------- class UnitsAttr

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public partial class NoUnitsDoubleAttr : UnitsAttr
    {
        public double m_step = 1.0;

        /// <summary>
        /// The default range runs from 0 to 2147483647, the largest int.
        /// </summary>
        public NoUnitsDoubleAttr() : base(Units.none, 0.0, 2147483647.0)
        {
        }

        public NoUnitsDoubleAttr(double min, double max, double step) : base(Units.none, min, max)
        {
            m_step = step;
        }

        public override string ConvertToUiValue(IUnitsConversion converter, double value) => ConvertToUi(converter, value, true, false);

        public override double convertToUiLengthVal(IUnitsConversion converter, string value) => 0.0;

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        public override bool IsValidValueString(IUnitsConversion converter, string value) => ConvertToSystem(converter, value) >= MinimumValue && ConvertToSystem(converter, value) <= MaximumValue;

        public override double StepValue(IUnitsConversion converter) => m_step;
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class NoUnitsIntAttr : UnitsAttr
    {
        public int m_step = 1;

        /// <summary>
        /// Int limits are stored as doubles, so the default range is 0 to 2147483647.
        /// </summary>
        public NoUnitsIntAttr() : base(Units.none, 0.0, 2147483647.0)
        {
        }

        public NoUnitsIntAttr(int min, int max, int step) : base(Units.none, min, max)
        {
            m_step = step;
        }

        public override string ConvertToUi(IUnitsConversion converter, double value, bool showUnitNames, bool removePadZero)
        {
            string res;
            res = converter.ConvertToUiScalar(value);
            GC.KeepAlive(this);
            return res;
        }

        public override string ConvertToUiValue(IUnitsConversion converter, double value) => ConvertToUi(converter, value, true, false);

        public override double ConvertToSystem(IUnitsConversion converter, string value)
        {
            double res;
            res = converter.ConvertToSystemScalar(value);
            GC.KeepAlive(this);
            return res;
        }

        public override double convertToUiLengthVal(IUnitsConversion converter, string value) => 0.0;

        public override bool IsValidValueString(IUnitsConversion converter, string value)
        {
            try
            {
                // A parse check runs before the bound checks, so text that does not parse fails
                // without reaching ConvertToSystem, and any other exception also yields false.
                // With the default range, "-1" fails.
                return converter.ValidSystemScalarValue(value) && (ConvertToSystem(converter, value) >= MinimumValue) && (ConvertToSystem(converter, value) <= MaximumValue);
            }
            catch
            {
                return false;
            }
        }

        public override double StepValue(IUnitsConversion converter) => m_step;
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class LengthUnitsAttr : UnitsAttr
    {
        public LengthUnitsAttr(double minActual, double minDisplay, double maxActual, double maxDisplay) : base(Units.length, minActual, minDisplay, maxActual, maxDisplay)
        {
        }

        public LengthUnitsAttr(double min, double max) : base(Units.length, min, max)
        {
        }

        /// <summary>
        /// The default limits are in system units, so 0 to 1000 means 0 to 1000 m whatever the
        /// model's unit.
        /// </summary>
        public LengthUnitsAttr() : base(Units.length, 0.0, 1000.0)
        {
        }

        /// <summary>
        /// showUnitNames and removePadZero are not used: the text always carries the model's unit
        /// name.
        /// </summary>
        public override string ConvertToUi(IUnitsConversion converter, double value, bool showUnitNames, bool removePadZero)
        {
            string res;
            res = converter.ConvertToUiLength(value);
            GC.KeepAlive(this);
            return res;
        }

        public override string ConvertToUiValue(IUnitsConversion converter, double value)
        {
            string res;
            res = converter.ConvertToUiLengthValue(value);
            GC.KeepAlive(this);
            return res;
        }

        public override double ConvertToSystem(IUnitsConversion converter, string value)
        {
            double res;
            res = converter.ConvertToSystemLength(value);
            GC.KeepAlive(this);
            return res;
        }

        public override double convertToUiLengthVal(IUnitsConversion converter, string value)
        {
            double res;
            res = converter.convertToUiLengthVal(value);
            GC.KeepAlive(this);
            return res;
        }

        public override bool IsValidValueString(IUnitsConversion converter, string value)
        {
            if (!converter.ValidSystemLengthValue(value))
            {
                return false;
            }

            // Bounds are in metres: with a millimetre model, "1500" is 1.5 m and passes, while
            // "2000000" is 2000 m and fails.
            return ConvertToSystem(converter, value) >= MinimumValue && ConvertToSystem(converter, value) <= MaximumValue;
        }

        public override double StepValue(IUnitsConversion converter)
        {
            double res;
            res = converter.LengthStepIncrement;
            GC.KeepAlive(this);
            return res;
        }
    }
}
