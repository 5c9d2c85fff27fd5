using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

/// <summary>
/// The context PackProps hands to its XPath queries over property parts: the namespace prefixes
/// added to it, and no extension functions or variables of its own.
/// </summary>
internal class XsltExtensionsContext : XsltContext
{
    public XsltExtensionsContext(NameTable nameTable) : base(nameTable)
    {
    }

    public override bool Whitespace
    {
        get { return true; }
    }

    public override bool PreserveWhitespace(XPathNavigator node)
    {
        return true;
    }

    public override int CompareDocument(string baseUri, string nextbaseUri)
    {
        return string.CompareOrdinal(baseUri, nextbaseUri);
    }

    public override IXsltContextFunction ResolveFunction(string prefix, string name, XPathResultType[] ArgTypes)
    {
        return null;
    }

    public override IXsltContextVariable ResolveVariable(string prefix, string name)
    {
        return null;
    }
}
