using IxreLor;

namespace CmdInterface
{
	/// <summary>
	/// What a graphics coupler is told when graphics start and end for a command; null when
	/// there is nothing to tell.
	/// </summary>
	public class GraphicsContext_c
	{
	}

	/// <summary>
	/// Graphics context of a feature command: the feature whose model the display belongs to.
	/// </summary>
	public class FeatureGraphicsContext_c : GraphicsContext_c
	{
		public FeatureGraphicsContext_c(CoreFeature_c coreFeature)
		{
			CoreFeature = coreFeature;
		}

		public CoreFeature_c CoreFeature { get; private set; }
	}

	/// <summary>
	/// What a selections coupler is told when a selection list box transition takes place.
	/// </summary>
	public class SelectionsContext_c
	{
	}

	/// <summary>
	/// A model entity under the cursor, offered to the command for filtering before it is selected;
	/// SelType is the wrapper type the entity would be selected as.
	/// </summary>
	public class EntityHitHandle_c
	{
		public EntityHitHandle_c(System.Type selType)
		{
			SelType = selType;
		}

		public System.Type SelType { get; private set; }
	}
}
