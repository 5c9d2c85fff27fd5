/*
 * Fills a shrink wrap packet from this coupler's option fields and the current API selection, and
 * installs a graphics coupler bound to the model view.
 */
using System;
using System.Collections.Generic;
using CoreInterface;

using IxreLor;
using CmdInterface;



namespace APICoupler
{
    public partial class apiSpeedPakCoupler_c : ShrinkWrapConfigCouplerBase
    {

        #region PublicData

        /// <summary>
        /// Only the value 1 keeps graphics; any other value sets RemoveGraphics.
        /// </summary>
        int     m_type;
        double  m_part;
        double  m_face;

        #endregion

        #region APIMethods

        //-------------------------------------------------------------------
        // Register and populate the packet
        //-------------------------------------------------------------------
        unsafe protected override System.Boolean populateDataPacket()
        {

            if(m_type == 1)
            {
                this.DataPacket.RemoveGraphics = false;
            }
            else
            {
                this.DataPacket.RemoveGraphics = true;
            }

            this.DataPacket.GeometryPartsThreshHold = m_part;
            this.DataPacket.AllFacesThreshHold = m_face;

            // Example: m_part -1 and m_face 0.5 turn power select on; with both negative the flag
            // is not set, so it keeps the packet's existing value.
            if(m_part >= 0.0 || m_face >= 0.0)
            {
                this.DataPacket.ActivatePowerSelect = true;
            }

            WrapperList_c wFaceList;
            wFaceList = this.APISelectionCoupler.createWrapperList(typeof(SingleFaceWrapper_w));
            int faceCount = wFaceList.Count;
            // FaceArray is replaced only when faces are selected; with none, it keeps whatever the
            // packet already held.
            if(faceCount > 0)
            {
                this.DataPacket.FaceArray = new List<FacePlaneAxisWrapper_w>();
                for(int index = 0; index < faceCount; index++)
                {
                    // Each selected single face is wrapped again as a FacePlaneAxisWrapper_w over
                    // the same reference wrapper.
                    FacePlaneAxisWrapper_w wFace = new FacePlaneAxisWrapper_w(wFaceList[index].RefWrapper);
                    this.DataPacket.FaceArray.Add(wFace);
                }
            }

            WrapperList_c wBodyList;
            wBodyList = this.APISelectionCoupler.createWrapperList(typeof(BodyWrapper_w));
            int bodyCount = wBodyList.Count;
            // Bodies follow the same rule: PartsArray is replaced only when at least one body is
            // selected.
            if (bodyCount > 0)
            {
                this.DataPacket.PartsArray = new List<BodyWrapper_w>();
                for (int index = 0; index < bodyCount; index++)
                {
                    BodyWrapper_w wBodyWrapper = new BodyWrapper_w(wBodyList[index].RefWrapper);
                    this.DataPacket.PartsArray.Add(wBodyWrapper);
                }
            }
            System.GC.KeepAlive(this);
            // Always true, so run always continues to finishAPICommand.
            return true;
        }

        //-------------------------------------------------------------------
        // Record the API command
        //-------------------------------------------------------------------
        protected override void RecordCommand()
        {
            System.GC.KeepAlive(this);
        }

        //-------------------------------------------------------------------
        // Initialize the APIGraphicsCoupler implementation
        //-------------------------------------------------------------------
        unsafe protected override void InitGraphics(uiModelView_c *modelView)
        {
            // Unlike the base version, this passes the model view on to the shrink wrap graphics
            // coupler.
            this.GraphicsCoupler = new ShrinkWrapGraphicsCoupler_c(modelView);
        }
        #endregion
    }
}
