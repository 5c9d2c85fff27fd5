namespace CmdInterface
{
    /// <summary>
    /// An ISettingsCoupler manages the relationship of specific command options to configuration file entries.
    /// </summary>
    public interface ISettingsCoupler
	{
        /// <summary>
        /// Values are keyed by property name. Changes persist only after Save is called.
        /// </summary>
        void SetBool(string propertyName, bool value);
        bool GetBool(string propertyName);
        void SetInt(string propertyName, int value);
        int GetInt(string propertyName);
        void SetDouble(string propertyName, double value);
        double GetDouble(string propertyName);
        void SetString(string propertyName, string value);
        string GetString(string propertyName);
        void Save();
	}
}
