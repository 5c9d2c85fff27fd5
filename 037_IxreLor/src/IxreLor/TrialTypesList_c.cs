using System.Collections.Generic;


namespace IxreLor
{
    /// <summary>
    /// Class to hold the list of valid object types.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class TrialTypesList_c : System.Collections.Generic.List<ValidTypesData_c>
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public TrialTypesList_c()
            : base(3)
        {
        }
        #endregion
    }
}
