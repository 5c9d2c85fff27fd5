namespace FeatureWPF
{
    /// <summary>
    /// Creating it loads this assembly (feature module preload).
    /// </summary>
    public class LoadFeatureWindow_c
    {
        public LoadFeatureWindow_c()
        {
        }
    }
}
