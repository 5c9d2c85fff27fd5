using System;

namespace CouplingBase
{
    /// <summary>
    ///  The coupling layer Init() passes an object of this class to
    /// the CoreInterface UserInterfaceManager.CreateUserInterface().
    /// At this point UserInterfaceManager.CreateUserInterface() creates
    /// the corresponding UserInterface_c, including its dialog box.
    /// </summary>
    public class CmdContext_c
    {
        //Default constructor
        public CmdContext_c()
        {
        }

        /// <summary>
        /// Each Type property returns null here; a derived context overrides the ones it supplies.
        /// </summary>
        virtual public Type FeatureType
        {
            get
            {
                return null;
            }
        } // end

        virtual public Type OperationType
        {
            get
            {
                return null;
            }
        } // end

        virtual public Type UserInterfaceType
        {
            get
            {
                return null;
            }
        } // end

        virtual public Type WindowType
        {
            get
            {
                return null;
            }
        }
    } // end CmdContext_c
} // end CouplingBase
