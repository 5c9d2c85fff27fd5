/*
 * Declares an empty public class whose parameterless constructor does nothing.
 */
namespace AsmFeatureUI
{
	public class LoadAsmFeatureUi_c
	{
		public LoadAsmFeatureUi_c()
		{
		}
	}
}
