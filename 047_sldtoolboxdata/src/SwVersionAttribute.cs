using System;

// the version AppUtils.GetSolidworksVersion reads from this assembly (SwVersion.SolidWorksVersion)
[assembly: SwVersion("2026")]

/// <summary>
/// Assembly-level attribute that only stores a version string and hands it back.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
public class SwVersionAttribute : Attribute
{
    string _version;

    public SwVersionAttribute(string version)
	{
        _version = version;   
	}

    public string Version
    {
        get
        {
            return _version;
        }
    }
}
