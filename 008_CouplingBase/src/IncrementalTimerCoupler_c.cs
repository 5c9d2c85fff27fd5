using CmdInterface;

namespace CouplingBase
{
    //This is a timer class.
    unsafe public class IncrementalTimerCoupler_c : PerformanceTimer
    {
        protected static IncrementalTimerCoupler_c theTimerManagerCoupler = null;

        /// <summary>
        /// Protected so the only instance comes from createInstance.
        /// </summary>
        protected IncrementalTimerCoupler_c()
            : base()
        {
            // m_coupler is set to this, so the base timer calls back into this coupler.
            m_coupler = this;
        }//end IncrementalTimerCoupler_c constructor

        public static void createInstance()
        {
            // Not thread safe: two concurrent first calls could each create an instance.
            if (null == theTimerManagerCoupler)
            {
                theTimerManagerCoupler = new IncrementalTimerCoupler_c();
            }//end if
        }//end createInstance
    }//end IncrementalTimerCoupler_c
}//end CouplingBase
