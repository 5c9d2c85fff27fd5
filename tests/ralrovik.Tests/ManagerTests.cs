/*
 * Each test owns a TestToolbox, disposed afterwards, and builds ToolboxUpdateManager instances
 * from it. Packages are assembled by Package and then either saved into the update folder or
 * handed in through AddUpdatesFile. Tests check file attributes and existence on disk, package and
 * step states, and the log file. They also check packages read back with sLoadUpdateFile. One test
 * builds the manager under a dispatcher-like synchronization context and runs a converter from a
 * pool thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ralrovik;
using Xunit;

namespace ralrovik.Tests
{
    /// <summary>
    /// The update manager: loading the packages of the update folder, adding the converter
    /// packages, processing in version order and recording each step's state and errors.
    /// </summary>
    public class ManagerTests : IDisposable
    {
        readonly TestToolbox _tb = new TestToolbox();

        public void Dispose()
        {
            _tb.Dispose();
        }

        /// <summary>
        /// Steps are added in argument order, which is the order they are processed and stored in
        /// Updates.
        /// </summary>
        static ToolboxUpdateFile Package(int nVersion, string sDescription, params ToolboxUpdate[] steps)
        {
            ToolboxUpdateFile package = new ToolboxUpdateFile();
            package.Version = nVersion;
            package.Description = sDescription;
            foreach (ToolboxUpdate step in steps)
                package.AddUpdate(step);
            return package;
        }

        [Fact]
        public void InitializeLoadsPackagesAddsConvertersAndProcessesInVersionOrder()
        {
            string a = _tb.Part("iso/a.sldprt", "A_PN");
            string b = _tb.Part("iso/b.sldprt", "B_PN");
            ToolboxUpdateManager manager = _tb.Manager();
            manager.NewInstallation = true;
            Directory.CreateDirectory(manager.ToolboxUpdateFolder);
            // The packages are written out of version order, so the later log check rests on the
            // manager's ordering.
            Assert.True(Package(2500, "Late", new ToolboxUpdateDeleteFile(b)).Save(manager));
            Assert.True(Package(1601, "Early", new ToolboxUpdateSetFileReadOnly(a)).Save(manager));
            // A version-named file that is not a package. Initialize must still succeed, log the
            // failure and leave 1701 out of Updates.
            File.WriteAllText(manager.ToolboxUpdateFolder + "1701_Broken.tbox", "no package");

            // The log text is the assertion message, so a failure shows what the manager wrote.
            Assert.True(manager.Initialize(null), File.ReadAllText(manager.LogFilename));
            Assert.True(manager.UpdatesLoaded);
            int[] versions = manager.Updates.Select(f => f.Version).ToArray();
            // Twelve converter packages plus the two saved ones make 14 entries; the broken 1701
            // is absent.
            Assert.Equal(new[] { 1600, 1601, 1602, 1604, 1606, 1608, 1700, 1702, 1800, 1900, 1902, 1904, 2400, 2500 }, versions);
            // Converter packages are written into the update folder, some as .tbox and some as
            // .tbox.gz.
            Assert.True(File.Exists(manager.ToolboxUpdateFolder + "1600_Convert.tbox"));
            Assert.True(File.Exists(manager.ToolboxUpdateFolder + "2400_Convert.tbox.gz"));
            // Only 2 of the 14 count as pending. With NewInstallation set the converters are not
            // counted, and the missing 'Processing 1600_Convert' line below shows they are not
            // processed.
            Assert.Equal(2, manager.UpdateCount);

            Assert.True(manager.ProcessUpdates(null));
            Assert.True((File.GetAttributes(a) & FileAttributes.ReadOnly) != 0);
            Assert.False(File.Exists(b));
            Assert.Equal(0, manager.UpdateCount);
            // The completed state is read back from disk, so processing saved it into the package
            // file.
            Assert.Equal(UpdateState.eCompleted, ToolboxUpdateManager.sLoadUpdateFile(manager.ToolboxUpdateFolder + "2500_Late.tbox.gz").UpdateState);
            string log = File.ReadAllText(manager.LogFilename);
            Assert.Contains("Failed to load update file " + manager.ToolboxUpdateFolder + "1701_Broken.tbox", log);
            // The log order follows versions 1601 then 2500.
            Assert.True(log.IndexOf("Processing 1601_Early.tbox") < log.IndexOf("Processing 2500_Late.tbox.gz"));
            Assert.DoesNotContain("Processing 1600_Convert", log);

            // A second manager over the same folder reloads all 14 packages and finds none
            // pending.
            ToolboxUpdateManager again = _tb.Manager();
            Assert.True(again.Initialize(null));
            Assert.Equal(14, again.Updates.Count);
            Assert.Equal(0, again.UpdateCount);
        }

        /// <summary>
        /// Runs Send at once on the calling thread under a context object of its own, as a WPF
        /// dispatcher does for its own thread; a Send from inside a Send is refused.
        /// </summary>
        sealed class DispatcherLikeContext : SynchronizationContext
        {
            /// <summary>
            /// Set for the length of a Send, so a Send from inside the callback throws.
            /// </summary>
            bool _sending;

            /// <summary>
            /// Installs a new instance as Current during the callback, so Current there is not the
            /// context Send was called on. The finally restores the outer context even when the
            /// callback throws.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state)
            {
                if (_sending)
                    throw new InvalidOperationException("Send re-entered");
                SynchronizationContext outer = Current;
                _sending = true;
                SetSynchronizationContext(new DispatcherLikeContext());
                try { d(state); }
                finally { SetSynchronizationContext(outer); _sending = false; }
            }
        }

        [Fact]
        public void PackageAConverterWritesOnAWorkerJoinsTheListThroughTheWindowsContext()
        {
            string nut = _tb.Part("iso/nuts/hex nut.sldprt", "HNUT_PN");
            // The manager is constructed while the dispatcher-like context is Current. The outer
            // context is restored in finally before the converter runs on a pool thread.
            SynchronizationContext outer = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new DispatcherLikeContext());
            ToolboxUpdateManager manager;
            try { manager = _tb.Manager(); }
            finally { SynchronizationContext.SetSynchronizationContext(outer); }

            // the window's worker thread
            Task.Run(() => StepTests.Run(manager, new ConvertToVer1604())).Wait();
            // Running ConvertToVer1604 must add exactly one package named 1605_Update.tbox.
            ToolboxUpdateFile package = manager.Updates.Single(f => f.Filename == "1605_Update.tbox");
            Assert.Equal(UpdateState.eCompleted, package.UpdateState);
            Assert.True((File.GetAttributes(nut) & FileAttributes.ReadOnly) != 0);
        }

        [Fact]
        public void FailedStepIsRecordedAndStepsDependingOnItDoNotRun()
        {
            string a = _tb.Part("iso/a.sldprt", "A_PN");
            ToolboxUpdateManager manager = _tb.Manager();
            // The source file does not exist, so this step fails.
            ToolboxUpdateCopyFile copy = new ToolboxUpdateCopyFile(_tb.Browser + "iso/none.sldprt", _tb.Browser + "iso/c.sldprt");
            ToolboxUpdateReplaceDataset replace = new ToolboxUpdateReplaceDataset(TestToolbox.Read(a), _tb.Browser + "iso/c.sldprt");
            // Replace depends on copy, so it is marked failed without running. readOnly has no
            // dependency and still completes.
            replace.AddDependency(copy);
            ToolboxUpdateSetFileReadOnly readOnly = new ToolboxUpdateSetFileReadOnly(a);
            ToolboxUpdateFile package = Package(1701, "Update", copy, replace, readOnly);
            manager.AddUpdatesFile(package);

            // ProcessUpdates returns false once any step fails, even though readOnly succeeded.
            Assert.False(manager.ProcessUpdates(null));
            Assert.Equal(UpdateState.eEncounteredError, copy.UpdateState);
            Assert.Equal(UpdateState.eEncounteredError, replace.UpdateState);
            Assert.Equal(UpdateState.eCompleted, readOnly.UpdateState);
            Assert.Equal(UpdateState.eEncounteredError, package.UpdateState);
            // One line per failed step: first the copy's own error, then the dependent step's 'Not
            // processed' naming the step it depended on.
            string[] errors = package.ErrorString.Split('\n');
            Assert.Equal("Error: Could not find file " + _tb.Browser + "iso/none.sldprt", errors[0]);
            Assert.StartsWith("Error: Not processed, ToolboxUpdateCopyFile", errors[1]);
            Assert.Contains("Could not find file", File.ReadAllText(manager.LogFilename));

            // AddUpdatesFile stored the package in the update folder. After reload, failed steps
            // do not count as left to complete.
            ToolboxUpdateFile saved = ToolboxUpdateManager.sLoadUpdateFile(manager.ToolboxUpdateFolder + "1701_Update.tbox");
            Assert.Equal(UpdateState.eEncounteredError, saved.Updates[1].UpdateState);
            Assert.False(saved.HasUpdatesToComplete());
        }
    }
}
