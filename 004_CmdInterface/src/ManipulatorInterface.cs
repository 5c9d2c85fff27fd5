/*
 * Binds one property of a wrapper object to an editable entry that keeps a UI-side value and
 * copies it to and from the wrapper through the property's getter and setter, called by
 * reflection. The abstract base gives every entry an ID from a shared counter and holds the label,
 * the display string and the wrapper. Each subclass keeps its own typed state and implements
 * reading, writing, initializing and defaulting. InitializeValue either reads the current value
 * back from the wrapper or presets a value and pushes it. The double entry converts between system
 * doubles and UI text through a units attribute on the property, shows negative values as a
 * localized "Default" string, and handles extra display and flag rules for three sheet-metal
 * wrapper types.
 */
using System;
using System.Reflection;

using IxreLor;

namespace CmdInterface
{
    public abstract class ManipulatorEntry_c
    {
        /// <summary>
        /// Static, so IDs keep increasing across entries of every subclass for the life of the
        /// process.
        /// </summary>
        static private int m_nextId;
        private int m_id;
        private int m_index;
        /// <summary>
        /// Display text; for double entries it is either a number in UI units or a localized
        /// resource string such as "Default".
        /// </summary>
        protected string m_label;
        protected string m_value;
        protected PropertyInfo m_property;
        /// <summary>
        /// The object whose property the getter and setter calls are made on.
        /// </summary>
        protected CoreWrapper_w m_wrapper;

        public abstract void TransferToWrapper();
        public abstract void TransferFromWrapper();
        public abstract void InitializeValue(DataPacket_c packet, bool takeFromPacket);
        public abstract void SetToDefault();

        public ManipulatorEntry_c(PropertyInfo propInfo, CoreWrapper_w wrapper, int idIn, 
            string label)
        {
            // The ID comes only from the shared counter and is taken before any other field is
            // set.
            m_id = m_nextId++;
            m_property = propInfo;
            m_label = label;
            m_wrapper = wrapper;
        }

        public int ID { get { return m_id; } }

        public int Index 
        { 
            get { return m_index; } 
            set { m_index = value; }
        }
        public string Label 
        {
            get { return m_label; }
            set { m_label = value; }
        }
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public CoreWrapper_w Wrapper
        {
            get { return m_wrapper; }
        }

        /// <summary>
        /// Override this to indicate whether the value is a string belonging in a 
        /// text box, or whether the value is a boolean item and should be checked.
        /// </summary>
        public virtual bool HasEditableValue { get { return false; } }
    }

    public class BoolManipulatorEntry_c : ManipulatorEntry_c
    {
        /// <summary>
        /// Starts true, and both SetToDefault and a non-packet InitializeValue reset it to true.
        /// </summary>
        private bool m_boolValue = true;
        private IUserInterface m_ui;

        public BoolManipulatorEntry_c(PropertyInfo propInfo, CoreWrapper_w wrapper, int id, 
            string label, IUnitsConversion unitsConversion, IUserInterface ui)
            :base(propInfo, wrapper, id, label)
        {
            m_ui = ui;
        }

        public override void InitializeValue(DataPacket_c packet, bool takeFromPacket)
        {
            // When takeFromPacket is true, the wrapper's current value is read rather than
            // overwritten, and nothing is pushed back.
            if (takeFromPacket)
            {
                TransferFromWrapper();
                return;
            }
            m_boolValue = true;
            TransferToWrapper();
        }

        public override void SetToDefault()
        {
            m_boolValue = true;
            TransferToWrapper();
        }

        public override void TransferFromWrapper()
        {
            // A null result keeps the previous bool; a non-null result must be a boxed bool, or
            // the unboxing cast throws InvalidCastException.
            object val = m_property.GetGetMethod().Invoke(m_wrapper, null);
            if (val != null)
            {
                m_boolValue = (bool)val;
            }
        }

        public override void TransferToWrapper()
        {
            // Needs a public setter, because GetSetMethod returns null otherwise.
            m_property.GetSetMethod().Invoke(m_wrapper, new object[]{m_boolValue});
        }

        public bool BoolValue
        {
            get { return m_boolValue; }
            set { m_boolValue = value; }
        }

        public override bool HasEditableValue { get { return true; } }
    }

