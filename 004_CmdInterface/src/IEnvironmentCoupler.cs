/*
 * Declares access to host settings: registry entries keyed by integer and read or written as
 * strings, integers and doubles, dialog flags looked up by two string keys, and selection and
 * theme colours. It also covers increments, folder paths and a folder browser that hands back the
 * chosen folder through its ref argument.
 */
namespace CmdInterface
{
	/// <summary>
	/// An IEnvironmentCoupler provides access to the SolidWorks environment
	/// </summary>
	public interface IEnvironmentCoupler
	{
		bool GetBoolDlgEntry (string dlgKey, string regKey);
		string GetStringRegEntry (int regKey);
		void SetStringRegEntry (int regKey, string value);
		int GetIntegerRegEntry (int regKey);
		void SetIntegerRegEntry (int regKey, int value);
		double GetDoubleRegEntry (int regKey);
		void SetDoubleRegEntry (int regKey, double value);
		int GetColor (SwColor color);
		int GetThemeColor (SwThemeColor color);
		double MetricLengthIncrement { get; }
		double ImperialLengthIncrement { get; }
		double AngleIncrement { get; }
        string getFolders(int folderType);
        string getBendTablePath();
        int GetActiveThemeID();
        int showFileBrowserDialog(string rootFolder, ref string selFolder);
    }
}
