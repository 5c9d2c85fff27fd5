/*
 * Opens one service host with two endpoints on the same named-pipe binding and then only waits, so
 * the service answers calls for as long as Main stays in its loop; leaving the loop disposes the
 * host and so closes it.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.ServiceModel;

namespace BelnezoService
{
    /// <summary>
    /// Hosts SimpleService at net.pipe://localhost/BelnezoService/{id} (id: the first argument)
    /// until the process whose id is the second argument ends, or else until its standard input
    /// closes.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            string id = args.Length > 0 ? args[0] : "0";
            NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
            // Every timeout is ten minutes, and the size limits below let large messages and
            // arrays through.
            binding.OpenTimeout = binding.CloseTimeout = binding.SendTimeout = binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
            binding.MaxBufferSize = 2147483646;
            binding.MaxReceivedMessageSize = 2147483646;
            binding.ReaderQuotas.MaxStringContentLength = 2147483646;
            binding.ReaderQuotas.MaxArrayLength = 16384 * 640;

            using (ServiceHost host = new ServiceHost(typeof(SimpleService), new Uri("net.pipe://localhost/BelnezoService/" + id)))
            {
                host.Description.Behaviors.Find<ServiceBehaviorAttribute>().MaxItemsInObjectGraph = 2147483646;
                host.AddServiceEndpoint(typeof(ISimpleMeshBody), binding, "");
                host.AddServiceEndpoint(typeof(ISimpleSweep), binding, "");
                host.Open();
                // The second argument must parse as an int; the owning process is checked once a
                // second.
                if (args.Length > 1)
                    while (Running(int.Parse(args[1])))
                        Thread.Sleep(1000);
                else
                    while (Console.In.ReadLine() != null)
                    {
                    }
            }
        }

        static bool Running(int processId)
        {
            try
            {
                return !Process.GetProcessById(processId).HasExited;
            }
            catch (ArgumentException)
            {
                // GetProcessById throws ArgumentException when no process has that id, and that
                // case counts as ended.
                return false;
            }
        }
    }
}
