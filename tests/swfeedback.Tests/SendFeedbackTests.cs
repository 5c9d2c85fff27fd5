/*
 * Exercises SendFeedback.Send against a local FeedbackServer and reads back each uploaded zip to
 * check which product files it holds. The constructor seeds a product folder with a
 * Performance.log carrying an SWSID marker and a nested log, and it writes a SerialNumber value
 * under the current user's registry. Dispose removes the key, disposes the server and deletes the
 * temp tree. Two helpers list zip entry names in a stable order and read one entry as text.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using swfeedback;
using Xunit;

// Send, synchronous and asynchronous, and its error codes, against the feedback server stand-in
// on loopback. The product's files live under a per-test data folder (XDG_DATA_HOME), so the
// tests run one at a time in this class.
public class SendFeedbackTests : IDisposable
{
    const string Product = "BelnezoWorks";
    /// <summary>
    /// Each test instance gets a fresh GUID-named temp folder. It holds both the redirected data
    /// root and the server folder, so one recursive delete in Dispose clears everything.
    /// </summary>
    readonly string m_folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    readonly string m_productFolder;
    readonly FeedbackServer.FeedbackServer m_server;

    public SendFeedbackTests()
    {
        // LocalApplicationData is resolved after this is set. On Unix, .NET maps that folder to
        // XDG_DATA_HOME, so the product folder lands inside m_folder.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(m_folder, "data"));
        m_productFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Product);
        Directory.CreateDirectory(Path.Combine(m_productFolder, "Logs", "sub"));
        // The SWSID line carries the id S-42, which the first test expects as the archive copy
        // CXPA/S-42.zip.
        File.WriteAllText(Path.Combine(m_productFolder, "Performance.log"), "start\n<SWSID>\"S-42\"\n");
        File.WriteAllText(Path.Combine(m_productFolder, "Logs", "sub", "a.log"), "log line");
        Directory.CreateDirectory(Path.Combine(m_folder, "server"));
        m_server = new FeedbackServer.FeedbackServer(Path.Combine(m_folder, "server"));
        // Send copies this serial number into upload.xml. The error-code test deletes the key to
        // make Send fail.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + Product))
            key.SetValue("SerialNumber", "SN-1234");
    }

    public void Dispose()
    {
        // Passing false skips the throw, because SendReportsItsErrorCodes may already have deleted
        // this key.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + Product, false);
        m_server.Dispose();
        Directory.Delete(m_folder, true);
    }

    static string[] Entries(string zip)
    {
        // Ordinal sorting puts "Logs/sub/a.log" before "Performance.log" because 'L' precedes 'P',
        // which matches the expected arrays.
        using (ZipArchive archive = ZipFile.OpenRead(zip))
            return archive.Entries.Select(e => e.FullName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }

    static string EntryText(string zip, string name)
    {
        using (ZipArchive archive = ZipFile.OpenRead(zip))
        using (StreamReader reader = new StreamReader(archive.GetEntry(name).Open()))
            return reader.ReadToEnd();
    }

    [Fact]
    public void SendZipsTheProductFilesAndUploadsThem()
    {
        // With both flags false, Send uploads before returning, so the server already holds
        // exactly one upload.
        int rc = new SendFeedback().Send(Product, "20", "ann@example.com", "ann", m_server.Server, false, false, 0);
        Assert.Equal(0, rc);
        FeedbackServer.FeedbackServer.Upload upload = m_server.Received.Single();
        Assert.Equal(Product, upload.ProductName);
        Assert.Equal(new[] { "Logs/sub/a.log", "Performance.log", "upload.xml" }, Entries(upload.File));
        Assert.Contains("<SerialNumber>SN-1234</SerialNumber>", EntryText(upload.File, "upload.xml"));
        Assert.True(File.Exists(Path.Combine(m_productFolder, "CXPA", "S-42.zip")));
    }

    [Fact]
    public void ExcludeMaskSkipsTheFileSpecOfItsBit()
    {
        // Mask 1 drops Performance.log but keeps the Logs tree, which ties bit 0 to that file's
        // spec.
        Assert.Equal(0, new SendFeedback().Send(Product, "20", "", "ann", m_server.Server, false, false, 1));
        Assert.Equal(new[] { "Logs/sub/a.log", "upload.xml" }, Entries(m_server.Received.Single().File));
    }

    [Fact]
    public void AsyncSendReturnsAtOnceAndUploadsCopiesOfTheFiles()
    {
        int rc = new SendFeedback().Send(Product, "20", "", "ann", m_server.Server, true, true, 0);
        Assert.Equal(0, rc);
        // With both flags set, the original log is already gone when Send returns, so the upload
        // has to come from copies.
        Assert.False(File.Exists(Path.Combine(m_productFolder, "Performance.log")));
        // The upload arrives on another thread, so the test polls for up to 30 seconds instead of
        // sleeping a fixed time.
        Assert.True(SpinWait.SpinUntil(() => m_server.Received.Count == 1, 30000));
        FeedbackServer.FeedbackServer.Upload upload = m_server.Received[0];
        // This path tags the upload with a GUID string that starts with a brace and prefixes the
        // metadata entry name with it.
        Assert.StartsWith("{", upload.Guid);
        Assert.Equal(new[] { "Logs/sub/a.log", "Performance.log", upload.Guid + "upload.xml" }, Entries(upload.File));
    }

    [Fact]
    public void SendReportsItsErrorCodes()
    {
        SendFeedback sender = new SendFeedback();
        Assert.Equal(-5, sender.Send("NoSuchProduct", "20", "", "ann", m_server.Server, false, false, 0));
        Assert.Equal("Invalid product name!", sender.GetErrorDetail());

        // Once the server is disposed, the upload cannot complete and Send returns -2.
        m_server.Dispose();
        Assert.Equal(-2, sender.Send(Product, "20", "", "ann", m_server.Server, false, false, 0));

        // The server is still disposed here, so this call fails as well and must leave a non-empty
        // error detail.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + Product);
        Assert.Equal(-2, sender.Send(Product, "20", "", "ann", m_server.Server, false, false, 0));
        Assert.NotEmpty(sender.GetErrorDetail());
    }
}
