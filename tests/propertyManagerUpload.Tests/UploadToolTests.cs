/*
 * Every test gets a new instance with its own temp folder, a portal server on loopback and a fresh
 * App.start. Dispose undoes all three. Background workers are driven through Run, which blocks
 * until their RunWorkerCompleted event fires. A login worker fills the supplier list and returns a
 * session id string. The upload tests pass that id on to uploadWorker_c and then check what the
 * portal recorded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using propertyManagerUpload;
using Xunit;

// Start, login, supplier lookup, upload and cancel of the model upload tool, against the
// content portal stand-in on loopback. One class, so the settings variable is never shared.
public class UploadToolTests : IDisposable
{
    /// <summary>
    /// A new GUID per instance; xUnit creates one instance per test, so no two tests share portal
    /// files.
    /// </summary>
    readonly string m_folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    readonly ContentPortalServer.ContentPortalServer m_portal;
    /// <summary>
    /// Only StartTakesTheServiceUrlFromTheConfiguratorFile asserts this; the other tests go on
    /// whatever App.start returned.
    /// </summary>
    readonly bool m_started;

    public UploadToolTests()
    {
        Directory.CreateDirectory(m_folder);
        m_portal = new ContentPortalServer.ContentPortalServer("SERVICE_USER_PLACEHOLDER", "SERVICE_PASSWORD_PLACEHOLDER", m_folder);
        // The supplier id and name registered here are what the login test expects back in the
        // supplier list.
        m_portal.AddUser("ann", "secret", "ann@example.com", 7, "acme");
        // This must be set before App.start. The start test checks that the content manager URL it
        // yields is built on this portal's base URL.
        Environment.SetEnvironmentVariable("PROPERTYMANAGERUPLOAD_SETTINGURL", m_portal.BaseUrl + "/configurator/Configurator");
        m_started = App.start("2024");
    }

    public void Dispose()
    {
        // App.webServiceManager is static, so it is cleared before the portal it talked to is
        // disposed.
        App.webServiceManager.clear();
        m_portal.Dispose();
        Directory.Delete(m_folder, true);
    }

    /// <summary>
    /// Subscribes before RunWorkerAsync so the completion cannot be missed. Fails the test if the
    /// worker takes more than 60000 ms, otherwise returns the event arguments for Error, Result and
    /// Cancelled.
    /// </summary>
    static RunWorkerCompletedEventArgs Run(BackgroundWorker worker, bool cancel = false)
    {
        RunWorkerCompletedEventArgs done = null;
        ManualResetEvent finished = new ManualResetEvent(false);
        worker.RunWorkerCompleted += (s, e) => { done = e; finished.Set(); };
        worker.RunWorkerAsync();
        // CancelAsync is called right after start. It throws InvalidOperationException unless the
        // worker supports cancellation.
        if (cancel)
            worker.CancelAsync();
        Assert.True(finished.WaitOne(60000));
        return done;
    }

    /// <summary>
    /// Random(1) gives the same bytes on every run. Each call rewrites the same src/bracket.igs.
    /// </summary>
    string SourceFile(int length)
    {
        byte[] data = new byte[length];
        new Random(1).NextBytes(data);
        string file = Path.Combine(Directory.CreateDirectory(Path.Combine(m_folder, "src")).FullName, "bracket.igs");
        File.WriteAllBytes(file, data);
        return file;
    }

    [Fact]
    public void StartTakesTheServiceUrlFromTheConfiguratorFile()
    {
        Assert.True(m_started);
        Assert.Equal(m_portal.BaseUrl + "/supplierservices/content-management.aspx", App.settings.getContentManagerURL());
    }

    [Fact]
    public void LoginLooksUpTheSupplierAndOpensItsSession()
    {
        List<supplier_c> suppliers = new List<supplier_c>();
        RunWorkerCompletedEventArgs done = Run(new loginWorker_c(suppliers, null, "ann", "secret"));
        Assert.Null(done.Error);
        // Guid.Parse throws if the result is not a GUID string, which fails the test.
        Guid.Parse((string)done.Result);
        Assert.Equal(7, suppliers.Single().id);
        Assert.Equal("acme", suppliers[0].name);
    }

    [Fact]
    public void LoginWithAWrongPasswordGivesNoSession()
    {
        List<supplier_c> suppliers = new List<supplier_c>();
        RunWorkerCompletedEventArgs done = Run(new loginWorker_c(suppliers, null, "ann", "wrong"));
        Assert.Null(done.Error);
        // A wrong password is not an error: Result is null and the supplier list stays empty.
        Assert.Null(done.Result);
        Assert.Empty(suppliers);
    }

    [Fact]
    public void UploadSendsTheFileInChunksThatThePortalPutsTogether()
    {
        string session = (string)Run(new loginWorker_c(new List<supplier_c>(), null, "ann", "secret")).Result;
        // Two whole chunks of CHNKSIZE plus a 1000-byte tail.
        string file = SourceFile(2 * (int)uploadWorker_c.CHNKSIZE + 1000);
        RunWorkerCompletedEventArgs done = Run(new uploadWorker_c(session, "acme", 7, "ann", file));
        Assert.Null(done.Error);
        Assert.False(done.Cancelled);
        // Single requires exactly one file at the portal, compared byte for byte with the source.
        Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(m_portal.ReceivedFiles.Single()));
    }

    [Fact]
    public void CancelledUploadIsCancelledAtThePortal()
    {
        string session = (string)Run(new loginWorker_c(new List<supplier_c>(), null, "ann", "secret")).Result;
        // The cancel is issued right after start. The portal must then show one cancelled upload
        // and no assembled file.
        RunWorkerCompletedEventArgs done = Run(new uploadWorker_c(session, "acme", 7, "ann", SourceFile(3000)), cancel: true);
        Assert.True(done.Cancelled);
        Assert.Single(m_portal.CancelledUploads);
        Assert.Empty(m_portal.ReceivedFiles);
    }
}