    public class DoubleManipulatorEntry_c : ManipulatorEntry_c
    {
        private IUnitsConversion m_unitsConversion;
        private UnitsAttr m_unitsAttr;
        private IUserInterface m_ui;

        public DoubleManipulatorEntry_c(PropertyInfo propInfo, CoreWrapper_w wrapper, int id, 
            string label, IUnitsConversion unitsConversion, IUserInterface ui)
            :base(propInfo, wrapper, id, label)
        {
            m_ui = ui;
            m_unitsConversion = unitsConversion;

            // Only a UnitsAttr declared directly on the property counts (inherit false) and the
            // first one wins; without one the constructor throws, so every built double entry has
            // a converter.
            object[] attributes = m_property.GetCustomAttributes(typeof(UnitsAttr), false);
            foreach (UnitsAttr unitsAttr in attributes)
            {
                m_unitsAttr = unitsAttr;
                break;
            }
            if (m_unitsAttr == null)
            {
                throw new ApplicationException(String.Format(
                    "No units converter for property {0}:{1} associated with manipulator value {2}",
                    m_property.DeclaringType.ToString(), m_property.Name, m_label));
            }
        }

        public override void InitializeValue(DataPacket_c packet, bool takeFromPacket)
        {
            if (takeFromPacket)
            {
                TransferFromWrapper();
                return;
            }
		    // preset the values
            double val = 0;
            // The hint attribute may be inherited; if several match, the first supplies the preset
            // from the wrapper and packet, otherwise the preset stays 0.
            object[] attrs = m_property.GetCustomAttributes(typeof(WrapperDoubleValueHintAttr),
                true);
            foreach (WrapperDoubleValueHintAttr attr in attrs)
            {
                val = attr.Value(this.Wrapper, packet);
                break;
            }

            Value = m_unitsAttr.ConvertToUi(m_unitsConversion, val, true, false);
            // The sign is judged on the converted text: a leading "-" marks a default value.
            bool bDefault = Value.StartsWith("-");

            // Pushed while Value still holds numeric text, because TransferToWrapper routes the
            // "Default" string to SetToDefault instead of parsing it; the text is swapped
            // afterwards.
            TransferToWrapper();
            if (bDefault)
            {
                Value = m_ui.FindStringResource("Default");
            }
        }

        public override void SetToDefault()
        {
            // -1.0 is the default value. It is converted to text before TransferToWrapper runs, so
            // that call parses a number and does not loop back here unless the converted text
            // equals the "Default" string.
            double val = -1.0;
            Value = m_unitsAttr.ConvertToUi(m_unitsConversion, val, true, false);
            TransferToWrapper();
            Value = m_ui.FindStringResource("Default");
        }

