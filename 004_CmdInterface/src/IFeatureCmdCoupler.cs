/*
 * Extends ICmdCoupler with a write-only slot for the model feature.
 */
using IxreLor;

namespace CmdInterface
{
    public interface IFeatureCmdCoupler : ICmdCoupler
	{
		CoreFeature_c ModelFeature { set; }
	}
}
