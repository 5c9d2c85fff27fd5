/*
 * Presents a toolbox component operation as a selection-based UI page, handing the operation and
 * both couplers to the base class and setting a title key. It exposes two boolean bindings whose
 * attributes tie them to the "ActivePacket" member of the root and main request packets; the main
 * binding is also marked as a modal group container for the root packet.
 */
using ContentOperation;
using CmdInterface;
using UiBase;
using OperationBase;
using IxreLor;


namespace ContentUI
{
    /// <summary>
    /// This is the UI representation of ToolboxComponentOperation_c.
    /// </summary>
    public class ToolboxComponentUi_c : SelectionUserInterface_c
    {
        public ToolboxComponentUi_c(ToolboxComponentOperation_c operation,
                           ISelectionsCoupler selectionInterface,
                           IEnvironmentCoupler envCoupler)
            : base(operation, selectionInterface, envCoupler)
        {
            PageTitleKey = "ToolboxComponentWin_c.Title";
        }

       /// <summary>
       /// Created once per instance, and the getter returns this same object each time.
       /// </summary>
       Controls.BoolBinding_c m_rootDisplayGroup = new Controls.BoolBinding_c();
        [Controls.PacketGroup(typeof(ToolboxComponentRequest_c.RootToolboxComponentPacket_c), "ActivePacket")]
        public Controls.BoolBinding_c RootDisplayGroup
        {
            get
            {
                return m_rootDisplayGroup;
            }
        }


       Controls.BoolBinding_c m_mainDisplayGroup = new Controls.BoolBinding_c();
        [Controls.ModalGroupContainer(typeof(ToolboxComponentRequest_c.RootToolboxComponentPacket_c),"ActivePacket")]
        [Controls.PacketGroup(typeof(ToolboxComponentRequest_c.MainToolboxComponentPacket_c), "ActivePacket")]
        public Controls.BoolBinding_c MainDisplayGroup
        {
            get
            {
                return m_mainDisplayGroup;
            }
        }


    }
}
