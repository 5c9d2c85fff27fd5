namespace UiBase
{
    /// <summary>
    /// Created by the preload coupler so this assembly is loaded before the first command.
    /// </summary>
    public class LoadUiBase_c
    {
        public LoadUiBase_c()
        {
        }
    }
}
