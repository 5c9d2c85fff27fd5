/*
 * Makes the sphere command coupler build its window as a SphereDVE_c from its Ui and the given
 * resource coupler.
 */
using CouplingBase;
using CoreInterface;
using FeatureWPF;

namespace FeatureCoupling
{
    public class SphereCmdCoupler_c : FeatureCmdCoupler_c
    {
        protected override void InitWindow(ResourceCoupler_c resCplr)
        {
            Win = new SphereDVE_c(Ui, resCplr);
        }
    }
}
