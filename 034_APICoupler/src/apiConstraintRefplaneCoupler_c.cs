/*
 * Concrete constraint reference plane coupler that holds the plane options and a data pointer,
 * reports a fixed menu entry, and records nothing.
 */
using System;
using CoreInterface;
using CmdInterface;
using IxreLor;
using RefGeomOperation;

namespace APICoupler
{
    public partial class apiConstraintRefplaneCoupler_c : RefPlaneFeatureCouplerBase
    {
        #region PrivateData
        double m_angle;
        double m_distance;
        bool m_reverse;
        bool m_projection;
        bool m_autosize;
        #endregion

        #region PublicData
        unsafe apiConstraintRefplaneData_c* m_data;
        #endregion

        #region PrivateMethods
        protected override Int32 GetMenuEntry()
        {
            return 10439;
        }


        /// <summary>
        /// Empty, so running this coupler records no command.
        /// </summary>
        protected override unsafe void RecordCommand()
        {
        }
        #endregion
    }
}
