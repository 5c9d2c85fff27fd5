namespace AnnotationUI
{
    /// <summary>
    /// Created by the annotation preload coupler so this assembly is loaded before the first
    /// annotation command.
    /// </summary>
    public class LoadAnnotationUi_c
    {
        public LoadAnnotationUi_c()
        {
        }
    }
}
