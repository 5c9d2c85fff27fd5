/*
 * Wraps a native drawing model and exposes its drafting standard, read through the native model on
 * each access, plus twelve tolerance-kind integers held in private fields.
 */
using System;

namespace IxreLor
{
    public class CoreDrawing_c : CoreModel_c
    {
        unsafe public CoreDrawing_c(moModel_c* model) : base(model) { }

        unsafe public CoreDrawing_c(ModelContext_c* context) : base(context) { }

        /// <summary>
        /// Nothing is cached: each get calls Module1.bqem(Module1.bqet(Model)) again, so the value
        /// follows later changes to the model.
        /// </summary>
        unsafe public int DraftingStandard
        {
            get
            {
                int draftStandard;
                draftStandard = Module1.bqem(Module1.bqet(Model));
                GC.KeepAlive(this);
                return draftStandard;
            }
        }

        /// <summary>
        /// Backing fields for the read-only Tol* properties below, which return them unchanged.
        /// </summary>
        private int m_tolNONE;
        private int m_tolBASIC;
        private int m_tolBILAT;
        private int m_tolLIMIT;
        private int m_tolSYMMETRIC;
        private int m_tolMIN;
        private int m_tolMAX;
        private int m_tolFIT;
        private int m_tolFITWITHTOL;
        private int m_tolFITTOLONLY;
        private int m_tolBLOCK;
        private int m_tolGeneral;

        public int TolNONE => m_tolNONE;

        public int TolBASIC =>  m_tolBASIC;

        public int TolBILAT => m_tolBILAT;

        public int TolLIMIT => m_tolLIMIT;

        public int TolSYMMETRIC => m_tolSYMMETRIC;

        public int TolMIN => m_tolMIN;

        public int TolMAX =>  m_tolMAX;

        public int TolFIT =>  m_tolFIT;

        public int TolFITWITHTOL => m_tolFITWITHTOL;

        public int TolFITTOLONLY => m_tolFITTOLONLY;

        public int TolBLOCK => m_tolBLOCK;

        public int TolGeneral => m_tolGeneral;
    }
}
