using FeatureOperation;

namespace FeatureUI
{
	/// <summary>
	/// Binding panel for saving the document as 3DXML: the root and main groups of the save
	/// packet, which carries no options of its own.
	/// </summary>
	public class SaveAs3DXMLUi_c : UiBase.SelectionUserInterface_c
	{
		private Controls.BoolBinding_c m_rootDisplayGroup = new Controls.BoolBinding_c();
		private Controls.BoolBinding_c m_mainDisplayGroup = new Controls.BoolBinding_c();
		public SaveAs3DXMLUi_c(SaveAs3DXMLOperation_c operation, CmdInterface.ISelectionsCoupler selectionInterface, CmdInterface.IEnvironmentCoupler envCoupler)
			: base(operation, selectionInterface, envCoupler)
		{
			this.PageTitleKey = "SaveAs3DXMLWin_c.Title";
		}

		[Controls.PacketGroup(typeof(IxreLor.SaveAs3DXMLRequest_c.RootSaveAs3DXMLPacket_c), "ActivePacket")]
		public Controls.BoolBinding_c RootDisplayGroup
		{
			get{ return m_rootDisplayGroup;}
		}

		[Controls.ModalGroupContainer(typeof(IxreLor.SaveAs3DXMLRequest_c.RootSaveAs3DXMLPacket_c), "ActivePacket")]
		[Controls.PacketGroup(typeof(IxreLor.SaveAs3DXMLRequest_c.MainSaveAs3DXMLPacket_c), "ActivePacket")]
		public Controls.BoolBinding_c MainDisplayGroup
		{
			get{ return m_mainDisplayGroup;}
		}
	}
}
