using CmdInterface;
using OperationBase;
using IxreLor;
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace CouplingBase
{
	// 
	// The coupling layer is responsible for creating the
	//  OperationBase, UserInterface, Dve, and GraphicsCoupler.
	//  Otherwise there are no dependencies between the Boss coupling
	//  code and the xxBase code.
	// 
	unsafe abstract public partial class DocumentCmdCoupler_c :
		CmdCoupler_c 
	{
		public override bool Done()
		{
			if (m_xamlWnd != null)
			{
				// Dehighlighting is tied to the window being present; with no window open,
				// selections are left as they are.
				m_selectionsCoupler.dehilightSelectedObject();
			} // end if

			if ( m_xamlWnd != null)
				{
				// We are done with editing so tell the dialogbox to close
				m_xamlWnd.Close();
				}

			// Keeps this object reachable until the native work above is finished, so the
			// finalizer cannot run in the middle of it.
			GC.KeepAlive(this);

			return base.Done(); 
		} // end
		public override bool Abort()
		{
			// CloseMethod is set to CANCEL before the display is destroyed, so the UI sees the
			// cancel while it tears down.
			m_ui.CloseMethod = DveCloseMethod_e.CANCEL;
			m_graphicsCoupler.destroyDisplay();

			if (m_xamlWnd != null)
				m_xamlWnd.Close();

			GC.KeepAlive(this);

			return base.Abort();
		} // end

		public override IxreLor.Request_c Request
		{
			get
			{
				// Null until an operation exists; callers must accept a null request.
				return ( m_operation == null ) ? null : m_operation.Request;
			} // get
		} // end

		public UiBase.UserInterface_c Ui
		{
			set
			{
				m_ui = value;
				// Both fields must be kept in step: m_uiInterface is the copy the base class uses.
				m_uiInterface = m_ui;
			} // set
			get
			{
				return m_ui;
			} // get
		} // end

		public System.Windows.FrameworkElement Win
		{
			set
			{
				m_win = value;
			} // set
			get
			{
				return m_win;
			} // get
		} // end

		//
		// See IFeatureCmdCoupler.
		//
		protected override void InitGraphics(uiModelView_c *modelView)
		{
			// Selection graphics are drawn through this coupler, whose display is destroyed when
			// the UI finalizes.
			m_graphicsCoupler = new DefaultGraphicsCoupler_c(modelView);

			//
			// CAUTION: If a document command doesn't use selections, then
			//  DefaultGraphicsCoupler_c() can't be used since it destroys
			//  the display in UserInterface_c.FinalizeGraphics().  In that case
			//  set m_graphicsCoupler == null.
			//
		} // end InitGraphics
		//
		// Must be overridden by derived class.
		//
		abstract protected  void InitWindow(ResourceCoupler_c resCplr);

		protected OperationBase.OperationBase_c Operation
		{
			get
			{
				return m_operation;
			} // get
		} // end

		private OperationBase.OperationBase_c m_operation;
		private UiBase.UserInterface_c m_ui;
		private System.Windows.FrameworkElement m_win;
	} // end DocumentCmdCoupler_c
} // end CouplingBase
