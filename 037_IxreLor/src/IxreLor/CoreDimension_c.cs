/*
 * Wraps a native display dimension pointer so that its value can be read, set and printed as Name
 * == Value.
 */
using System;
using CoreInterface;

namespace IxreLor
{
    public partial class CoreDimension_c
    {
        unsafe private moDisplayDim_c* m_displayDim;

        unsafe public CoreDimension_c(CObject* dim)
        {
            // The CObject pointer is cast without any check, so callers must pass an object that
            // really is a moDisplayDim_c.
            m_displayDim = (moDisplayDim_c*)dim;
        }

        unsafe public CoreDimension_c(moDisplayDim_c* dim)
        {
            m_displayDim = dim;
        }

        unsafe public double Value
        {
            get 
            {
                double value;

                // Both the getter and setter work through the first display data entry of the
                // dimension.
                value = m_displayDim->GetDisplayData(0)->GetDimValue(1);

                GC.KeepAlive(this);
                return value; 
            }
            set 
            {
                m_displayDim->GetDisplayData(0)->NotifyDimensionChanged(value, 0, 1, null, true);

                GC.KeepAlive(this);
            }
        }

        public override string ToString()
        {
            string ret;
            
            ValueType value;

            value = Value;
            ret = Name;
            // For example, a Name of D1 and a Value of 2.5 give the string D1 == 2.5.
            ret = String.Format("{0} == {1}", ret, value);

            GC.KeepAlive(this);
            return ret;
        }
    }
}