        public override void TransferFromWrapper()
        {
            object val = m_property.GetGetMethod().Invoke(m_wrapper, null);
            // ripType starts at -1, so the composite rip text below is built only for the two rip
            // wrapper types and only when their RipType is zero or more.
            double ripOverlapVal = -1.0, ripType = -1;
            int bendFaceValFlagType2 = 0;
            bool bIsFaceType = false;
            if(m_wrapper is SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeRipWrapper_w)
            {
                SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeRipWrapper_w edgeRipTemp =
                    (SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeRipWrapper_w)m_wrapper;
                ripOverlapVal = edgeRipTemp.RipOverlapRatio;
                ripType = edgeRipTemp.RipType;
            }
            else if(m_wrapper is SolidToSheetMetalRequest_c.BendRipMainPacket_c.ProfileRipWrapper_w)
            {
                SolidToSheetMetalRequest_c.BendRipMainPacket_c.ProfileRipWrapper_w profileRipTemp =
                    (SolidToSheetMetalRequest_c.BendRipMainPacket_c.ProfileRipWrapper_w)m_wrapper;
                ripOverlapVal = profileRipTemp.RipOverlapRatio;
                ripType = profileRipTemp.RipType;
            }
            else if (m_wrapper is SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w)
            {
                SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w edgeFaceTemp =
                    (SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w)m_wrapper;
                // Face type and flag are recorded only for edge-face bend wrappers; for all other
                // wrappers they stay false and 0.
                if (edgeFaceTemp.IsFaceType == true)
                {
                    bIsFaceType = true;
                }
                bendFaceValFlagType2 = edgeFaceTemp.BendFaceValFlagType;
            }
            
			if (val != null && ripType>=0)
			{
				string bendVal = m_unitsAttr.ConvertToUi(m_unitsConversion, (double)val, true, false);
				// A negative value or a rip type above 2 shows "Default".
				if (bendVal.StartsWith("-") || ripType>2)
				{
					Value = m_ui.FindStringResource("Default");
				}
				else
				{
					string ripTypeString = "";
					if (ripType == 0)
					{
						ripTypeString = m_ui.FindStringResource("SheetMetalUi.ButtCorner");
					}
					else if (ripType == 1)
					{
						ripTypeString = m_ui.FindStringResource("SheetMetalUi.OverlapCorner");
					}
					else if (ripType == 2)
					{
						ripTypeString = m_ui.FindStringResource("SheetMetalUi.UnderlapCorner");
					} 
					// "F2" formats with two decimals in the current culture. Example: rip type 1,
					// value text "2.00", ratio 0.5 gives the overlap-corner text, separator,
					// "2.00", separator, "0.50".
					string overlapRatio = ripOverlapVal.ToString("F2");
					string delim = " " + m_ui.FindStringResource("SheetMetalUi.RipSeparator") + " ";
					Value = ripTypeString + delim + bendVal + delim + overlapRatio;
				}
				// Returns early, so rip wrappers skip the face-type rules below.
				return;
			}
			else if (val != null)
			{
				// If the getter returned null, Value keeps whatever it held before and is still
				// tested below.
				Value = m_unitsAttr.ConvertToUi(m_unitsConversion, (double)val, true, false);
			}
			// Cases: not a face type, negative → "Default"; face with flag 1, negative →
			// "Default"; face with flag 2 keeps the negative text; face with flag 0 falls through
			// to the next check.
			if ((Value.StartsWith("-")) && ((bIsFaceType == false) || (bendFaceValFlagType2 == 1)))
			{
				Value = m_ui.FindStringResource("Default");
			}
            // Flag 0 on a face type always shows the pre-made radius label, whatever the value's
            // sign.
            if (bIsFaceType == true && bendFaceValFlagType2 == 0)
            {
                Value = m_ui.FindStringResource("SheetMetalUi.OriginalPreMadeRadius");
            }
		}

        public override void TransferToWrapper()
        {
            // The "Default" text cannot be parsed, so it is turned into the -1.0 default path.
            if (Value == m_ui.FindStringResource("Default"))
            {
                SetToDefault();
                return;
            }
            double val = m_unitsAttr.ConvertToSystem(m_unitsConversion, Value);
            
            m_property.GetSetMethod().Invoke(m_wrapper, new object[]{val});
            // Both flags are taken before Value is rewritten, because the rewrite below replaces
            // the pre-made label text.
            bool bDefault = val < 0;
            bool bPreMade = Value == m_ui.FindStringResource("SheetMetalUi.OriginalPreMadeRadius");
            if (bDefault)
            {
                // Negative values are stored as they are but shown as "Default"; other values are
                // reformatted so the text matches the stored number.
                Value = m_ui.FindStringResource("Default");
            }
            else
            {
                Value = m_unitsAttr.ConvertToUi(m_unitsConversion, val, true, false);
            }
            if (m_wrapper is SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w)
            {
                SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w edgeFaceTemp =
                    (SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w)m_wrapper;
                if (edgeFaceTemp.IsFaceType == true)
                {
                    // These flag values (0 pre-made, 1 default, 2 explicit) are what
                    // TransferFromWrapper later reads to choose the display.
                    if (bPreMade)
                    {
                        Value = m_ui.FindStringResource("SheetMetalUi.OriginalPreMadeRadius");
                        edgeFaceTemp.BendFaceValFlagType = 0;
                    }
                    else if (bDefault)
                    {
                        edgeFaceTemp.BendFaceValFlagType = 1;
                    }
                    else
                    {
                        edgeFaceTemp.BendFaceValFlagType = 2;
                    }
                }
            }
        }

