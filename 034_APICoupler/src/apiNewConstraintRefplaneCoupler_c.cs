/*
 * Concrete new constraint reference plane coupler that keeps an autosize flag and data pointer and
 * reports the same fixed menu entry.
 */
using System;
using CoreInterface;
using CmdInterface;
using IxreLor;

namespace APICoupler
{
    public partial class apiNewConstraintRefplaneCoupler_c : NewRefPlaneFeatureCouplerBase
    {
        unsafe private bool m_autosize;


        #region PublicData
        unsafe apiNewConstraintRefplaneData_c* m_data;
        #endregion

        #region APIMethods
        protected override Int32 GetMenuEntry()
        {
            return 10439;
        }
        #endregion
    }
}
