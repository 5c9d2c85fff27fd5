namespace AnnotationOperation
{
    /// <summary>
    /// Created by the annotation preload coupler so this assembly is loaded before the first
    /// annotation command.
    /// </summary>
    public class LoadAnnotationOperation_c
    {
        public LoadAnnotationOperation_c()
        {
        }
    }
}
