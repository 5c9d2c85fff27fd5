/*
 * Drives one create or edit operation on a request by way of DataPacket_c objects, holding the
 * command, graphics, selections and UI collaborators it talks to. startOperation or
 * startPinOperation asks the request for packets, keeps one as the original and uses the other to
 * seed UI and graphics. PreviewRequestFromUi then redraws or clears the preview for each UI
 * packet. The operation ends in a subclass's finishOperation or in cancelOperation. The UI
 * interface is assigned only through UserInterface, and the request can be replaced through
 * Request; both must be set before a start method runs.
 */
using System;

using CmdInterface;
using IxreLor;
using CoreInterface;

using System.Reflection;

namespace OperationBase
{
    public abstract class OperationBase_c
    {
        protected Request_c m_modifiedRequest;
        protected DataPacket_c m_originalPacket;
        protected IUserInterface m_uiInterface;
        protected IGraphicsCoupler m_grInterface;
        protected ISelectionsCoupler m_selCoupler;
        protected ICmdCoupler m_clrCommand;
        private IUnitsConversion m_unitsConversion = null; // only for "old-style" features, which still use request.unitsa

        protected OperationBase_c()
        {
            m_clrCommand = null;
            m_grInterface = null;
            m_modifiedRequest = null;
        }

        /// <summary>
        /// Leaves the request null, so Request must be assigned before startOperation or
        /// startPinOperation, which dereference it at once.
        /// </summary>
        protected OperationBase_c(ICmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler)
        {
            m_clrCommand = clrCommand;
            m_grInterface = grInterface;
            m_selCoupler = selCoupler;
            m_modifiedRequest = null;
        }

        protected OperationBase_c(ICmdCoupler clrCommand, IGraphicsCoupler grInterface,
            ISelectionsCoupler selCoupler, CoreFeature_c coreFeat, Request_c request)
        {
            m_clrCommand = clrCommand;
            m_grInterface = grInterface;
            m_selCoupler = selCoupler;
            m_modifiedRequest = request;
        }

        public IUserInterface UserInterface
        {
            set
            { m_uiInterface = value; }

            get { return m_uiInterface; }
        }



        /// <summary>
        /// InitializePacket is called twice. The first result is stored as m_originalPacket and
        /// returned; FeatureOperation_c.cancelOperation reapplies it on edit cancel. The second
        /// result is the one handed to the UI and graphics.
        /// </summary>
        public virtual DataPacket_c startOperation()
        {
            // Graphics is initialized before the request is asked for packets, and the graphics,
            // UI and command interfaces must all be non-null here.
            m_grInterface.InitializeGraphics(null);
            m_originalPacket = m_modifiedRequest.InitializePacket();
            DataPacket_c RecommendedPacket = m_modifiedRequest.InitializePacket();
            // The exception comes after both packets are requested but before any UI, graphics or
            // selection update.
            if (m_originalPacket == null) //it should at least return a synthesized default packet (not null) by definition.
            {
                throw new ApplicationException(String.Format("The function InitializePacket() must at least return a default packet."));
            }
            // Order here: attribute nodes, then the display, warnings and registry settings, with
            // selections initialized last.
            m_uiInterface.UpdateAttributeNodesFromRequest(RecommendedPacket);
            m_grInterface.updateDisplay(this.m_modifiedRequest, RecommendedPacket);
            m_uiInterface.ProvideInitialWarnings(RecommendedPacket);
            m_uiInterface.TransferSettingsFromRegistry();
            m_clrCommand.InitSelections();

            return m_originalPacket;
        }

        /// <summary>
        /// Same sequence as startOperation, but both packets come from InitializePacketForPin.
        /// </summary>
        public virtual DataPacket_c startPinOperation()
        {
            m_grInterface.InitializeGraphics(null);
            m_originalPacket = m_modifiedRequest.InitializePacketForPin();
            DataPacket_c RecommendedPacket = m_modifiedRequest.InitializePacketForPin();
            if (m_originalPacket == null) //it should at least return a synthesized default packet (not null) by definition.
            {
                throw new ApplicationException(String.Format("The function InitializePacket() must at least return a default packet."));
            }
            m_uiInterface.UpdateAttributeNodesFromRequest(RecommendedPacket);
            m_grInterface.updateDisplay(this.m_modifiedRequest, RecommendedPacket);
            m_uiInterface.ProvideInitialWarnings(RecommendedPacket);
            m_uiInterface.TransferSettingsFromRegistry();
            m_clrCommand.InitSelections();

            return m_originalPacket;   
        }

        public virtual void OnEditComment()
        {
            m_clrCommand.OnEditFeatureComments();
        }
        public virtual void OnDeleteComment()
        {
            m_clrCommand.OnDeleteFeatureComments();
        }

        public abstract bool finishOperation(DataPacket_c packet);

        public virtual void FinishCommand()
        {
            m_clrCommand.Done();
        }


