// Stands in for the Xceed zip library (Xceed.Zip and Xceed.FileSystem): the members the toolbox
// updater (048) calls, with the zip work handed on to System.IO.Compression. Entries are named as
// the library names them: FullName is the entry's path inside the archive with a leading '\' and
// '\' separators, e.g. "\ansi inch\nuts\nut.sldprt".
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xceed.FileSystem;

namespace Xceed.Zip
{
    public static class Licenser
    {
        /// <summary>The key the caller registers for the component; it is kept as given.</summary>
        public static string LicenseKey { get; set; }
    }

    /// <summary>A zip file seen as a folder of its entries.</summary>
    public class ZipArchive : AbstractFolder
    {
        private readonly AbstractFile iZipFile;

        public ZipArchive(AbstractFile zipFile)
        {
            iZipFile = zipFile;
        }

        public override string FullName
        {
            get { return "\\"; }
        }

        /// <summary>Every file entry (in sub-folders too when recursive) whose name matches one of
        /// the wildcard filters.</summary>
        public override AbstractFile[] GetFiles(bool recursive, params object[] filters)
        {
            List<AbstractFile> files = new List<AbstractFile>();
            using (Stream stream = iZipFile.OpenRead())
            using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(stream))
            {
                foreach (System.IO.Compression.ZipArchiveEntry entry in zip.Entries)
                {
                    string sName = "\\" + entry.FullName.Replace('/', '\\');
                    if (sName.EndsWith("\\") || (!recursive && sName.LastIndexOf('\\') > 0))
                        continue;
                    ZippedFile file = new ZippedFile(this, sName);
                    if (Matches(file.Name, filters))
                        files.Add(file);
                }
            }
            return files.ToArray();
        }

        /// <summary>The entry of that full name; copying it fails if the archive has no such entry.</summary>
        public AbstractFile GetFile(string fullName)
        {
            return new ZippedFile(this, fullName.StartsWith("\\") ? fullName : "\\" + fullName);
        }

        internal Stream OpenEntry(string fullName)
        {
            Stream stream = iZipFile.OpenRead();
            System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(stream);
            foreach (System.IO.Compression.ZipArchiveEntry entry in zip.Entries)
            {
                if (string.Compare("\\" + entry.FullName.Replace('/', '\\'), fullName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The entry's data is read into memory so that the archive can be closed here.
                    MemoryStream data = new MemoryStream();
                    using (Stream entryStream = entry.Open())
                        entryStream.CopyTo(data);
                    zip.Dispose();
                    data.Position = 0;
                    return data;
                }
            }
            zip.Dispose();
            throw new FileNotFoundException("The zip file has no entry " + fullName, fullName);
        }

        private static bool Matches(string sName, object[] filters)
        {
            if (filters == null || filters.Length == 0)
                return true;
            foreach (object filter in filters)
            {
                string sPattern = "^" + Regex.Escape(filter.ToString()).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                if (Regex.IsMatch(sName, sPattern, RegexOptions.IgnoreCase))
                    return true;
            }
            return false;
        }
    }

    internal class ZippedFile : AbstractFile
    {
        private readonly ZipArchive iArchive;
        private readonly string iFullName;

        internal ZippedFile(ZipArchive archive, string fullName)
        {
            iArchive = archive;
            iFullName = fullName;
        }

        public override string FullName
        {
            get { return iFullName; }
        }

        public override Stream OpenRead()
        {
            return iArchive.OpenEntry(iFullName);
        }
    }
}

namespace Xceed.FileSystem
{
    public abstract class FileSystemItem
    {
        public abstract string FullName { get; }

        /// <summary>The last part of FullName.</summary>
        public string Name
        {
            get { return FullName.Substring(FullName.TrimEnd('\\', '/').LastIndexOfAny(new char[] { '\\', '/' }) + 1); }
        }
    }

    public abstract class AbstractFile : FileSystemItem
    {
        public abstract Stream OpenRead();

        /// <summary>Copies the file into the folder (made if missing) under its own name. An
        /// existing file there throws ItemAlreadyExistsException unless replaceExistingFiles is set.</summary>
        public FileSystemItem CopyTo(AbstractFolder destinationFolder, bool replaceExistingFiles)
        {
            Directory.CreateDirectory(destinationFolder.FullName);
            string sTarget = Path.Combine(destinationFolder.FullName, Name);
            if (File.Exists(sTarget) && !replaceExistingFiles)
                throw new ItemAlreadyExistsException(sTarget);
            using (Stream source = OpenRead())
            using (Stream target = new FileStream(sTarget, FileMode.Create, FileAccess.Write))
            {
                source.CopyTo(target);
            }
            return new DiskFile(sTarget);
        }
    }

    public abstract class AbstractFolder : FileSystemItem
    {
        public abstract AbstractFile[] GetFiles(bool recursive, params object[] filters);
    }

    public class DiskFile : AbstractFile
    {
        private readonly string iFullName;

        public DiskFile(string fullName)
        {
            iFullName = fullName;
        }

        public override string FullName
        {
            get { return iFullName; }
        }

        public override Stream OpenRead()
        {
            return File.OpenRead(iFullName);
        }
    }

    public class DiskFolder : AbstractFolder
    {
        private readonly string iFullName;

        public DiskFolder(string fullName)
        {
            iFullName = fullName;
        }

        public override string FullName
        {
            get { return iFullName; }
        }

        public override AbstractFile[] GetFiles(bool recursive, params object[] filters)
        {
            List<AbstractFile> files = new List<AbstractFile>();
            foreach (object filter in (filters == null || filters.Length == 0) ? new object[] { "*" } : filters)
                foreach (string sFile in Directory.GetFiles(iFullName, filter.ToString(), recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                    files.Add(new DiskFile(sFile));
            return files.ToArray();
        }
    }

    public class ItemAlreadyExistsException : IOException
    {
        public ItemAlreadyExistsException(string sFullName)
            : base("The item already exists: " + sFullName)
        {
        }
    }
}
