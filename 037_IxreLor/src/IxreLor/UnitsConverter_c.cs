using CoreInterface;
using System;
using System.Runtime.CompilerServices;

namespace IxreLor
{
    internal class UnitsConverter_c : IUnitsConversion
    {
        private CoreModel_c m_coreModel;
        private double m_metricLengthIncrement;
        private double m_imperialLengthIncrement;
        private double m_angleIncrement;

        public UnitsConverter_c(CoreModel_c model)
        {
            m_coreModel = model;
        }

        public virtual double MetricLengthStepIncrement
        {
            set { m_metricLengthIncrement = value; }
        }
        public virtual double ImperialLengthStepIncrement
        {
            set { m_imperialLengthIncrement = value; }
        }
        unsafe public virtual double LengthStepIncrement
        {
            get {
                // The metric increment applies to millimetre, centimetre and metre units, in both
                // spellings; every other unit uses the imperial increment. Both increments stay 0
                // until they are set.
                switch (Module1.bqlo(Module1.bqlu(m_coreModel.Model))) {
                  case moLengthUnit_e.moMILLIMETER:
                  case moLengthUnit_e.moCENTIMETER:
                  case moLengthUnit_e.moMETER:
                  case moLengthUnit_e.moCENTIMETERS:
                  case moLengthUnit_e.moMILLIMETERS:
                  case moLengthUnit_e.moMETERS:
                    GC.KeepAlive(this);
                    return m_metricLengthIncrement;
                  default:
                    return m_imperialLengthIncrement;
                }
            }
        }

        public virtual double AngleStepIncrement
        {
            get { return m_angleIncrement; }
            set { m_angleIncrement = value; }
        }
    }
}
