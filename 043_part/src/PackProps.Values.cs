using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// The value half of PackProps: one property read into, or written from, a VARIANT. Core
/// properties live in the package's core properties part; custom properties in
/// /docProps/custom.xml (a "property" element per name holding one vt: value); application
/// (extended) properties in /docProps/app.xml (an element per name).
/// </summary>
internal partial class PackProps
{
    private const string msCustomPropsRel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/custom-properties";
    private const string msAppPropsRel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties";
    private const string msCustomPropsNs = "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties";
    private const string msAppPropsNs = "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties";
    private const string msVTypesNs = "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes";

    /// <summary>
    /// Summary-information names of the core properties that differ from the package's names.
    /// </summary>
    private static readonly Dictionary<string, string> moSummaryNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        { "Author", "Creator" },
        { "Comments", "Description" },
        { "LastAuthor", "LastModifiedBy" },
        { "RevNumber", "Revision" },
        { "CreateDTM", "Created" },
        { "LastSaveDTM", "Modified" }
    };

    private static PropertyInfo GetCoreProperty(string name)
    {
        string packageName;
        if (moSummaryNames.TryGetValue(name, out packageName))
        {
            name = packageName;
        }
        return typeof(PackageProperties).GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
    }

    /// <summary>
    /// Returns 0 with the value, 1 with VT_EMPTY when the property is not set, E_INVALIDARG for a
    /// name that is no core property.
    /// </summary>
    private unsafe int mhGetCorePropVal(char* bsAttribName, tagVARIANT* poValue)
    {
        PropertyInfo property = GetCoreProperty(new string(bsAttribName));
        if (property == null)
        {
            return -2147024809;
        }
        object value = property.GetValue(moPackage.PackageProperties, null);
        PutVariant(value, poValue);
        return value == null ? 1 : 0;
    }

    /// <summary>
    /// The value is converted to the property's type (text or date); VT_EMPTY clears it.
    /// </summary>
    private unsafe int mhSetCorePropVal(char* bsAttribName, tagVARIANT* roValue)
    {
        PropertyInfo property = GetCoreProperty(new string(bsAttribName));
        if (property == null)
        {
            return -2147024809;
        }
        object value = TakeVariant(roValue);
        if (value != null)
        {
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
        try
        {
            property.SetValue(moPackage.PackageProperties, value, null);
        }
        catch (TargetInvocationException ex)
        {
            // The caller reports the property's own error (a read-only package...) as E_FAIL.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
        }
        return 0;
    }

    /// <summary>
    /// Returns 0 with the value, 1 with VT_EMPTY when the part or the property is missing. A
    /// custom property comes back in the type its vt: element names; an application property as
    /// its text.
    /// </summary>
    private unsafe int mhGetCustomOrAppPropVal(char* bsAttribName, tagVARIANT* poValue, bool bCustomProp)
    {
        PackagePart part;
        XmlDocument document = LoadPropsPart(bCustomProp, false, out part);
        XmlElement element = document == null ? null : FindPropElement(document, new string(bsAttribName), bCustomProp);
        object value = null;
        if (element != null && !bCustomProp)
        {
            value = element.InnerText;
        }
        else if (element != null && element.FirstChild is XmlElement)
        {
            XmlElement typed = (XmlElement)element.FirstChild;
            switch (typed.LocalName)
            {
                case "i1": case "i2": case "i4": case "int": case "ui1": case "ui2":
                    value = XmlConvert.ToInt32(typed.InnerText);
                    break;
                case "r4": case "r8": case "decimal":
                    value = XmlConvert.ToDouble(typed.InnerText);
                    break;
                case "bool":
                    value = XmlConvert.ToBoolean(typed.InnerText);
                    break;
                case "date": case "filetime":
                    value = XmlConvert.ToDateTime(typed.InnerText, XmlDateTimeSerializationMode.Utc);
                    break;
                default:
                    value = typed.InnerText;
                    break;
            }
        }
        PutVariant(value, poValue);
        return value == null ? 1 : 0;
    }

    /// <summary>
    /// Adds or replaces the property, making the part when the package has none; VT_EMPTY
    /// removes it. A custom property is stored as vt:i4, r8, bool, filetime or lpwstr after the
    /// value's type.
    /// </summary>
    private unsafe int mhSetCustomOrAppPropVal(char* bsAttribName, tagVARIANT* roValue, bool bCustomProp)
    {
        string name = new string(bsAttribName);
        object value = TakeVariant(roValue);
        PackagePart part;
        XmlDocument document = LoadPropsPart(bCustomProp, true, out part);
        XmlElement element = FindPropElement(document, name, bCustomProp);
        if (value == null)
        {
            if (element != null)
            {
                document.DocumentElement.RemoveChild(element);
            }
        }
        else
        {
            string text;
            string vtName;
            if (value is bool)
            {
                text = XmlConvert.ToString((bool)value);
                vtName = "bool";
            }
            else if (value is DateTime)
            {
                text = XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.Utc);
                vtName = "filetime";
            }
            else if (value is int || value is short || value is byte || value is sbyte || value is ushort)
            {
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
                vtName = "i4";
            }
            else if (value is double || value is float || value is decimal)
            {
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
                vtName = "r8";
            }
            else
            {
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
                vtName = "lpwstr";
            }
            if (element == null)
            {
                element = document.CreateElement(bCustomProp ? "property" : name, bCustomProp ? msCustomPropsNs : msAppPropsNs);
                if (bCustomProp)
                {
                    // Custom property ids start at 2 and each new one takes the next free id.
                    int pid = 1;
                    foreach (XmlNode node in document.DocumentElement.ChildNodes)
                    {
                        XmlElement other = node as XmlElement;
                        int otherPid;
                        if (other != null && int.TryParse(other.GetAttribute("pid"), out otherPid) && otherPid > pid)
                        {
                            pid = otherPid;
                        }
                    }
                    element.SetAttribute("fmtid", "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}");
                    element.SetAttribute("pid", (pid + 1).ToString(CultureInfo.InvariantCulture));
                    element.SetAttribute("name", name);
                }
                document.DocumentElement.AppendChild(element);
            }
            if (bCustomProp)
            {
                while (element.HasChildNodes)
                {
                    element.RemoveChild(element.FirstChild);
                }
                element.AppendChild(document.CreateElement("vt", vtName, msVTypesNs)).InnerText = text;
            }
            else
            {
                element.InnerText = text;
            }
        }
        using (Stream stream = part.GetStream(FileMode.Create, FileAccess.Write))
        {
            document.Save(stream);
        }
        return 0;
    }

    /// <summary>
    /// Loads the custom or application properties part that the package relationship names.
    /// When there is none it returns null, or with bCreate an empty Properties document in a new
    /// part joined to the package.
    /// </summary>
    private XmlDocument LoadPropsPart(bool bCustomProp, bool bCreate, out PackagePart part)
    {
        part = null;
        foreach (PackageRelationship relationship in moPackage.GetRelationshipsByType(bCustomProp ? msCustomPropsRel : msAppPropsRel))
        {
            part = moPackage.GetPart(PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), relationship.TargetUri));
            break;
        }
        XmlDocument document = new XmlDocument();
        if (part != null)
        {
            using (Stream stream = part.GetStream(FileMode.Open, FileAccess.Read))
            {
                document.Load(stream);
            }
        }
        else if (bCreate)
        {
            Uri partUri = new Uri(bCustomProp ? "/docProps/custom.xml" : "/docProps/app.xml", UriKind.Relative);
            part = moPackage.CreatePart(partUri, bCustomProp ? "application/vnd.openxmlformats-officedocument.custom-properties+xml" : "application/vnd.openxmlformats-officedocument.extended-properties+xml");
            moPackage.CreateRelationship(partUri, TargetMode.Internal, bCustomProp ? msCustomPropsRel : msAppPropsRel);
            document.AppendChild(document.CreateElement("Properties", bCustomProp ? msCustomPropsNs : msAppPropsNs));
        }
        else
        {
            return null;
        }
        return document;
    }

    /// <summary>
    /// Names compare ignoring case: a custom property by its name attribute, an application
    /// property by its element name.
    /// </summary>
    private static XmlElement FindPropElement(XmlDocument document, string name, bool bCustomProp)
    {
        foreach (XmlNode node in document.DocumentElement.ChildNodes)
        {
            XmlElement element = node as XmlElement;
            if (element != null && string.Compare(bCustomProp ? element.GetAttribute("name") : element.LocalName, name, true) == 0)
            {
                return element;
            }
        }
        return null;
    }

    /// <summary>
    /// Dates are written as VT_DATE here, since Mono's marshaller does not convert them.
    /// </summary>
    private static unsafe void PutVariant(object value, tagVARIANT* poValue)
    {
        if (value is DateTime)
        {
            poValue->vt = (ushort)VarEnum.VT_DATE;
            poValue->date = ((DateTime)value).ToOADate();
        }
        else
        {
            Marshal.GetNativeVariantForObject(value, (IntPtr)poValue);
        }
    }

    private static unsafe object TakeVariant(tagVARIANT* roValue)
    {
        if (roValue->vt == (ushort)VarEnum.VT_DATE)
        {
            return DateTime.FromOADate(roValue->date);
        }
        return Marshal.GetObjectForNativeVariant((IntPtr)roValue);
    }
}
