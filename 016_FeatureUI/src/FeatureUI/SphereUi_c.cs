/*
 * Binds the sphere page to the sphere operation: the constructor passes its couplers to the
 * selection base and names the page title key, and Radius is the single number the page edits.
 */
using FeatureOperation;

namespace FeatureUI
{
	/// <summary>
	/// Binding panel for the sphere feature: the sphere packet's radius.
	/// </summary>
	public class SphereUi_c : UiBase.SelectionUserInterface_c
	{
		private Controls.DoubleBinding_c m_radius = new Controls.DoubleBinding_c();
		public SphereUi_c(SphereOperation_c operation, CmdInterface.ISelectionsCoupler selectionInterface, CmdInterface.IEnvironmentCoupler envCoupler)
			: base(operation, selectionInterface, envCoupler)
		{
			this.PageTitleKey = "SphereDVE_c.Title";
		}

		[Controls.ModelParameter(typeof(IxreLor.SphereRequest_c.SimpleSphere_c), "Radius")]
		public Controls.DoubleBinding_c Radius
		{
			get{ return m_radius;}
		}
	}
}
