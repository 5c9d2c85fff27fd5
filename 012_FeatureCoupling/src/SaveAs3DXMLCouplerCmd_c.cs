/*
 * Couples the save-as-3DXML document command to its window. Done and Abort both close the request
 * before finishing through the base class.
 */
using System ;
using System.Windows;
using IxreLor ;
using CouplingBase ;
using FeatureUI ;
using FeatureWPF ;
using CmdInterface ;
using CoreInterface ;

namespace FeatureCoupling
{
    public class SaveAs3DXMLCouplerCmd_c : DocumentCmdCoupler_c
    {
        public override bool Done()
        {
            SaveAs3DXMLRequest_c request = Request as SaveAs3DXMLRequest_c;
            request.Close();
            // KeepAlive keeps this coupler reachable until the request has been closed.
            System.GC.KeepAlive(this);
            return base.Done();
        }
        public override bool Abort()
        {
            SaveAs3DXMLRequest_c request = Request as SaveAs3DXMLRequest_c;
            request.Close();
            System.GC.KeepAlive(this);
            return base.Abort();
        }
        // Create a new Window
        public override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new SaveAs3DXMLWin_c(Ui, resCplr);
        }

        /// <summary>
        /// Record leaves the packet untouched, so nothing about this command is written into it.
        /// </summary>
        public override void Record(DataPacket_c packet)
        {
        }

    }
}
