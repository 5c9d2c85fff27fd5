/*
 * Tests the mesh and sweep service calls on a temporary empty file, the reuse of released names by
 * the service pool, and a job queue that runs mesh jobs on pooled services. xUnit builds a new
 * instance for each test, so each test gets its own temporary file from the field initializer, and
 * Dispose deletes that file afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BelnezoJobs;
using BelnezoService;
using Xunit;

public class ServiceTests : IDisposable
{
    readonly string m_part = Path.GetTempFileName();

    public void Dispose()
    {
        File.Delete(m_part);
    }

    [Fact]
    public void MeshReturnsTheKernelsDisplayMeshOfEachBody()
    {
        // An empty part gives an empty mesh with a zero view point, yet the call still reports
        // success.
        SimpleMeshResponse response = new SimpleService().Mesh(m_part);

        Assert.True(response.Success, response.ExceptionString);
        Assert.Empty(response.Points);
        Assert.Empty(response.Indices);
        Assert.Equal(new Point(0, 0, 0), response.ViewPoint);
        Assert.EndsWith(Path.GetFileName(m_part), response.Name);
    }

    [Fact]
    public void MeshOfAMissingDocumentReportsTheFailure()
    {
        // The failure comes back inside the response instead of as an exception: Success is false
        // and the exception text is carried in ExceptionString.
        SimpleMeshResponse response = new SimpleService().Mesh(m_part + ".missing");

        Assert.False(response.Success);
        Assert.Contains("FileNotFoundException", response.ExceptionString);
    }

    [Fact]
    public void SweepReturnsTheKernelsBodyAndError()
    {
        SimpleSweepResponse response = new SimpleService().CreateSweep(m_part, "<profile/>", "<guide/>", true, 0.002);

        Assert.True(response.Success, response.ExceptionString);
        Assert.Null(response.SweepPacket);
        // For this part the call succeeds with no sweep packet and an ErrorID of 1.
        Assert.Equal(1, response.ErrorID);
    }

    [Fact]
    public void PoolHandsOutAReleasedServiceAgain()
    {
        string first = ServicePool.AllocateService();
        string second = ServicePool.AllocateService();
        Assert.NotEqual(first, second);

        ServicePool.ReleaseService(first);
        // Allocating again right after a release returns the released name. Both names are
        // released at the end so other tests can allocate them.
        Assert.Equal(first, ServicePool.AllocateService());
        ServicePool.ReleaseService(first);
        ServicePool.ReleaseService(second);
    }

    /// <summary>Runs where WCF gives the client's operations their serializer behaviour (not Mono's WCF).</summary>
    public sealed class NamedPipesFactAttribute : FactAttribute
    {
        public NamedPipesFactAttribute()
        {
            if (Type.GetType("Mono.Runtime") != null)
                Skip = "Mono's WCF adds no DataContractSerializerOperationBehavior to the client's operations: JobQueue.cs:184-185 stops with a NullReferenceException.";
        }
    }

    class MeshJob : IJob<ISimpleMeshBody>
    {
        readonly string m_part;
        bool m_asked;
        public SimpleMeshResponse Response;

        public MeshJob(string part) { m_part = part; }

        /// <summary>Not ready the first time it is asked, so it goes back to the end of the queue once.</summary>
        public bool CanRun
        {
            get
            {
                // m_asked is set on the first read, so only the first call returns false.
                bool ready = m_asked;
                m_asked = true;
                return ready;
            }
        }

        public void Run(ISimpleMeshBody client) { Response = client.Mesh(m_part); }
    }

    [NamedPipesFact]
    public void QueueRunsEveryJobOnPooledServices()
    {
        // Three jobs run against the 2 passed to the queue, each deferred once by CanRun; the test
        // checks only that every job ends with a successful response.
        JobQueue<ISimpleMeshBody> queue = new JobQueue<ISimpleMeshBody>(2);
        List<MeshJob> jobs = new List<MeshJob>();
        for (int i = 0; i < 3; i++)
        {
            jobs.Add(new MeshJob(m_part));
            queue.AddJob(jobs[i]);
        }

        queue.RunAndWait();

        Assert.All(jobs, job => Assert.True(job.Response.Success, job.Response.ExceptionString));
    }
}