        /// <summary>
        /// Passes the pin count straight to the command's PinDownDone.
        /// </summary>
        public virtual void HandlingPinFinish(int count)
        {
            m_clrCommand.PinDownDone(count);
        }

        public virtual CoreStatus_c OperationRequiresWarning(DataPacket_c packet)
        {
            return null;
        }

        public virtual void reInitPacketOnAPICancel()
        {
            // for default we don't do anything.
        }

        /// <summary>
        /// Cancels the command first, then removes the temporary display if a graphics coupler
        /// exists. FeatureOperation_c runs its own request rollback before calling this.
        /// </summary>
        public virtual void cancelOperation(DataPacket_c packet, bool rebuild)
        {
            m_clrCommand.Cancel();

            if (m_grInterface != null)
            {
                m_grInterface.destroyDisplay();
            }
        }

        /// <summary>
        /// Swaps the child packet held by a parent property through reflection. The property needs
        /// a public getter and setter, because GetGetMethod and GetSetMethod return null otherwise
        /// and Invoke would then fail.
        /// </summary>
        public virtual void switchPacketTypes(DataPacket_c parentPacket, PropertyInfo packetProperty,
            DataPacket_c newChildPacket, String propertyPath)
        {
            /* TO E.G. CHANGE A CHILD PACKET (LIKE DIMENSION PACKETS)
             * FROM ONE TYPE TO ANOTHER (SUCH AS FROM COMPLEDATA PACKET
             * TO SKETCH-PLANE PACKET...*/

            newChildPacket.Initialize(m_modifiedRequest, 0);
            MethodInfo getterInfo = packetProperty.GetGetMethod();
            MethodInfo setterInfo = packetProperty.GetSetMethod();
            // The as-cast yields null when the property holds no DataPacket_c, and then no data is
            // released.
            DataPacket_c oldChildPack = getterInfo.Invoke(parentPacket, null) as DataPacket_c;
            if (oldChildPack != null)
            {
                oldChildPack.ReleaseData(m_modifiedRequest);
            }
            setterInfo.Invoke(parentPacket, new Object[] { newChildPacket });
            // A null propertyPath installs the new child without notifying the parent of the
            // change.
            if (propertyPath != null)
            {
                parentPacket.OnLastPropertyChanged(propertyPath,
                    PropertyChangeType_e.eSwitchPacketTypes, this.Request);
            }

        }

        public virtual void SetConfirmationCursor()
        {
            CommandCoupler.SetConfirmationCursor();
        }

        /// <summary>
        /// When the request rejects the packet, the preview is destroyed so no outdated geometry
        /// stays on screen, and false is returned.
        /// </summary>
        public virtual Boolean PreviewRequestFromUi(DataPacket_c packet)
        {
            if (m_modifiedRequest.PreviewPacket(packet))
            {
                m_grInterface.updateDisplay(m_modifiedRequest, packet);
                return true;
            }
            else
            {
                m_grInterface.destroyDisplay();
                return false;
            }
        }

        /// <summary>
        /// Builds a fresh packet from the request's current state on every call.
        /// </summary>
        public virtual DataPacket_c SetUiFromRequest()
        {
            return m_modifiedRequest.InitializePacket();
        }
           

        #region global access to the items necessary to do an operation
        public Request_c Request
        {
            set
            {
                m_modifiedRequest = value;
            }
            get
            {
                return m_modifiedRequest;
            }
        }

        public IUnitsConversion UnitsConversion
        {
            get
            {
                // Fetched from the request on first use and then cached. While the request is
                // null, null is returned and the fetch is retried on the next call. A later change
                // of Request does not replace a cached value.
                if (m_unitsConversion == null && m_modifiedRequest != null)
                {
                    m_unitsConversion = m_modifiedRequest.UnitsConversion;
                }
                return m_unitsConversion;
            }
        }

        public ICmdCoupler CommandCoupler
        {
            get
            {
                return m_clrCommand;
            }
        }

        public ISelectionsCoupler SelectionsCoupler
        {
            get
            {
                return m_selCoupler;
            }
        }

        public IGraphicsCoupler GraphicsCoupler
        {
            get
            {
                return this.m_grInterface;
            }
        }

        /// <summary>
        /// The base treats every operation as an edit; FeatureOperation_c reports creation when it
        /// has no original feature.
        /// </summary>
        public virtual bool IsCreate()
        {
            return false;
        }

        /// <summary>
        /// Empty by default; FeatureOperation_c returns the original feature's name when editing
        /// and null when creating.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return "";
            }
        }

        public virtual bool UseFeatureNameInTitle()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Requires a non-null graphics coupler, unlike cancelOperation, which checks for one
        /// first.
        /// </summary>
        public void destroyTempGraphics()
        {
            this.m_grInterface.destroyDisplay();
        }

        public virtual void setShadedEdgeDisplayOption(int optionIn)
        {
            this.m_grInterface.setShadedEdgeDisplayOption(optionIn);
        }
        
    }//end class OperationBase_c

 }
