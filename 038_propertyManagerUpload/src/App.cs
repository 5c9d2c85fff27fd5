namespace propertyManagerUpload
{
    /// <summary>
    /// The application object; the workers reach the portal's services through its manager.
    /// </summary>
    public partial class App
    {
        public static webServiceManager_c webServiceManager;
    }
}
