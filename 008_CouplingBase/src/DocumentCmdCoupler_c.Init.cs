using System;
using OperationBase;

namespace CouplingBase
{
	/// <summary>
	/// The start of a document command: its operation, user interface and window.
	/// </summary>
	unsafe abstract public partial class DocumentCmdCoupler_c
	{
		protected override Func<object, object> WindowFactory(ResourceCoupler_c resCplr)
		{
			return ui =>
			{
				Ui = (UiBase.UserInterface_c)ui;
				InitWindow(resCplr);
				return Win;
			};
		}

		protected override void AttachUserInterface(OperationBase_c operation, object ui, object window)
		{
			m_operation = operation;
			Ui = ui as UiBase.UserInterface_c;
			Win = window as System.Windows.FrameworkElement;
			base.AttachUserInterface(operation, ui, window);
		}
	}
}
