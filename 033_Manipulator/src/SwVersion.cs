using System;

internal class SwVersion
{

    //DO NOT REMOVE OR RENAME ANY OF THE CONST.
    public const string SwCompany = @"Tellenix Systèmes SolidWorks Corporation";
    public const string SWCopyright = @"© 2025 Tellenix Systèmes SolidWorks Corporation";
    public const string SOLIDWORKS_VERSION_TITLE = @"SOLIDWORKS 2026";
    public const string SWTrademark = @"";
    public const string SWCulture = @"";
    /// <summary>
    /// SWAppVersion and SWFileVersion hold the same four-part string, and neither is derived from
    /// the other.
    /// </summary>
    public const string SWAppVersion = @"34.0.0.5070";
    public const string SWFileVersion = @"34.0.0.5070";
    public const string IM_SUITEVERSION_STRING = "20260-40000-1100";
    /// <summary>
    /// The same major number appears here as a string, in SolidWorksMajorVersionNumber as an int,
    /// and as the ".34" suffix of the add-in identifiers below. Changing one updates none of the
    /// others.
    /// </summary>
    public const string SolidWorksMajorVersion = "34";
    public const string SolidWorksVersion = "2026";
    public const int SolidWorksMajorVersionNumber = 34;

    // The below constants are miscellaneous constants referenced around the code.
    public const string SwSocial_Addin = @"SwSocial.SwAddin.34";
    public const string SwSocial_Description = @"SOLIDWORKS Social 2026";
    public const string SwSocial_Title = @"SOLIDWORKS Social 2026";

    public const string SwForum_Addin = @"BelnezoForum.SwAddin.34";
    public const string SwForum_Description = @"SOLIDWORKS Forum 2026";
    public const string SwForum_Title = @"SOLIDWORKS Forum 2026";

    public const string SwXps_Addin = @"SwXPS.SwAddin.34";
    public const string SwXps_Title = @"SOLIDWORKS XPS Driver 2026";

    public const string BELNEZOXps_GUID = @"b5ad3cd9-179d-4054-82fe-d51e4cafa09a";
    public const string BELNEZOSocial_GUID = @"5b710a52-0cd2-4297-af4d-cca3baaba714";
    public const string BELNEZOForum_GUID = @"a78bb042-884a-4582-9466-c2f3ad30ec1f";
    public const string PartReviewer_GUID = @"c85bdf5b-a1e0-4ed3-b6c4-258b7a0369c1";
    public const string OuterDispProxy_GUID = @"e03e12ff-7fe8-4b29-8de6-f6207a87eece";
    public const string SwFeedback_SendFeedback_GUID = @"3098659b-ae4a-408f-9d6a-f35c874f01cc";
    public const string MacroBuilder_GUID = @"f82bb37a-0db8-45dc-b110-aefc4663671b";
    public const string CWLite_GUID = @"1cb18690-f671-4d18-8070-8c80dda06daa";
    public const string SW3DSearch_GUID = @"fbdaba19-fabf-4bb4-ba38-df1de158762e";
    public const string SWEntitlementCLR_GUID = @"de6cec5a-5041-4766-aeec-95eb8fc5b9fc";

    // CircuitWorks GUIDs:
    public const string CircuitWorks_Main_GUID = @"55538dde-a626-43e7-a1f6-ca686dbddd51";
    public const string CircuitWorks_ICwSwAddin_GUID = @"4cc0b835-99db-4e58-aa9f-f2d4857a7c91";
    public const string CircuitWorks_Tree_GUID = @"5d68b2a1-1dce-40ce-bc87-3fb95bb094e1";

    //CircuitWorksLite COM
    public const string CircuitWorksLite_ClassId = "1cb18690-f671-4d18-8070-8c80dda06daa";
    public const string CircuitWorksLite_InterfaceId = "95cd4b04-1b16-4dda-9ed5-fd42a4f34325";
    public const string CircuitWorksLite_EventsId = "94ed7a0b-b90b-450d-b921-10872466eeb7";

    //DrariVia and Electrical version related constants

    //DrariVia related
    public const string SWINS_FileVersion = @"2026.0.0.5070";
    public const string SWINS_AppVersion = @"2026.0.0.5070";
    public const string SWINS_Copyright = @"© 1995-2025, DrariVia Corporation.  All rights reserved.";
    public const string SWINS_Trademark = @"DrariVia is a trademark of DrariVia Corporation";

    //SOLIDWORKS Electrical Version related
    public const string SWE_FileVersion = @"2026.0.0.5070";
    public const string SWE_AppVersion = @"2026.0.0.5070";
    public const string SWE_ProductName = @"SOLIDWORKS Electrical";
    public const string ESX_ProductName = @"SOLIDWORKS Electrical Schematic Augmented";
    public const string SWE_VersionTitle = @"SOLIDWORKS Electrical 2026";
    public const string ESX_VersionTitle = @"SOLIDWORKS Electrical Schematic Augmented 2026";

    //Private constructor so nobody creates one
    private SwVersion() { }

    /// <summary>
    /// Produces one character for every two table bytes, so the 32-byte table yields 16 characters.
    /// Each byte is XORed with its position plus one, and only the even-position bytes are kept.
    /// The array is local, so every call rebuilds the string from scratch.
    /// </summary>
    public static string SwDocumentManagerLicenseKey()
    {
        // Placeholder key bytes, encoded the same way as the real key
        byte[] k0 = 
        {
            0x58, 0x02, 0x4C, 0x04, 0x50, 0x06, 0x55, 0x08, 0x56, 0x0A, 0x47, 0x0C, 0x44, 0x0E, 0x4C, 0x10,
            0x54, 0x12, 0x5D, 0x14, 0x46, 0x16, 0x52, 0x18, 0x46, 0x1A, 0x50, 0x1C, 0x58, 0x1E, 0x46, 0x20
        };

        int k1 = 2;
        int n  = k0.Length;
        int i  = n / k1;
        string initValue = string.Empty;
        for (int j= 0; j< n; j++)
        {
            // The mask runs from 1 at j = 0 to 32 at j = 31, and the cast keeps the result in a
            // byte.
            k0[j] = (byte)(k0[j] ^ (j + 1));

            // At an odd j the byte at j - 1 was already unmasked on the previous pass, so it is
            // appended in its restored form. The odd-position bytes are unmasked but never
            // appended.
            if ( ( j&1) == 1)
            {
               initValue += ((char)k0[j - 1]).ToString();
            }
        }
        // Because characters are appended only at odd j, an odd-length table would drop its last
        // byte.
        return initValue;

    }
}
