using System;

namespace IxreLor
{
    /// <summary>
    /// Concept DataPacket widget
    /// </summary>
    public class ConceptPacket_c : SubDataPacket_c
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [CLSCompliant(false)]
        public unsafe ConceptPacket_c(moConcept_c* concept)
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ConceptPacket_c()
        {

        }
    }
}
