// Stands in for the online content portal that the model upload tool (038) talks to: it serves
// the configurator settings file and answers, as SOAP 1.1 over HTTP on 127.0.0.1, the calls of the
// content, private, supplier and upload services that the tool makes. It keeps the sessions,
// checks the logins and reassembles the uploaded chunks into a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ContentPortalServer
{
    /// <summary>
    /// Answers SOAP calls through a loopback HttpListener on a port found by briefly binding a
    /// TcpListener to port 0, and one background thread serves requests until Dispose closes the
    /// listener. A GET for a path under /configurator/ ending in .xml returns an element naming
    /// BaseUrl, and any other GET gets 404. For a POST, the local name of the first SOAP Body child
    /// picks the operation, and Dispatch runs under the m_users lock that AddUser also takes; any
    /// exception becomes a status 500 fault. Uploaded chunks are kept by number until NumChunks
    /// have arrived, then written in order 1 to NumChunks into one file in storageFolder.
    /// </summary>
    public class ContentPortalServer : IDisposable
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        class User { public string Password, Email, SupplierName; public int SupplierId; }
        class Session { public string UserName; }
        class Upload { public Guid SessionId; public string FileName; public int NumChunks; public Dictionary<int, byte[]> Chunks = new Dictionary<int, byte[]>(); }

        readonly string m_serviceUser, m_servicePassword, m_storageFolder;
        readonly Dictionary<string, User> m_users = new Dictionary<string, User>();
        readonly Dictionary<Guid, Session> m_sessions = new Dictionary<Guid, Session>();
        readonly Dictionary<Guid, Upload> m_uploads = new Dictionary<Guid, Upload>();
        readonly HttpListener m_listener = new HttpListener();

        /// <summary>Files put together from completed uploads, in the order they completed.</summary>
        public readonly List<string> ReceivedFiles = new List<string>();
        /// <summary>Uploads that the client cancelled.</summary>
        public readonly List<Guid> CancelledUploads = new List<Guid>();
        public string BaseUrl { get; private set; }

        /// <summary>Starts listening on a free loopback port. The service account opens sessions on
        /// behalf of any user; completed uploads are written to storageFolder.</summary>
        public ContentPortalServer(string serviceUser, string servicePassword, string storageFolder)
        {
            m_serviceUser = serviceUser;
            m_servicePassword = servicePassword;
            m_storageFolder = storageFolder;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port;
            m_listener.Prefixes.Add(BaseUrl + "/");
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void AddUser(string name, string password, string email, int supplierId, string supplierName)
        {
            lock (m_users)
                m_users[name] = new User { Password = password, Email = email, SupplierId = supplierId, SupplierName = supplierName };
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
                try { Handle(context); }
                catch (Exception e) { Reply(context, 500, SoapFault(e.Message)); }
            }
        }

        void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            if (context.Request.HttpMethod == "GET")
            {
                // The configurator file of any version names this server as the service root.
                if (path.StartsWith("/configurator/") && path.EndsWith(".xml"))
                    Reply(context, 200, new XElement("configurator", new XElement("serviceurl", BaseUrl)).ToString());
                else
                    Reply(context, 404, "");
                return;
            }
            XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
            XNamespace ns = call.Name.Namespace;
            XElement result;
            lock (m_users)
                result = Dispatch(call.Name.LocalName, call, ns);
            Reply(context, 200, new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XElement(Soap + "Body", result)).ToString(SaveOptions.DisableFormatting));
        }

        XElement Dispatch(string operation, XElement call, XNamespace ns)
        {
            XElement response = new XElement(ns + (operation + "Response"));
            switch (operation)
            {
                case "ServiceLogin":
                    response.Add(new XElement(ns + "ServiceLoginResult",
                        ServiceLogin(Arg(call, "catalog"), Arg(call, "serviceuser"), Arg(call, "password"), Arg(call, "enduser"))));
                    break;
                case "UserLogin":
                    User user = FindUser(Arg(call, "username"), Arg(call, "password"));
                    if (user != null)
                        response.Add(new XElement(ns + "UserLoginResult",
                            new XAttribute(XNamespace.Xmlns + "t", ns), new XAttribute(Xsi + "type", "t:UserLoginValues"),
                            new XElement(ns + "EmailAddress", user.Email)));
                    break;
                case "GetSuppliersForUser":
                    User member = SessionUser(Arg(call, "sessionId"));
                    if (member == null || !m_users.ContainsKey(Arg(call, "userName")))
                        throw new InvalidOperationException("Invalid session");
                    User listed = m_users[Arg(call, "userName")];
                    response.Add(new XElement(ns + "supplierNames", new XElement(ns + "string", listed.SupplierName)),
                        new XElement(ns + "supplierDisplayNames", new XElement(ns + "string", listed.SupplierName)),
                        new XElement(ns + "supplierIds", new XElement(ns + "int", listed.SupplierId)));
                    break;
                case "SendSupplierModelHeader":
                    StartUpload(call.Elements().First());
                    break;
                case "SendDataChunk":
                    AddChunk(call.Elements().First());
                    break;
                case "CancelUpload":
                    Guid uploadId = new Guid(Arg(call, "uploadId"));
                    m_uploads.Remove(uploadId);
                    CancelledUploads.Add(uploadId);
                    break;
                default:
                    throw new NotSupportedException("Operation not supported: " + operation);
            }
            return response;
        }

        string ServiceLogin(string catalog, string serviceUser, string password, string endUser)
        {
            // The service account may open a session for any user; a user logs in to a catalogue
            // only with his own password and only to the supplier he belongs to.
            bool isService = serviceUser == m_serviceUser && password == m_servicePassword;
            User user = FindUser(serviceUser, password);
            if (!isService && (user == null || user.SupplierName != catalog))
                throw new UnauthorizedAccessException("Login failed");
            Guid session = Guid.NewGuid();
            m_sessions[session] = new Session { UserName = endUser };
            return session.ToString();
        }

        void StartUpload(XElement header)
        {
            Guid sessionId = new Guid(Arg(header, "SessionId"));
            User user = SessionUser(sessionId.ToString());
            if (user == null || user.SupplierId != int.Parse(Arg(header, "SupplierId")))
                throw new UnauthorizedAccessException("Not allowed to upload for this supplier");
            m_uploads[new Guid(Arg(header, "UploadId"))] = new Upload
            {
                SessionId = sessionId,
                FileName = Path.GetFileName(Arg(header, "FileName").Replace('\\', '/')),
                NumChunks = int.Parse(Arg(header, "NumChunks")),
            };
        }

        void AddChunk(XElement chunk)
        {
            Guid uploadId = new Guid(Arg(chunk, "UploadId"));
            Upload upload;
            if (!m_uploads.TryGetValue(uploadId, out upload))
                throw new InvalidOperationException("Unknown upload");
            upload.Chunks[int.Parse(Arg(chunk, "Chunk"))] = Convert.FromBase64String(Arg(chunk, "Data") ?? "");
            if (upload.Chunks.Count < upload.NumChunks)
                return;
            string file = Path.Combine(m_storageFolder, upload.FileName);
            using (FileStream fs = File.Create(file))
                for (int i = 1; i <= upload.NumChunks; i++)
                    fs.Write(upload.Chunks[i], 0, upload.Chunks[i].Length);
            m_uploads.Remove(uploadId);
            ReceivedFiles.Add(file);
        }

        User FindUser(string name, string password)
        {
            User user;
            return name != null && m_users.TryGetValue(name, out user) && user.Password == password ? user : null;
        }

        User SessionUser(string sessionId)
        {
            Guid id;
            Session session;
            User user;
            if (Guid.TryParse(sessionId, out id) && m_sessions.TryGetValue(id, out session) && m_users.TryGetValue(session.UserName, out user))
                return user;
            return null;
        }

        static string Arg(XElement call, string name)
        {
            XElement arg = call.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            return arg == null ? null : arg.Value;
        }

        static string SoapFault(string message)
        {
            return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XElement(Soap + "Body", new XElement(Soap + "Fault",
                    new XElement("faultcode", "s:Client"), new XElement("faultstring", message)))).ToString(SaveOptions.DisableFormatting);
        }

        static void Reply(HttpListenerContext context, int status, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