        public double DoubleValue
        {
            // Converts on every access; nothing is cached. The setter changes only the text and
            // does not write to the wrapper.
            get 
            {
                return m_unitsAttr.ConvertToSystem(m_unitsConversion, Value);
            }
            set 
            {
                Value = m_unitsAttr.ConvertToUi(m_unitsConversion, value, true, false);
            }
        }

        public override bool HasEditableValue { get { return true; } }
    }

    public class VectorManipulatorEntry_c : ManipulatorEntry_c
    {
        /// <summary>
        /// Defaults to the unit Z direction; SetToDefault leaves it unchanged.
        /// </summary>
        private CoreVector_s m_direction = new CoreVector_s(0, 0, 1);
        private IUserInterface m_ui;

        public VectorManipulatorEntry_c(PropertyInfo propInfo, CoreWrapper_w wrapper, int id,
            string label, IUnitsConversion unitsConversion, IUserInterface ui)
            : base(propInfo, wrapper, id, label)
        {
            m_ui = ui;
        }

        public override void InitializeValue(DataPacket_c packet, bool takeFromPacket)
        {
            // Without takeFromPacket nothing is read or pushed, so the wrapper keeps its own value
            // until TransferToWrapper is called.
            if (takeFromPacket)
            {
                TransferFromWrapper();
                return;
            }
        }

        public override void SetToDefault()
        {

        }

        public override void TransferFromWrapper()
        {
            object val = m_property.GetGetMethod().Invoke(m_wrapper, null);

            // The type test drops null and values of other types, so the previous direction is
            // kept.
            if (val is CoreVector_s )
            {
                m_direction = val as CoreVector_s;
            }
        }

        public override void TransferToWrapper()
        {
            m_property.GetSetMethod().Invoke(m_wrapper, new object[]{m_direction});
        }

        public CoreVector_s Direction
        {
            get
            {
                return m_direction;
            }
            set
            {
                m_direction = value;
            }
        }
    }


    public class PointManipulatorEntry_c : ManipulatorEntry_c
    {
        /// <summary>
        /// Starts at the origin; like the vector entry, SetToDefault changes nothing and only
        /// TransferToWrapper writes.
        /// </summary>
        private CorePoint_s m_point = new CorePoint_s(0, 0, 0);
        private IUserInterface m_ui;

        public PointManipulatorEntry_c(PropertyInfo propInfo, CoreWrapper_w wrapper, int id,
            string label, IUnitsConversion unitsConversion, IUserInterface ui)
            : base(propInfo, wrapper, id, label)
        {
            m_ui = ui;
        }

        public override void InitializeValue(DataPacket_c packet, bool takeFromPacket)
        {
            if (takeFromPacket)
            {
                TransferFromWrapper();
                return;
            }
        }

        public override void SetToDefault()
        {

        }

        public override void TransferFromWrapper()
        {
            object val = m_property.GetGetMethod().Invoke(m_wrapper, null);

            if (val is CorePoint_s)
            {
                m_point = val as CorePoint_s;
            }
        }

        public override void TransferToWrapper()
        {
            m_property.GetSetMethod().Invoke(m_wrapper, new object[] { m_point });
        }

        public CorePoint_s PointValue
        {
            get
            {
                return m_point;
            }
            set
            {
                m_point = value;
            }
        }
    }

    public class WrapperManipulatorEntry_c : ManipulatorEntry_c
    {
        private IUserInterface m_ui;

        public WrapperManipulatorEntry_c(PropertyInfo propInfo, CoreWrapper_w wrapper, int id,
            string label, IUnitsConversion unitsConversion, IUserInterface ui)
            : base(propInfo, wrapper, id, label)
        {
            m_ui = ui;
        }

        public override void InitializeValue(DataPacket_c packet, bool takeFromPacket)
        {
            if (takeFromPacket)
            {
                TransferFromWrapper();
                return;
            }
        }

        public override void SetToDefault()
        {

        }

        /// <summary>
        /// Nothing is read back; the entry holds no state of its own beyond the base fields.
        /// </summary>
        public override void TransferFromWrapper()
        {
        }

        public override void TransferToWrapper()
        {
            // The setter on the wrapper receives that same wrapper object as its argument.
            m_property.GetSetMethod().Invoke(m_wrapper, new object[] { m_wrapper });
        }
    }
}
