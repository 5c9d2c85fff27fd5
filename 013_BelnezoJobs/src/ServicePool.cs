using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace BelnezoJobs
{
    /// <summary>
    /// The service hosts the job queue's clients connect to. Each id names a host program that
    /// listens at net.pipe://localhost/BelnezoService/{id}. A released host is handed out again;
    /// when none is free a new one is started. A host ends when this process ends.
    /// </summary>
    public static class ServicePool
    {
        static readonly Dictionary<string, Process> s_hosts = new Dictionary<string, Process>();
        static readonly Stack<string> s_free = new Stack<string>();
        static int s_started;

        /// <summary>
        /// The host program: the "BelnezoServiceHost" application setting, else
        /// BelnezoService.exe beside this assembly.
        /// </summary>
        public static string HostProgram = ConfigurationManager.AppSettings["BelnezoServiceHost"]
            ?? Path.Combine(Path.GetDirectoryName(new Uri(typeof(ServicePool).Assembly.CodeBase).LocalPath), "BelnezoService.exe");

        public static string AllocateService()
        {
            lock (s_hosts)
            {
                while (s_free.Count > 0)
                {
                    string id = s_free.Pop();
                    if (!s_hosts[id].HasExited)
                        return id;
                    s_hosts.Remove(id);
                }
                int self = Process.GetCurrentProcess().Id;
                string newId = string.Format("{0}-{1}", self, ++s_started);
                ProcessStartInfo start = new ProcessStartInfo(HostProgram, newId + " " + self);
                start.UseShellExecute = false;
                start.CreateNoWindow = true;
                s_hosts[newId] = Process.Start(start);
                return newId;
            }
        }

        public static void ReleaseService(string id)
        {
            lock (s_hosts)
            {
                if (id != null && s_hosts.ContainsKey(id) && !s_free.Contains(id))
                    s_free.Push(id);
            }
        }
    }
}
