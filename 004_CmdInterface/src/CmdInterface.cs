using System;

using IxreLor;

using CoreInterface;

namespace CmdInterface
{
    /// <summary>
    /// Static front for timing. Calls go to whichever instance is stored in m_coupler, and do
    /// nothing while none is set.
    /// </summary>
    public abstract class PerformanceTimer
    {
        protected static PerformanceTimer m_coupler;

        protected abstract void iStartTimer(string timerKey, bool bEnabled);
        protected abstract void iStopTimer(string timerKey, bool bEnabled);

        /// <summary>
        /// With no coupler set this is a no-op, so timing code can stay in place when nothing is
        /// listening.
        /// </summary>
        public static void startTimer(string timerKey, bool bEnabled)
        {
            if (m_coupler != null)
            {
                m_coupler.iStartTimer(timerKey, bEnabled);
            }
        }
        public static void stopTimer(string timerKey, bool bEnabled)
        {
            if (m_coupler != null)
            {
                m_coupler.iStopTimer(timerKey, bEnabled);
            }
        }
    }

    /// <summary>
    /// Class for timing performance
    /// </summary>
    public class PerformanceTimerHelper : IDisposable
    { 
        private string m_timerKey;
        private bool m_bEnabled;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="timerKey">A timer key by which to distinguish the output</param>
        /// <param name="bEnabled">Whether or not you want the output of the results</param>
        public PerformanceTimerHelper(string timerKey, bool bEnabled)
        {
            m_timerKey = timerKey;
            m_bEnabled = bEnabled;

            PerformanceTimer.startTimer(timerKey, bEnabled);
        }

        /// <summary>
        /// The disposal of this class will stop the timer.
        /// </summary>
        public void Dispose()
        {
            PerformanceTimer.stopTimer(m_timerKey, m_bEnabled);
        }
    }
}
