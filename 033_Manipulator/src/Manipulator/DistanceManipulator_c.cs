/*
 * Connects a distance manipulator to a command's data packet through reflection. The double
 * distance is handled by DoubleBinding_c, while the base point, direction and flip flag are kept
 * in this class's fields. Each transfer method picks the value to move by matching a getter's
 * return type or a setter's first parameter type, so only double, CorePoint_s, CoreVector_s and
 * bool members are carried. Coupler must be assigned before Visible is set, ParameterChanged runs
 * or registry values are loaded, because each of these calls it directly.
 */
using System;
using System.Reflection;
using Controls;
using IxreLor;
using CmdInterface;

namespace Manipulator
{
    public class DistanceManipulator_c : DoubleBinding_c
    {
        /// <summary>
        /// Starts at the origin with direction (0, 1, 0) and no flip until a packet or caller
        /// supplies other values.
        /// </summary>
        CorePoint_s m_point = new CorePoint_s(0, 0, 0);
        CoreVector_s m_direction = new CoreVector_s(0, 1, 0);
        bool m_flipflag = false;
        IDistanceManipulatorCoupler m_coupler;
        
        public DistanceManipulator_c()
        { }

        public CorePoint_s BasePoint
        {
            get { return m_point; }
            set { m_point = value; }
        }

        public CoreVector_s Direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        public bool FlipFlag
        {
            get { return m_flipflag; }
            set { m_flipflag = value; }
        }

        public IDistanceManipulatorCoupler Coupler
        {
            get { return m_coupler; }
            set { m_coupler = value; }
        }

        public override System.Windows.Visibility Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
                // Hidden and Collapsed both reach the coupler as false, so it only sees visible or
                // not visible.
                Coupler.setVisibility(value == System.Windows.Visibility.Visible);
            }
        }

        //Reads the changed parameter from the packet and reruns the command
        public override bool ParameterChanged(MethodInfo getMethod, DataPacket_c dataPacket)
        {
            // found reports whether one of the three field types matched. A double getter is not
            // handled here, so it leaves the fields unchanged and returns false.
            bool found = false;
            if (getMethod.ReturnType == typeof(CorePoint_s))
            {
                found = true;
                m_point = (CorePoint_s)getMethod.Invoke(dataPacket, null);
            }
            else if (getMethod.ReturnType == typeof(CoreVector_s))
            {
                found = true;
                m_direction = (CoreVector_s)getMethod.Invoke(dataPacket, null);
            }
            else if (getMethod.ReturnType == typeof(bool))
            {
                found = true;
                m_flipflag = (bool)getMethod.Invoke(dataPacket, null);
            }
            // Done and Run are called even when no type matched, so any parameter change reruns
            // the coupled command.
            Coupler.Done();
            Coupler.Run();
            return found;
        }

        public override void TransferParameterToPacket(
             MethodInfo setMethod, object dataPacket)
        {
            // Only the first parameter's type decides what is written, and a setter of any other
            // type is passed over without effect.
            ParameterInfo[] prms = setMethod.GetParameters();
            if (prms[0].ParameterType.Equals(typeof(double)))
            {
                base.TransferParameterToPacket(setMethod, dataPacket);
            }
            else if (prms[0].ParameterType.Equals(typeof(CorePoint_s)))
            {
                setMethod.Invoke(dataPacket, new Object[] { BasePoint });
            }
            else if (prms[0].ParameterType.Equals(typeof(CoreVector_s)))
            {
                setMethod.Invoke(dataPacket, new Object[] { Direction });
            }
            else if (prms[0].ParameterType.Equals(typeof(bool)))
            {
                setMethod.Invoke(dataPacket, new Object[] { FlipFlag });
            }
        }
        
        public override void TransferParameterFromPacket(
             MethodInfo getMethod, object dataPacket)
        {
            // The getter is invoked once before its type is checked, and a null result skips every
            // branch. For a double, the base class reads the value again itself.
            object val = getMethod.Invoke(dataPacket, null);
            if (val != null)
            {
                if (getMethod.ReturnType == typeof(double))
                {
                    base.TransferParameterFromPacket(getMethod, dataPacket);
                }
                else if (getMethod.ReturnType == typeof(CorePoint_s))
                {
                    BasePoint = (CorePoint_s)val;
                }
                else if (getMethod.ReturnType == typeof(CoreVector_s))
                {
                    Direction = (CoreVector_s)val;
                }
                else if (getMethod.ReturnType == typeof(bool))
                {
                    FlipFlag = (bool)val;
                }
            }
        }
        
        public override void TransferParameterFromRegistry(
                    RegistryEnvironmentKey_c key)
        {
            // While the coupler reports drag mode, the distance is forced to 0 instead of being
            // loaded from the registry key.
            if (Coupler.getDragMode())
            {
                DoubleValue = 0;
            }
            else
            {
                base.TransferParameterFromRegistry(key);
            }
        }
    }
}
