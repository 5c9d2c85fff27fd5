/*
 * Defines a request that has no model feature behind it. InitializePacket builds a root packet,
 * which creates a PartNumberPacket_c and initializes it for index 0. The request accepts
 * ApplyPacket and FinishCreation but returns false from FinishEdit, and it offers no units
 * conversion. The inner packet reports success for Validate, Initialize and Apply and returns
 * false only from CreateFeature.
 */
using System;


namespace IxreLor
{
    public class PartNumberRequest_c : Request_c
    {
        public PartNumberRequest_c() {}
        
        public override DataPacket_c InitializePacket()
        {
            PartNumberRequest_c.RootPartNumberPacket_c rootPartNumberPacket = new PartNumberRequest_c.RootPartNumberPacket_c();
            // The packet is initialized for index 0 before the caller sees it.
            rootPartNumberPacket.Initialize(this, 0);
            return rootPartNumberPacket;
        }

        public override bool ApplyPacket(DataPacket_c packet, int index) { return true; }

        public override bool FinishCreation(DataPacket_c packet) { return true; }

        /// <summary>
        /// Only edit is refused: FinishEdit returns false while FinishCreation returns true.
        /// </summary>
        public override bool FinishEdit(DataPacket_c packet) { return false; }

        public override IUnitsConversion UnitsConversion
        {
            // Callers receive null, so any code that converts values through this property must
            // handle the absence of a converter.
            get { return null; }
        }

        [Serializable]
        public new class RootPartNumberPacket_c : RootDataPacket_c
        {

            public override bool Initialize(Request_c request, int index)
            {
                // If request is not a PartNumberRequest_c, the as-cast yields null and that null
                // is passed on; the packet's Initialize ignores its arguments, so this does no
                // harm here.
                PartNumberRequest_c mainComponentRequest_c = request as PartNumberRequest_c;
                this.ActivePacket = new PartNumberRequest_c.PartNumberPacket_c();
                this.ActivePacket.Initialize(mainComponentRequest_c, index);
                // Keeps this root packet reachable until its active packet has been created and
                // initialized.
                GC.KeepAlive(this);
                return true;

            }
        }

        public class PartNumberPacket_c : MainDataPacket_c
        {

            public PartNumberPacket_c()
            {

            }

            public override bool Validate(Request_c request)
            {
                return true;
            }

            public override bool Initialize(Request_c request, int index)
            {
                return true;
            }

            public override bool Apply(Request_c request, int index)
            {
                return true;
            }

            public override bool CreateFeature(Request_c request, int index)
            {
                // Returning false from CreateFeature means this packet never reports a created
                // feature.
                return false;
            }
        }
    }
}
