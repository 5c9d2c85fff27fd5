// Stand-in for the host CAD program's COM interop API: the automatic dimensioning scheme of a part.
// It records the schemes asked for; with no geometry it makes no annotations.
using System.Collections.Generic;

namespace SolidWorks.Interop.swdimxpert
{
    public interface DimXpertAutoDimSchemeOption
    {
        bool ScopeAllFeature { get; set; }
        int ToleranceType { get; set; }
        int PolarPatternHoleCount { get; set; }
        int PatternType { get; set; }
        int FeatureFilters { get; set; }
    }

    public class DimXpertAutoDimSchemeOptionItem : DimXpertAutoDimSchemeOption
    {
        public bool ScopeAllFeature { get; set; }
        public int ToleranceType { get; set; }
        public int PolarPatternHoleCount { get; set; }
        public int PatternType { get; set; }
        public int FeatureFilters { get; set; }
    }

    public class DimXpertPartItem
    {
        /// <summary>The schemes asked for, in order.</summary>
        public List<DimXpertAutoDimSchemeOption> Schemes { get; } = new List<DimXpertAutoDimSchemeOption>();

        public int GetAnnotationCount() => 0;
        public DimXpertAutoDimSchemeOption GetAutoDimSchemeOption() => new DimXpertAutoDimSchemeOptionItem();

        public bool AutoDimensionScheme(DimXpertAutoDimSchemeOption option)
        {
            Schemes.Add(option);
            return true;
        }
    }
}
