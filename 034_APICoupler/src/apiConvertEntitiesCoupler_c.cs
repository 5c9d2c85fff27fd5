using System;

using IxreLor;
using CmdInterface;
using OperationBase;
using CouplingBase;


namespace APICoupler
{
    /// <summary>
    /// Derives from ProfileFeatureCommandBase, taking the api data
    /// and the feature on construction.
    /// </summary>
    public abstract class ProfileFeatureApiCommandBase : ProfileFeatureCommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe ProfileFeatureApiCommandBase(apiData_c *data, moFeature_c *feature) :
                base(data,feature)
        { }
    }

    public partial class apiConvertEntitiesCoupler_c : ProfileFeatureApiCommandBase 
    {
        /// <summary>
        /// Only forwards to the base method; it keeps the override point without changing
        /// behaviour.
        /// </summary>
        protected override DataPacket_c startOperation() 
        {
            return base.startOperation(); 
        }

        /// <summary>
        /// Empty on purpose, so nothing is recorded for this command.
        /// </summary>
        protected override void RecordCommand()
        { }

        protected override int GetMenuEntry()
        {
            // Resource identifier for the command's menu string, replacing the base default of 0.
            return 25241; // String for Command Feature. 
        }
    }
}
