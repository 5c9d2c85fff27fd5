/*
 * Wraps one Open Packaging Conventions file opened through System.IO.Packaging and gives it open,
 * flush, close, property and external OLE link entry points that take null-terminated character
 * pointers and return integer status codes instead of throwing. mhOpen must run first: it sets
 * moPackage, mbOpen and mbOpenedReadOnly, which the later methods check or rely on, and mhFlush or
 * mhClose end the session by closing and clearing the package. Property calls route on a
 * case-insensitive block name to core, custom or app helpers, which find a part through a
 * package-level relationship and read its XML. Exceptions are caught and mapped to 0 for success,
 * 1 for a few non-error outcomes, or negative failure codes.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.IO.Packaging;
using System.Collections.Generic;
using System.Collections.Specialized;

internal partial class PackProps : IDisposable
{
    public PackProps()
    {
        mbOpen = (mbOpenedReadOnly = (mbZeroLength = false));
        moPackage = null;
        moPath = null;
    }

    /// <summary>
    /// Closes only when a package exists and is marked open, so Dispose after mhClose, or after an
    /// open whose signature check failed, does nothing more.
    /// </summary>
    private void CloseIfOpen()
    {
        if (moPackage != null && mbOpen)
        {
            mhClose();
        }
    }

    /// <summary>
    /// Path from the last mhOpen request; it is compared case-insensitively so that a repeat open
    /// of the same file can be skipped.
    /// </summary>
    private string moPath;

    /// <summary>
    /// Set true only after Package.Open and the signature check both succeed; the property methods
    /// refuse to run without it.
    /// </summary>
    private bool mbOpen;

    /// <summary>
    /// Decides whether a repeat mhOpen must reopen in another mode, and whether mhFlush writes
    /// before closing.
    /// </summary>
    private bool mbOpenedReadOnly;

    /// <summary>
    /// Set when opening raised FileFormatException; while true, the property and OLE link methods
    /// return early without touching moPackage.
    /// </summary>
    private bool mbZeroLength;

    /// <summary>
    /// Can be non-null while mbOpen is false, for example after a failed signature check, which is
    /// why the callers test both.
    /// </summary>
    private Package moPackage;

    /// <summary>
    /// bsPath must point to a null-terminated string, because the string constructor reads up to
    /// the first null character.
    /// </summary>
    public unsafe int mhOpen(char* bsPath, bool bReadOnly)
    {
        int result;
        try
        {
            string text = new string(bsPath);
            // Reopens only when something differs; for example, "a.docx" opened read-only and then
            // asked for again as "A.DOCX" read-only returns 0 at once, but the same path with
            // bReadOnly false reopens it read-write.
            if (moPackage == null || string.IsNullOrEmpty(moPath) || string.Compare(text, moPath, true) != 0 || mbOpenedReadOnly != bReadOnly || !mbOpen)
            {
                moPath = text;
                if (moPackage != null)
                {
                    // The old package is closed before it is disposed, and all flags are cleared
                    // so that a failure further down does not leave a stale open state.
                    if (mbOpen)
                    {
                        moPackage.Close();
                        mbOpen = false;
                        mbOpenedReadOnly = false;
                        mbZeroLength = false;
                    }
                    if (moPackage != null)
                    {
                        ((IDisposable)moPackage).Dispose();
                    }
                }
                mbZeroLength = false;
                // Read-only opens let other processes read the file, while read-write opens deny
                // all sharing for as long as the package stays open.
                Package package = Package.Open(moPath, FileMode.Open, bReadOnly ? FileAccess.Read : FileAccess.ReadWrite, bReadOnly ? FileShare.Read : FileShare.None);
                moPackage = package;
                // Only a package with a signature origin can be signed, so only such a package needs the
                // signature manager (which Mono does not implement).
                PackageDigitalSignatureManager packageDigitalSignatureManager = System.Linq.Enumerable.Any(package.GetRelationshipsByType("http://schemas.openxmlformats.org/package/2006/relationships/digital-signature/origin")) ? new PackageDigitalSignatureManager(package) : null;
                // Returning 1 here leaves moPackage assigned with mbOpen false, so the property
                // calls fail and the next mhOpen reopens the file.
                if (packageDigitalSignatureManager != null && packageDigitalSignatureManager.IsSigned && packageDigitalSignatureManager.VerifySignatures(true) != VerifyResult.Success)
                {
                    result = 1;
                    return result;
                }
                mbOpen = true;
                mbOpenedReadOnly = bReadOnly;
            }
        }
        catch (IOException ex)
        {
            ex.Message.ToString();
            result = -2147467259;
            return result;
        }
        catch (FileFormatException)
        {
            // A rejected format counts as success (0): the package is closed and disposed, and
            // mbZeroLength makes later property calls return 1.
            mbZeroLength = true;
            if (moPackage != null)
            {
                if (mbOpen)
                {
                    moPackage.Close();
                }
                if (moPackage != null)
                {
                    ((IDisposable)moPackage).Dispose();
                }
            }
            mbOpen = false;
            mbOpenedReadOnly = false;
        }
        catch (SystemException ex2)
        {
            ex2.Message.ToString();
            result = -2147467259;
            return result;
        }
        result = 0;
        // Keeps this object reachable until the status is returned, so it cannot be finalized
        // while a pointer-based call is still in progress.
        GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Clears moPackage as well as the flags, so the next mhOpen always opens the file again, even
    /// for the same path and mode.
    /// </summary>
    public int mhClose()
    {
        int result;
        try
        {
            if (moPackage != null)
            {
                moPackage.Close();
                moPackage = null;
            }
            mbOpen = false;
            mbOpenedReadOnly = false;
            mbZeroLength = false;
        }
        catch (IOException ex)
        {
            ex.Message.ToString();
            result = -2147467259;
            return result;
        }
        catch (SystemException ex2)
        {
            ex2.Message.ToString();
            result = -2147467259;
            return result;
        }
        result = 0;
        GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Writes pending changes only for a read-write package, then closes it; the caller must call
    /// mhOpen again before making any further property calls.
    /// </summary>
    public int mhFlush()
    {
        int result;
        try
        {
            if (moPackage != null)
            {
                if (!mbOpenedReadOnly)
                {
                    moPackage.Flush();
                }
                mhClose();
            }
        }
        catch (IOException ex)
        {
            ex.Message.ToString();
            result = -2147467259;
            return result;
        }
        catch (SystemException ex2)
        {
            ex2.Message.ToString();
            result = -2147467259;
            return result;
        }
        result = 0;
        GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Routes by block name, ignoring case: "Summary" or "Core" go to mhGetCorePropVal,
    /// "CustomProperty" goes to the custom branch, and "DocSummary", "Extended" or "App" go to the
    /// app branch.
    /// </summary>
    public unsafe int mhGetPropVal(char* bsBlockName, char* bsAttribName, tagVARIANT* poValue)
    {
        // Checked before the open state, because after a rejected format mbOpen is false and would
        // otherwise produce the failure code.
        if (mbZeroLength)
        {
            return 1;
        }
        if (moPackage != null && mbOpen)
        {
            int result;
            try
            {
                string blockName = new string(bsBlockName);
                if (string.Compare(blockName, "Summary", true) != 0 && string.Compare(blockName, "Core", true) != 0)
                {
                    if (string.Compare(blockName, "CustomProperty", true) == 0)
                    {
                        result = mhGetCustomOrAppPropVal(bsAttribName, poValue, true);
                    }
                    else if (string.Compare(blockName, "DocSummary", true) == 0 || string.Compare(blockName, "Extended", true) == 0 || string.Compare(blockName, "App", true) == 0)
                    {
                        result = mhGetCustomOrAppPropVal(bsAttribName, poValue, false);
                    }
                    else
                    {
                        // An unrecognised block name returns success without writing anything to
                        // poValue.
                        result = 0;
                        GC.KeepAlive(this);
                    }
                }
                else
                {
                    result = mhGetCorePropVal(bsAttribName, poValue);
                }
            }
            catch (IOException ex)
            {
                ex.Message.ToString();
                result = -2147467259;
                return result;
            }
            catch (SystemException ex2)
            {
                ex2.Message.ToString();
                result = -2147467259;
                return result;
            }
            return result;
        }
        // Calling before a successful mhOpen, or after mhClose or mhFlush, ends here.
        return -2147467259;
    }

    /// <summary>
    /// Uses the same block-name routing as mhGetPropVal; roValue is handed to the chosen setter
    /// unchanged.
    /// </summary>
    public unsafe int mhSetPropVal(char* bsBlockName, char* bsAttribName, tagVARIANT* roValue)
    {
        if (mbZeroLength)
        {
            return 1;
        }
        if (moPackage != null && mbOpen)
        {
            int result;
            try
            {
                string blockName = new string(bsBlockName);
                if (string.Compare(blockName, "Summary", true) != 0 && string.Compare(blockName, "Core", true) != 0)
                {
                    if (string.Compare(blockName, "DocSummary", true) != 0 && string.Compare(blockName, "Extended", true) != 0 && string.Compare(blockName, "App", true) != 0)
                    {
                        if (string.Compare(blockName, "CustomProperty", true) != 0)
                        {
                            // An unrecognised block name is a silent success and nothing in the
                            // package changes.
                            result = 0;
                            GC.KeepAlive(this);
                            return result;
                        }
                        result = mhSetCustomOrAppPropVal(bsAttribName, roValue, true);
                    }
                    else
                    {
                        result = mhSetCustomOrAppPropVal(bsAttribName, roValue, false);
                    }
                }
                else
                {
                    result = mhSetCorePropVal(bsAttribName, roValue);
                }
            }
            catch (IOException ex)
            {
                ex.Message.ToString();
                result = -2147467259;
                return result;
            }
            catch (SystemException ex2)
            {
                ex2.Message.ToString();
                result = -2147467259;
                return result;
            }
            return result;
        }
        return -2147467259;
    }

    /// <summary>
    /// Appends names to roProperties without clearing it first, so the caller gets the new names
    /// added to whatever the collection already holds.
    /// </summary>
    public unsafe int mhGetAllProperties(char* bsBlockName, StringCollection roProperties)
    {
        if (mbZeroLength)
        {
            return 1;
        }
        if (moPackage != null && mbOpen)
        {
            int result;
            try
            {
                string blockName = new string(bsBlockName);
                if (string.Compare(blockName, "Summary", true) != 0 && string.Compare(blockName, "Core", true) != 0)
                {
                    if (string.Compare(blockName, "CustomProperty", true) == 0)
                    {
                        result = mhGetAllCustomOrAppProperties(true, roProperties);
                    }
                    else if (string.Compare(blockName, "DocSummary", true) == 0 || string.Compare(blockName, "Extended", true) == 0 || string.Compare(blockName, "App", true) == 0)
                    {
                        result = mhGetAllCustomOrAppProperties(false, roProperties);
                    }
                    else
                    {
                        result = 0;
                        GC.KeepAlive(this);
                    }
                }
                else
                {
                    // Core blocks cannot be listed here and get a negative code distinct from the
                    // general failure code used elsewhere in this class.
                    result = -2147467263;
                }
            }
            catch (IOException ex)
            {
                ex.Message.ToString();
                result = -2147467259;
                return result;
            }
            catch (SystemException ex2)
            {
                ex2.Message.ToString();
                result = -2147467259;
                return result;
            }
            return result;
        }
        return -2147467259;
    }

    /// <summary>
    /// Unlike the property methods, this does not test mbOpen; a null moPackage throws
    /// NullReferenceException, which the SystemException handler turns into the failure code.
    /// </summary>
    public int mhGetExternalOleObjectsPaths(StringCollection roPaths, StringCollection roIds)
    {
        if (mbZeroLength)
        {
            // After a rejected format this reports success with both collections left untouched.
            return 0;
        }
        int result;
        try
        {
            string relationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
            PackageRelationshipCollection relationshipsByType = moPackage.GetRelationshipsByType(relationshipType);
            Uri partUri;
            PackagePart packagePart = null;
            Uri uri = new Uri("/", UriKind.Relative);
            using (IEnumerator<PackageRelationship> enumerator = relationshipsByType.GetEnumerator())
            {
                // Only the first officeDocument relationship at package level is followed; any
                // further ones are ignored.
                if (enumerator.MoveNext())
                {
                    PackageRelationship packageRelationship = enumerator.Current;
                    // The relationship target is resolved against the package root "/" to get the
                    // part URI of the main document.
                    partUri = PackUriHelper.ResolvePartUri(uri, packageRelationship.TargetUri);
                    packagePart = moPackage.GetPart(partUri);
                }
            }
            if (packagePart == null)
            {
                result = -2147467259;
                return result;
            }
            string oleObjectRelType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/oleObject";
            using (IEnumerator<PackageRelationship> enumerator = packagePart.GetRelationshipsByType(oleObjectRelType).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PackageRelationship packageRelationship = enumerator.Current;
                    // Only links to external file targets are reported, and each path is added
                    // together with its relationship id, so roPaths[i] and roIds[i] always belong
                    // together.
                    if (packageRelationship.TargetMode == TargetMode.External && packageRelationship.TargetUri.IsFile)
                    {
                        roPaths.Add(packageRelationship.TargetUri.LocalPath);
                        roIds.Add(packageRelationship.Id);
                    }
                }
            }
        }
        catch (IOException ex)
        {
            ex.Message.ToString();
            result = -2147467259;
            return result;
        }
        catch (SystemException ex2)
        {
            ex2.Message.ToString();
            result = -2147467259;
            return result;
        }
        result = 0;
        GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// roPaths and roIds are parallel lists, as filled by mhGetExternalOleObjectsPaths; each
    /// external file link whose id matches an entry, ignoring case, is retargeted to that entry's
    /// path.
    /// </summary>
    public int mhSetExternalOleObjectsPaths(StringCollection roPaths, StringCollection roIds)
    {
        if (mbZeroLength)
        {
            return 1;
        }
        int result;
        try
        {
            string relationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
            PackageRelationshipCollection relationshipsByType = moPackage.GetRelationshipsByType(relationshipType);
            Uri partUri;
            PackagePart packagePart = null;
            Uri uri = new Uri("/", UriKind.Relative);
            using (IEnumerator<PackageRelationship> enumerator = relationshipsByType.GetEnumerator())
            {
                if (enumerator.MoveNext())
                {
                    PackageRelationship packageRelationship = enumerator.Current;
                    partUri = PackUriHelper.ResolvePartUri(uri, packageRelationship.TargetUri);
                    packagePart = moPackage.GetPart(partUri);
                }
            }
            if (packagePart == null)
            {
                result = -2147467259;
                return result;
            }
            string oleObjectRelType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/oleObject";
            // The relationships are copied into a list first, because deleting and creating
            // relationships while looping over the live collection would change it mid-loop.
            using (IEnumerator<PackageRelationship> enumerator = System.Linq.Enumerable.ToList(packagePart.GetRelationshipsByType(oleObjectRelType)).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PackageRelationship packageRelationship = enumerator.Current;
                    if (packageRelationship.TargetMode == TargetMode.External && packageRelationship.TargetUri.IsFile)
                    {
                        // roIds must hold at least as many items as roPaths; otherwise indexing
                        // throws and the call returns the failure code.
                        for (int i = 0; i < roPaths.Count; i++)
                        {
                            string path = roPaths[i];
                            string id = roIds[i];
                            if (string.Compare(packageRelationship.Id, id, true) == 0)
                            {
                                // A relationship's target is fixed, so the link is made anew under its id.
                                Uri targetUri = new Uri(path, UriKind.Absolute);
                                // The old relationship is deleted first because a part cannot hold
                                // two relationships with the same id; a path that is not an
                                // absolute URI throws above and returns the failure code.
                                packagePart.DeleteRelationship(packageRelationship.Id);
                                packagePart.CreateRelationship(targetUri, TargetMode.External, oleObjectRelType, packageRelationship.Id);
                            }
                        }
                    }
                }
            }
        }
        catch (IOException ex)
        {
            ex.Message.ToString();
            result = -2147467259;
            return result;
        }
        catch (SystemException ex2)
        {
            ex2.Message.ToString();
            result = -2147467259;
            return result;
        }
        result = 0;
        GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Picks the relationship type and namespace field for custom or app properties, opens the
    /// first matching part, and lists property names from its XML.
    /// </summary>
    private int mhGetAllCustomOrAppProperties(bool bGetCustomProp, StringCollection roProperties)
    {
        string relationshipType = bGetCustomProp ? msCustomPropsRel : msAppPropsRel;
        string namespaceURI = bGetCustomProp ? msCustomPropsNs : msAppPropsNs;
        PackageRelationshipCollection relationshipsByType = moPackage.GetRelationshipsByType(relationshipType);
        Uri partUri;
        PackagePart packagePart = null;
        Uri uri = new Uri("/", UriKind.Relative);
        using (IEnumerator<PackageRelationship> enumerator = relationshipsByType.GetEnumerator())
        {
            if (enumerator.MoveNext())
            {
                PackageRelationship packageRelationship = enumerator.Current;
                partUri = PackUriHelper.ResolvePartUri(uri, packageRelationship.TargetUri);
                packagePart = moPackage.GetPart(partUri);
            }
        }
        int result;
        if (packagePart != null)
        {
            NameTable nameTable = new NameTable();
            // The context is passed where SelectNodes expects a namespace manager, so the "d" and
            // "vt" prefixes in the queries resolve through it and the shared name table.
            XsltExtensionsContext xsltExtensionsContext = new XsltExtensionsContext(nameTable);
            xsltExtensionsContext.AddNamespace("d", namespaceURI);
            if (bGetCustomProp)
            {
                xsltExtensionsContext.AddNamespace("vt", msVTypesNs);
            }
            XmlDocument xmlDocument = new XmlDocument(nameTable);
            xmlDocument.Load(packagePart.GetStream());
            XmlNodeList xmlNodeList;
            if (bGetCustomProp)
            {
                // The path is relative to the document node, so it matches property elements under
                // the root Properties element; each name is taken from the element's "name"
                // attribute.
                xmlNodeList = xmlDocument.SelectNodes("d:Properties/d:property", xsltExtensionsContext);
            }
            else
            {
                // For app properties the element names themselves are the property names; Name is
                // the qualified name as written, so a prefixed child would be added with its
                // prefix.
                xmlNodeList = xmlDocument.SelectNodes("/d:Properties/child::node()", xsltExtensionsContext);
            }
            if (xmlNodeList != null)
            {
                for (int i = 0; i < xmlNodeList.Count; i++)
                {
                    XmlNode xmlNode = xmlNodeList[i];
                    if (xmlNode != null)
                    {
                        if (bGetCustomProp)
                        {
                            XmlAttribute xmlAttribute = xmlNode.Attributes["name"];
                            if (xmlAttribute != null)
                            {
                                string value = xmlAttribute.Value;
                                Debug.WriteLine(value);
                                roProperties.Add(value);
                            }
                        }
                        else
                        {
                            string name = xmlNode.Name;
                            Debug.WriteLine(name);
                            roProperties.Add(name);
                        }
                    }
                }
                // Returns 0 even if no names were found, so an empty list is still treated as
                // success.
                result = 0;
                return result;
            }
            GC.KeepAlive(this);
            result = 1;
            return result;
        }
        // Without a matching relationship or part, the result is 1 and roProperties is unchanged.
        result = 1;
        return result;
    }

    /// <summary>
    /// Only the managed path does work: it closes an open package through CloseIfOpen.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            CloseIfOpen();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
