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

        /// <summary>
        /// One stopwatch per key; starting again goes on from the time already gathered.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, System.Diagnostics.Stopwatch> m_timers =
            new System.Collections.Generic.Dictionary<string, System.Diagnostics.Stopwatch>();

        protected override void iStartTimer(string timerKey, bool bEnabled)
        {
            System.Diagnostics.Stopwatch timer;
            if (!m_timers.TryGetValue(timerKey, out timer))
                m_timers[timerKey] = timer = new System.Diagnostics.Stopwatch();
            timer.Start();
        }//end iStartTimer

        /// <summary>
        /// Pauses the key's stopwatch and, when enabled, traces the milliseconds gathered so far.
        /// </summary>
        protected override void iStopTimer(string timerKey, bool bEnabled)
        {
            System.Diagnostics.Stopwatch timer;
            if (!m_timers.TryGetValue(timerKey, out timer))
                return;
            timer.Stop();
            if (bEnabled)
                System.Diagnostics.Trace.WriteLine(timerKey + ": " + timer.ElapsedMilliseconds + " ms");
        }//end iStopTimer
    }//end IncrementalTimerCoupler_c
}//end CouplingBase
