/*
 * Drives the unsafe PackProps wrapper over an Open Packaging Conventions file. The constructor
 * writes a fresh package for each test, with a title, one main part and two OLE object
 * relationships, one external and one internal. Open, Get and Set pin strings as char pointers and
 * convert between .NET values and native tagVARIANTs around mhOpen, mhGetPropVal and mhSetPropVal.
 * Most tests make changes with one PackProps, flush, dispose it and reopen the file read-only with
 * a second instance to see what was saved.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Packaging;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class PackPropsTests : IDisposable
{
    /// <summary>
    /// Both OLE relationships use this type; only the external one is expected back from
    /// mhGetExternalOleObjectsPaths.
    /// </summary>
    const string OleObject = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/oleObject";
    /// <summary>
    /// A random name in the temp folder, different for each test instance.
    /// </summary>
    readonly string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".docx");

    // A package with a title, a main document part and one external OLE link on it.
    public PackPropsTests()
    {
        using (Package package = Package.Open(path, FileMode.Create))
        {
            package.PackageProperties.Title = "Bracket";
            var docUri = new Uri("/word/document.xml", UriKind.Relative);
            PackagePart doc = package.CreatePart(docUri, "application/xml");
            // Disposing the writer flushes the XML into the part stream before the package is
            // closed.
            using (var w = new StreamWriter(doc.GetStream())) w.Write("<document/>");
            package.CreateRelationship(docUri, TargetMode.Internal, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument");
            // The only external link, given as an absolute file URI; its path is listed below as
            // /data/sheet.xls.
            doc.CreateRelationship(new Uri("file:///data/sheet.xls"), TargetMode.External, OleObject, "rIdOle1");
            doc.CreateRelationship(new Uri("/word/embed.bin", UriKind.Relative), TargetMode.Internal, OleObject, "rIdOle2");
        }
    }

    public void Dispose() => File.Delete(path);

    static int Open(PackProps p, string file, bool readOnly)
    {
        // The pointer is valid only inside the fixed statement, so the native call is made there.
        fixed (char* s = file) return p.mhOpen(s, readOnly);
    }

    static object Get(PackProps p, string block, string name, out int hr)
    {
        // default zeroes the variant, so a call that writes nothing leaves an empty variant that
        // converts to null.
        tagVARIANT v = default;
        fixed (char* b = block, n = name) hr = p.mhGetPropVal(b, n, &v);
        // Dates are read the way Set writes them, as variant type 7 with an OLE automation date in
        // v.date; any other type goes through the marshaller.
        return v.vt == 7 ? DateTime.FromOADate(v.date) : Marshal.GetObjectForNativeVariant((IntPtr)(&v));
    }

    static int Set(PackProps p, string block, string name, object value)
    {
        tagVARIANT v = default;
        if (value is DateTime d) { v.vt = 7; v.date = d.ToOADate(); }
        else Marshal.GetNativeVariantForObject(value, (IntPtr)(&v));
        fixed (char* b = block, n = name) return p.mhSetPropVal(b, n, &v);
    }

    [Fact]
    public void Core_properties_read_and_write_under_package_and_summary_names()
    {
        var created = new DateTime(2024, 5, 6, 7, 8, 9);
        using (var p = new PackProps())
        {
            Assert.Equal(0, Open(p, path, false));
            Assert.Equal("Bracket", Get(p, "Core", "Title", out int hr));
            Assert.Equal(0, hr);
            // A property that has no value gives null with the result 1 rather than 0.
            Assert.Null(Get(p, "Summary", "Author", out hr));
            Assert.Equal(1, hr);
            Assert.Equal(0, Set(p, "Summary", "Author", "Ann"));
            Assert.Equal(0, Set(p, "Core", "Created", created));
            // An unknown name under Core is refused with a failure code.
            Assert.Equal(-2147024809, Set(p, "Core", "NoSuchProperty", "x"));
            // Flush writes the changes so that the second, read-only instance can see them.
            Assert.Equal(0, p.mhFlush());
        }
        using (var p = new PackProps())
        {
            Assert.Equal(0, Open(p, path, true));
            // Author set under Summary reads back as Creator under Core, and Created set under
            // Core reads back under Summary, so both block names reach the same core properties.
            Assert.Equal("Ann", Get(p, "Core", "Creator", out _));
            Assert.Equal(created, Get(p, "Summary", "Created", out _));
            // A package opened read-only takes no change.
            Assert.Equal(-2147467259, Set(p, "Core", "Title", "Other"));
        }
    }

    [Fact]
    public void Custom_and_app_properties_are_written_to_their_parts_and_listed()
    {
        using (var p = new PackProps())
        {
            Assert.Equal(0, Open(p, path, false));
            Assert.Equal(0, Set(p, "CustomProperty", "PartNo", "A-100"));
            Assert.Equal(0, Set(p, "CustomProperty", "Weight", 2.5));
            Assert.Equal(0, Set(p, "CustomProperty", "Checked", true));
            // Setting PartNo again replaces its value instead of adding an entry, as the count of
            // three names below shows.
            Assert.Equal(0, Set(p, "CustomProperty", "PartNo", "A-101"));
            Assert.Equal(0, Set(p, "App", "Company", "Acme"));
            Assert.Equal(0, p.mhFlush());
        }
        using (var p = new PackProps())
        {
            Assert.Equal(0, Open(p, path, true));
            // Custom property names match without regard to case: partno finds PartNo.
            Assert.Equal("A-101", Get(p, "CustomProperty", "partno", out int hr));
            Assert.Equal(0, hr);
            Assert.Equal(2.5, Get(p, "CustomProperty", "Weight", out _));
            Assert.Equal(true, Get(p, "CustomProperty", "Checked", out _));
            Assert.Null(Get(p, "CustomProperty", "Missing", out hr));
            Assert.Equal(1, hr);
            // A property written under App reads back under Extended.
            Assert.Equal("Acme", Get(p, "Extended", "Company", out _));
            var names = new StringCollection();
            fixed (char* b = "CustomProperty") Assert.Equal(0, p.mhGetAllProperties(b, names));
            // The listing keeps the order of creation: PartNo stays first after its value was
            // replaced.
            Assert.Equal(new[] { "PartNo", "Weight", "Checked" }, new[] { names[0], names[1], names[2] });
            Assert.Equal(3, names.Count);
            names.Clear();
            fixed (char* b = "App") Assert.Equal(0, p.mhGetAllProperties(b, names));
            Assert.Equal(new[] { "Company" }, new[] { names[0] });
            Assert.Single(names);
        }
    }

    [Fact]
    public void External_ole_object_paths_are_listed_with_their_ids_and_relinked()
    {
        using (var p = new PackProps())
        {
            Assert.Equal(0, Open(p, path, false));
            var paths = new StringCollection();
            var ids = new StringCollection();
            Assert.Equal(0, p.mhGetExternalOleObjectsPaths(paths, ids));
            // Only the external relationship is listed; rIdOle2 points inside the package and is
            // left out.
            Assert.Equal("/data/sheet.xls", paths[0]);
            Assert.Equal("rIdOle1", ids[0]);
            Assert.Single(paths);
            // Paths and ids are parallel collections, so the new path at index 0 relinks the
            // relationship whose id is at index 0.
            paths[0] = "/moved/sheet.xls";
            Assert.Equal(0, p.mhSetExternalOleObjectsPaths(paths, ids));
            Assert.Equal(0, p.mhFlush());
        }
        using (var p = new PackProps())
        {
            Assert.Equal(0, Open(p, path, true));
            var paths = new StringCollection();
            var ids = new StringCollection();
            Assert.Equal(0, p.mhGetExternalOleObjectsPaths(paths, ids));
            Assert.Equal(new[] { "/moved/sheet.xls", "rIdOle1" }, new[] { paths[0], ids[0] });
            Assert.Single(paths);
        }
    }

    [Fact]
    public void A_zero_length_file_opens_but_holds_no_properties()
    {
        // The package is overwritten with zero bytes; opening it still returns 0, and a property
        // read gives null with result 1.
        File.WriteAllBytes(path, new byte[0]);
        using (var p = new PackProps())
        {
            Assert.Equal(0, Open(p, path, true));
            Assert.Null(Get(p, "Core", "Title", out int hr));
            Assert.Equal(1, hr);
        }
    }
}
