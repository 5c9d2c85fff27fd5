/*
 * A request tied to an optional component. FinishCreation and FinishEdit always report success.
 * CoreModel and UnitsConversion both reach the model through the component, and both return null
 * when no component was given, as with the parameterless constructor.
 */
using System;
using System.Runtime.InteropServices;
using CoreInterface;
using IxreLor;
namespace IxreLor
{
    public abstract class ModelRequest_c : Request_c
    {
        private CoreComponent_c m_coreComp;
        
        public ModelRequest_c(CoreComponent_c c) : base()
        {
            // May be null, which makes CoreModel and UnitsConversion return null.
            m_coreComp = c;
        }

        public ModelRequest_c() : base()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool FinishCreation(DataPacket_c packet)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool FinishEdit(DataPacket_c packet)
        {
            return true;
        }

        public CoreComponent_c CoreComponent
        {
            get { return m_coreComp; }
        }

        public CoreModel_c CoreModel
        {
            get
            {
                CoreComponent_c retval = m_coreComp;
                if (retval == null)
                {
                    return null;
                }
                else
                {
                    CoreModel_c model = retval.CoreModel;
                    GC.KeepAlive(this);
                    return model;
                }
            }
        }

        public override IUnitsConversion UnitsConversion
        {
            get
            {
                CoreComponent_c retval = m_coreComp;
                if (retval == null)
                {
                    return null;
                }
                else
                {
                    // A new converter comes from the component's model on every access.
                    IUnitsConversion conversion = retval.CoreModel.UnitsConversion;
                    GC.KeepAlive(this);
                    return conversion;
                }
            }
        }
    }
}
