// Stands in for the feedback server that the feedback sender (051) posts to: it takes the zip
// uploaded to /SWFeedbackService/Upload.aspx on 127.0.0.1 and stores it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace FeedbackServer
{
    public class FeedbackServer : IDisposable
    {
        public class Upload
        {
            public string ProductName, Guid, File;
        }

        readonly string m_storageFolder;
        readonly HttpListener m_listener = new HttpListener();

        /// <summary>Uploads stored so far, in the order they came.</summary>
        public readonly List<Upload> Received = new List<Upload>();
        /// <summary>The host and port to hand to the sender as its server.</summary>
        public string Server { get; private set; }

        public FeedbackServer(string storageFolder)
        {
            m_storageFolder = storageFolder;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Server = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_listener.Prefixes.Add("http://" + Server + "/SWFeedbackService/");
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); }
                catch (Exception) { return; }
                HttpListenerRequest request = context.Request;
                bool stored = request.HttpMethod == "POST" && request.Url.AbsolutePath == "/SWFeedbackService/Upload.aspx"
                    && Store(request);
                context.Response.StatusCode = stored ? 200 : 400;
                context.Response.Close();
            }
        }

        /// <summary>Takes the file part out of the multipart/form-data body and writes it under a
        /// name of its own.</summary>
        bool Store(HttpListenerRequest request)
        {
            Match boundary = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)");
            if (!boundary.Success)
                return false;
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            byte[] bytes = body.ToArray();
            Encoding latin = Encoding.GetEncoding("ISO-8859-1");
            string text = latin.GetString(bytes);
            Match part = Regex.Match(text, "filename=\"([^\"]*)\"[^\\r]*\\r\\n(?:[^\\r]+\\r\\n)*\\r\\n");
            if (!part.Success)
                return false;
            int start = part.Index + part.Length;
            int end = text.IndexOf("\r\n--" + boundary.Groups[1].Value, start, StringComparison.Ordinal);
            if (end < 0)
                return false;
            string file = Path.Combine(m_storageFolder, System.Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(part.Groups[1].Value.Replace('\\', '/')));
            using (FileStream fs = File.Create(file))
                fs.Write(bytes, start, end - start);
            lock (Received)
                Received.Add(new Upload { ProductName = request.QueryString["ProductName"], Guid = request.QueryString["GUID"], File = file });
            return true;
        }
    }
}
