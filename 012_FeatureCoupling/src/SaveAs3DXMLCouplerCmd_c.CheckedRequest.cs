using CouplingBase;
using IxreLor;
using FeatureWPF;

namespace FeatureCoupling
{
    public class SaveAs3DXMLCouplerCmd_c:DocumentCmdCoupler_c
    {
        public override bool Done()
        {
            // The request is closed only when it really is a SaveAs3DXMLRequest_c; any other
            // request goes straight to the base.
            if (Request as SaveAs3DXMLRequest_c != null)
                (Request as SaveAs3DXMLRequest_c).Close();
            
            return base.Done();
        }

        public override bool Abort()
        {
            if (Request as SaveAs3DXMLRequest_c != null)
                (Request as SaveAs3DXMLRequest_c).Close();

            return base.Abort();
        }

        protected override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new SaveAs3DXMLWin_c(Ui, resCplr);
        }

        /// <summary>
        /// Left empty so the command records nothing.
        /// </summary>
        public override void Record(DataPacket_c packet)
        {
            //Leave blank.   This should NEVER be called. 
            //if we open it to be able to record, when the dialog pops up, the user is free to change it.
            //we donot intend that way.   
        }
    }
}
