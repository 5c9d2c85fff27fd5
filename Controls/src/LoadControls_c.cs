namespace Controls
{
    /// <summary>
    /// Created by the preload coupler so this assembly is loaded before the first command.
    /// </summary>
    public class LoadControls_c
    {
        public LoadControls_c()
        {
        }
    }
}
