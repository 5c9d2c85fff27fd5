namespace FeatureUI
{
	/// <summary>
	/// Creating it loads this assembly (feature module preload).
	/// </summary>
	public class LoadFeatureUi_c
	{
		public LoadFeatureUi_c()
		{
		}
	}
}
