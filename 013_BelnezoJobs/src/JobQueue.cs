/*
 * Runs queued jobs on a fixed number of background threads, each of which holds its own named-pipe
 * WCF client to a service whose id it takes from ServicePool. AddJob appends to a shared linked
 * list under a lock. Run starts the threads, each with its own ManualResetEvent, and RunAndWait
 * then blocks on every event. A thread takes jobs from the front of the list and puts back at the
 * end any job whose CanRun is false. It exits once it finds the list empty, so jobs should be
 * queued before Run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace BelnezoJobs
{
    public interface IJob<CONTRACT>
    {
        void Run(CONTRACT client);
        /// <summary>
        /// Worker threads read this under the queue lock, and false sends the job to the back of
        /// the list to be tried again later.
        /// </summary>
        bool CanRun { get; }
    }

    public class JobQueue<CONTRACT> where CONTRACT : class
    {
        /// <summary>
        /// Sets how many threads Run starts; it is Environment.ProcessorCount, or the positive
        /// count passed to the other constructor.
        /// </summary>
        int m_nProcessors;
        LinkedList<IJob<CONTRACT>> m_jobs = new LinkedList<IJob<CONTRACT>>();
        /// <summary>
        /// Holds one event per started thread; a thread sets its event once its loop has ended and
        /// its client has been disposed.
        /// </summary>
        LinkedList<ManualResetEvent> m_events = new LinkedList<ManualResetEvent>();

        #region Constructor
        /// <summary>
        /// Job queue constructor (uses Environment.ProcessorCount for processor count)
        /// </summary>
        public JobQueue()
        {
            m_nProcessors = Environment.ProcessorCount;
        }

        /// <summary>
        /// Job queue constructor
        /// </summary>
        /// <param name="nProcessors"></param>
        public JobQueue(int nProcessors)
        {
            // Zero or a negative count throws, so m_nProcessors is at least 1 whenever this
            // constructor is used.
            if (nProcessors > 0)
                m_nProcessors = nProcessors;
            else
                throw new ApplicationException(string.Format("Invalid processor count {0}", nProcessors.ToString()));
        }
        #endregion

        /// <summary>
        /// Start processing (async)
        /// </summary>
        public void Run()
        {
            for( int i=0; i<m_nProcessors; ++i )
            {
                Thread tsk = new Thread(ThreadTask);
                tsk.IsBackground = true;
                // AddFirst puts the new event at the head, so First.Value is the event handed to
                // the thread about to start.
                m_events.AddFirst(new ManualResetEvent(false));
                tsk.Start(m_events.First.Value);
            }
        }

        /// <summary>
        /// Procesess jobs and blocks the calling thread untill done.
        /// </summary>
        public void RunAndWait()
        {
            Run();

            // Waits on each event in turn and removes it, so with 4 threads this returns after all
            // 4 threads have finished.
            while( m_events.Count > 0 )
            {
                m_events.First.Value.WaitOne();
                m_events.RemoveFirst();
            }
        }
        
        /// <summary>
        /// Add a job to the queue
        /// </summary>
        /// <param name="j"></param>
        public void AddJob(IJob<CONTRACT> j)
        {
            // Locks the same list the worker threads lock, so an add never overlaps a take or
            // requeue.
            lock (m_jobs)
            {
                m_jobs.AddLast(j);
            }
        }

        /// <summary>
        /// Thread task function
        /// </summary>
        /// <param name="o"></param>
        void ThreadTask(object o)
        {
            ManualResetEvent evt = o as ManualResetEvent;
            // A ClientFactory is created per thread and opens its channel before the first job is
            // taken; disposing it releases the thread's service id.
            using (ClientFactory factory = new ClientFactory())
            {
                while (true)
                {
                    IJob<CONTRACT> j = null;
                    lock (m_jobs)
                    {
                        // Break leaves the lock and the loop, so a thread ends as soon as the list
                        // is empty, even while other threads are still running jobs.
                        if (m_jobs.Count == 0)
                            break;
                        else
                        {
                            j = m_jobs.First.Value;
                            m_jobs.Remove(j);
                            // The job has already been removed; a job that cannot run goes to the
                            // back and j is cleared, so this pass runs nothing.
                            if (!j.CanRun)
                            {
                                m_jobs.AddLast(j);
                                j = null;
                            }
                        }
                    }
                    // The job runs outside the lock, so other threads can take jobs meanwhile.
                    if (j != null)
                        j.Run(factory.Client);
                }
            }

            // Set comes after the using block, so a waiter resumes only after this thread's
            // channel is closed and its service released.
            evt.Set();
        }

        public class ClientFactory : IDisposable
        {
            CONTRACT m_client = default(CONTRACT);
            ChannelFactory<CONTRACT> m_channelFactory = null;

            bool m_disposed = false;

            string m_id;
            
            public ClientFactory()
            {
                // The allocated id becomes the last part of the pipe address below.
                m_id = ServicePool.AllocateService();

                EndpointAddress address = new EndpointAddress(string.Format("net.pipe://localhost/BelnezoService/{0}", m_id));
                NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);

                binding.CloseTimeout = new TimeSpan(0, 10, 0);
                binding.OpenTimeout = new TimeSpan(0, 10, 0);
                binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
                binding.SendTimeout = new TimeSpan(0, 10, 0);
                binding.TransactionFlow = false;
                binding.TransferMode = TransferMode.Buffered;
                binding.TransactionProtocol = TransactionProtocol.OleTransactions;
                binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
                binding.MaxBufferSize = 2147483646;
                binding.MaxBufferPoolSize = 524288;
                binding.MaxConnections = 10;
                binding.MaxReceivedMessageSize = 2147483646;

                binding.ReaderQuotas.MaxDepth = 32;
                binding.ReaderQuotas.MaxStringContentLength = 2147483646;
                binding.ReaderQuotas.MaxArrayLength = 16384 * 640;
                binding.ReaderQuotas.MaxBytesPerRead = 4096;
                binding.ReaderQuotas.MaxNameTableCharCount = 16384;
                
                binding.Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign;
                
                // Retries until a channel opens. A CommunicationException resets the state and
                // sleeps 100 ms before the next try. Any other exception leaves the constructor.
                while (m_client == default(CONTRACT))
                {
                    try
                    {
                        m_channelFactory = new ChannelFactory<CONTRACT>(binding, address);

                        // Raises the serializer's object-graph limit on every operation of the
                        // contract before the factory opens.
                        foreach (OperationDescription op in m_channelFactory.Endpoint.Contract.Operations)
                            op.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>()
                                .MaxItemsInObjectGraph = 2147483646;

                        m_channelFactory.Open();

                        m_client = m_channelFactory.CreateChannel();
                        (m_client as IClientChannel).Open();
                    }
                    catch (CommunicationException)
                    {
                        // Service likely remotely closed the channel, attempt to reopen until the service is available again
                        m_channelFactory = null;
                        m_client = default(CONTRACT);
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }

            /// <summary>
            /// Clearing m_id after the release makes a second call do nothing.
            /// </summary>
            void ReleaseService()
            {
                if (m_id != "")
                {
                    ServicePool.ReleaseService(m_id);
                    m_id = "";
                }
            }
            
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            ~ClientFactory()
            {
                Dispose(false);
            }

            /// <summary>
            /// Channel objects are closed only when disposing is true. The service id is released
            /// on both the Dispose and the finalizer paths, and m_disposed stops a repeat.
            /// </summary>
            void Dispose(bool disposing)
            {
                if( !m_disposed )
                {
                    if( disposing )
                    {
                        if( m_channelFactory != null )
                        {
                            m_channelFactory.Close();
                            m_channelFactory = null;
                        }

                        if( m_client != default(CONTRACT) )
                        {
                            (m_client as IClientChannel).Close();
                            m_client = default(CONTRACT);
                        }
                    }

                    ServicePool.ReleaseService(m_id);

                    m_disposed = true;
                }
            }

            /// <summary>
            /// Non-null once the constructor returns, because the constructor loops until a channel
            /// is open.
            /// </summary>
            public CONTRACT Client
            {
                get
                {
                    return m_client;
                }
            }
        }
    }
}
