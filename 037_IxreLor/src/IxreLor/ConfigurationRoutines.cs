/*
 * Runs a feature copy in two steps, the PreCopy hook and then SerializedCopy; the configuration
 * variant overrides the hook to store a parent model pointer derived from BaseConfig before the
 * copy runs.
 */
using System;

namespace IxreLor
{
    partial class DoCopyFeature_c
    {
        private CoreFeature_c m_coreFeat;
        private unsafe moModel_c* m_model;

        /// <summary>
        /// PreCopy must come first so that any state an override sets, such as ParentModel, is in
        /// place when SerializedCopy runs.
        /// </summary>
        protected void DoCopy()
        {
            PreCopy();
            SerializedCopy();
        }

        protected virtual void PreCopy()
        {
        }

        protected CoreFeature_c CoreFeature => m_coreFeat;

        protected unsafe moModel_c* Model => m_model;
    }
    partial class DoCopyConfiguration_c : DoCopyFeature_c
    {
        public DoCopyConfiguration_c(CoreFeature_c coreFeat) : base(coreFeat)
        {
        }
        unsafe protected override void PreCopy()
        {
            // Recomputed on each copy, so the value reflects BaseConfig as it stands at that
            // moment.
            ParentModel = Module1.bqgx(Module1.bqjp(BaseConfig));
            GC.KeepAlive(this);
        }
        private unsafe moModel_c* ParentModel
        {
            get;
            set;
        }
    }
}
