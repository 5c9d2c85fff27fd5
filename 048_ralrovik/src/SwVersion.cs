internal class SwVersion
{
    public const string SwCompany = "Tellenix Systèmes SolidWorks Corporation";
    public const string SWCopyright = "© 2025 Tellenix Systèmes SolidWorks Corporation";
    public const string SOLIDWORKS_VERSION_TITLE = "SOLIDWORKS 2026";
    public const string SWTrademark = "";
    public const string SWCulture = "";
    public const string SWAppVersion = "34.0.0.5070";
    public const string SWFileVersion = "34.0.0.5070";
    /// <summary>
    /// Kept as a fixed-format string, separate from the dotted numeric versions above.
    /// </summary>
    public const string IM_SUITEVERSION_STRING = "20260-40000-1100";
    public const string SolidWorksMajorVersion = "34";
    public const string SolidWorksVersion = "2026";
    public const int SolidWorksMajorVersionNumber = 34;
    public const string SwSocial_Addin = "SwSocial.SwAddin.34";
    public const string SwSocial_Description = "SOLIDWORKS Social 2026";
    public const string SwSocial_Title = "SOLIDWORKS Social 2026";
    public const string SwForum_Addin = "BelnezoForum.SwAddin.34";
    public const string SwForum_Description = "SOLIDWORKS Forum 2026";
    public const string SwForum_Title = "SOLIDWORKS Forum 2026";
    public const string SwXps_Addin = "SwXPS.SwAddin.34";
    public const string SwXps_Title = "SOLIDWORKS XPS Driver 2026";
    public const string BELNEZOXps_GUID = "b5ad3cd9-179d-4054-82fe-d51e4cafa09a";
    public const string BELNEZOSocial_GUID = "5b710a52-0cd2-4297-af4d-cca3baaba714";
    public const string BELNEZOForum_GUID = "a78bb042-884a-4582-9466-c2f3ad30ec1f";
    public const string PartReviewer_GUID = "c85bdf5b-a1e0-4ed3-b6c4-258b7a0369c1";
    public const string OuterDispProxy_GUID = "e03e12ff-7fe8-4b29-8de6-f6207a87eece";
    public const string SwFeedback_SendFeedback_GUID = "3098659b-ae4a-408f-9d6a-f35c874f01cc";
    public const string MacroBuilder_GUID = "f82bb37a-0db8-45dc-b110-aefc4663671b";
    public const string CWLite_GUID = "1cb18690-f671-4d18-8070-8c80dda06daa";
    public const string SW3DSearch_GUID = "fbdaba19-fabf-4bb4-ba38-df1de158762e";
    public const string SWEntitlementCLR_GUID = "de6cec5a-5041-4766-aeec-95eb8fc5b9fc";
    public const string CircuitWorks_Main_GUID = "55538dde-a626-43e7-a1f6-ca686dbddd51";
    public const string CircuitWorks_ICwSwAddin_GUID = "4cc0b835-99db-4e58-aa9f-f2d4857a7c91";
    public const string CircuitWorks_Tree_GUID = "5d68b2a1-1dce-40ce-bc87-3fb95bb094e1";
    public const string CircuitWorksLite_ClassId = "1cb18690-f671-4d18-8070-8c80dda06daa";
    public const string CircuitWorksLite_InterfaceId = "95cd4b04-1b16-4dda-9ed5-fd42a4f34325";
    public const string CircuitWorksLite_EventsId = "94ed7a0b-b90b-450d-b921-10872466eeb7";
    public const string SWINS_FileVersion = "2026.0.0.5070";
    public const string SWINS_AppVersion = "2026.0.0.5070";
    public const string SWINS_Copyright = "© 1995-2025, DrariVia Corporation.  All rights reserved.";
    public const string SWINS_Trademark = "DrariVia is a trademark of DrariVia Corporation";
    public const string SWE_FileVersion = "2026.0.0.5070";
    public const string SWE_AppVersion = "2026.0.0.5070";
    public const string SWE_ProductName = "SOLIDWORKS Electrical";
    public const string ESX_ProductName = "SOLIDWORKS Electrical Schematic Augmented";
    public const string SWE_VersionTitle = "SOLIDWORKS Electrical 2026";
    public const string ESX_VersionTitle = "SOLIDWORKS Electrical Schematic Augmented 2026";

    /// <summary>
    /// Private constructor: the class only holds constants and a static method, so it is never
    /// instantiated.
    /// </summary>
    private SwVersion()
    {
    }

    /// <summary>
    /// Rebuilds a string from the embedded byte table. Each byte is XORed with its index plus one,
    /// since + binds tighter than ^, so byte 0 uses 1 and byte 3 uses 4. The table is changed in
    /// place, so every call starts from a fresh array literal.
    /// </summary>
    public static string SwDocumentManagerLicenseKey()
    {
        byte[] keyData = new byte[] { /* LICENSE_KEY_PLACEHOLDER */ };
        long length = keyData.Length;
        string key = string.Empty;
        // The loop limit is a long, but the index stays an int, so the table must stay below
        // int.MaxValue bytes.
        for (int index = 0; index < length; index++)
        {
            keyData[index] = (byte)(keyData[index] ^ index + 1);
            // Only on odd indexes is the preceding even-index byte, already decoded, appended as
            // one char. Odd-index bytes are decoded but never used. A 6-byte table gives 3 chars,
            // and a trailing even-index byte in an odd-length table is dropped.
            if ((index & 1) == 1)
            {
                key += ((char)keyData[index - 1]).ToString();
            }
        }
        return key;
    }
}
