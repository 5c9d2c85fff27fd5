namespace CmdInterface
{
    /// <summary>
    /// The IContentFile interface is used by third party applications to access
    /// the active sldxml file of the current driving model.
    /// </summary>
    public interface IContentFile
    {
        /// <summary>
        /// Paths and configuration switches for the active driving model file.
        /// </summary>
        string getPathName();
        bool zipFiles();
        bool saveFile();
        void reloadAuthoring();
        /// <summary>
        /// silent suppresses user messages when the configuration is switched.
        /// </summary>
        bool setConfig(string configName, bool silent);
        bool revertConfig(bool silent);
        bool isAssembly();
        /// <summary>
        /// wnd is a window handle passed as an int.
        /// </summary>
        bool setConfigBuilder(int wnd);
        string getSolidWorksVersion();
        void winHelp(int topicId);
    }
}
