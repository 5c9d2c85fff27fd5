// Stands in for the CDZipNET zip component that the feedback sender (051) drives: the members it
// calls, with the work handed on to System.IO.Compression. It has no zip encryption: with
// EncryptFlag set the archive is written unencrypted.
using System;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;

public class CDZipNET
{
    public enum ZIPRESPONSE
    {
        ZIPRESPONSE_Success,
        ZIPRESPONSE_IOError,
        ZIPRESPONSE_DLLAbortedShutDown,
    }

    public enum DZACTION
    {
        DZACTION_Add,
    }

    /// <summary>Called for each item before it is added: ItemName is the entry name to use (with
    /// '/' separators), OrigItemName the file's path as listed.</summary>
    public delegate void OnZipRenameCallback(ref string ItemName, ref UInt32 iDate, ref UInt32 iTime, ref UInt32 lAttrib, string OrigItemName, ref int rc);

    public event OnZipRenameCallback ZipRenameCallback;

    DZACTION m_action;

    public bool BackgroundProcessFlag { get; set; }
    public bool UseEncodedBinary { get; set; }
    public int WaitSeconds { get; set; }
    public bool AddCommentFlag { get; set; }
    public bool AllQuiet { get; set; }
    public bool ConvertLFToCRLFFlag { get; set; }
    public bool DiagnosticFlag { get; set; }
    public bool QuietFlag { get; set; }
    public bool NoDirectoryEntriesFlag { get; set; }
    public string ZIPString { get; set; }
    public object MemoryBlock { get; set; }
    public int MemoryBlockSize { get; set; }
    public bool EncryptFlag { get; set; }
    public string EncryptCode { get; set; }

    /// <summary>Removes each file once it is in the archive.</summary>
    public bool DeleteOriginalFlag { get; set; }
    /// <summary>Adds to an existing archive instead of replacing it.</summary>
    public bool GrowExistingFlag { get; set; }
    /// <summary>Stores the bare file names instead of the paths.</summary>
    public bool NoDirectoryNamesFlag { get; set; }
    public bool RenameCallbackFlag { get; set; }
    /// <summary>0 stores the files, any other value compresses them.</summary>
    public int CompressionFactor { get; set; }
    public string ZIPFile { get; set; }
    /// <summary>The files to add: paths separated by spaces, quoted where they hold spaces.</summary>
    public string ItemList { get; set; }
    public ZIPRESPONSE ErrorCode { get; private set; }

    /// <summary>Setting an action runs it at once; ErrorCode then tells how it went.</summary>
    public DZACTION ActionDZ
    {
        get { return m_action; }
        set
        {
            m_action = value;
            ErrorCode = Add();
        }
    }

    ZIPRESPONSE Add()
    {
        try
        {
            if (!GrowExistingFlag && File.Exists(ZIPFile))
                File.Delete(ZIPFile);
            using (ZipArchive archive = ZipFile.Open(ZIPFile, File.Exists(ZIPFile) ? ZipArchiveMode.Update : ZipArchiveMode.Create))
            {
                foreach (Match item in Regex.Matches(ItemList ?? "", "\"([^\"]*)\"|(\\S+)"))
                {
                    string file = item.Groups[1].Success ? item.Groups[1].Value : item.Groups[2].Value;
                    string name = NoDirectoryNamesFlag ? Path.GetFileName(file) : file.Substring(Path.GetPathRoot(file).Length);
                    name = name.Replace('\\', '/');
                    DateTime written = File.GetLastWriteTime(file);
                    uint date = (uint)(((written.Year - 1980) << 9) | (written.Month << 5) | written.Day);
                    uint time = (uint)((written.Hour << 11) | (written.Minute << 5) | (written.Second / 2));
                    uint attributes = (uint)File.GetAttributes(file);
                    int rc = 0;
                    if (RenameCallbackFlag && ZipRenameCallback != null)
                        ZipRenameCallback(ref name, ref date, ref time, ref attributes, file.Replace(Path.DirectorySeparatorChar, '/'), ref rc);
                    ZipArchiveEntry old = archive.Mode == ZipArchiveMode.Update ? archive.GetEntry(name) : null;
                    if (old != null)
                        old.Delete();
                    ZipArchiveEntry entry = archive.CreateEntry(name,
                        CompressionFactor == 0 ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
                    entry.LastWriteTime = new DateTime((int)(date >> 9) + 1980, (int)(date >> 5) & 15, (int)date & 31,
                        (int)(time >> 11), (int)(time >> 5) & 63, (int)(time & 31) * 2);
                    using (Stream source = File.OpenRead(file), target = entry.Open())
                        source.CopyTo(target);
                    if (DeleteOriginalFlag)
                        File.Delete(file);
                }
            }
            return ZIPRESPONSE.ZIPRESPONSE_Success;
        }
        catch (Exception)
        {
            return ZIPRESPONSE.ZIPRESPONSE_IOError;
        }
    }
}
