// Stand-in for the vendor's web services, which cannot be reached here: one small SOAP server on
// 127.0.0.1 for the licence activation service (ActivateProfile1/2: it knows no licence, so every
// activation is refused with "license not found", code 101, and no thumbprint), the update
// service (Register, RegisterWithOverride) and the profiler's tracker (Register). Registrations
// and activation requests are appended to files in its data folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace VendorServices
{
    public class VendorServiceStandIn : IDisposable
    {
        private const string SOAP11 = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SOAP12 = "http://www.w3.org/2003/05/soap-envelope";

        /// <summary>
        /// The code the activation clients read as "license not found".
        /// </summary>
        private const int ERROR_MISSING_LICENSE = 101;

        private int port;
        private string dataFolder;
        private HttpListener listener;
        private Thread thread;

        /// <summary>
        /// Port 0 picks a free port.
        /// </summary>
        public VendorServiceStandIn(int port, string dataFolder)
        {
            this.port = port;
            this.dataFolder = dataFolder;
        }

        public int Port
        {
            get { return this.port; }
        }

        public void Start()
        {
            if (this.port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                this.port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Directory.CreateDirectory(this.dataFolder);
            this.listener = new HttpListener();
            this.listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", this.port));
            this.listener.Start();
            this.thread = new Thread(Serve);
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        public void Dispose()
        {
            if (this.listener != null)
            {
                this.listener.Close();
                this.listener = null;
            }
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return; // closed
                }
                try
                {
                    Answer(context);
                }
                catch (Exception)
                {
                    // A broken request or a client gone away ends that exchange only.
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            XmlDocument request = new XmlDocument();
            string envelopeNs = SOAP11;
            string reply;
            int status = 200;
            try
            {
                request.Load(context.Request.InputStream);
                envelopeNs = request.DocumentElement.NamespaceURI;
                XmlElement body = FirstChild(request.DocumentElement, "Body");
                XmlElement operation = body == null ? null : FirstChild(body, null);
                if (operation == null) throw new InvalidOperationException("The request has no SOAP body.");
                reply = Dispatch(GetAction(context.Request, operation), operation);
            }
            catch (Exception ex)
            {
                status = 500;
                reply = Fault(envelopeNs, ex.Message);
            }

            string soap = string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"{0}\"><soap:Body>{1}</soap:Body></soap:Envelope>",
                envelopeNs == SOAP12 ? SOAP12 : SOAP11, reply);
            byte[] bytes = Encoding.UTF8.GetBytes(soap);
            context.Response.StatusCode = status;
            context.Response.ContentType = (envelopeNs == SOAP12 ? "application/soap+xml" : "text/xml") + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }

        /// <summary>
        /// The operation is the last part of the SOAP action (header in SOAP 1.1, content type in
        /// SOAP 1.2), else the body element's name.
        /// </summary>
        private static string GetAction(HttpListenerRequest request, XmlElement operation)
        {
            string action = request.Headers["SOAPAction"];
            if (string.IsNullOrEmpty(action) && request.ContentType != null)
            {
                int i = request.ContentType.IndexOf("action=", StringComparison.OrdinalIgnoreCase);
                if (i >= 0) action = request.ContentType.Substring(i + 7).Split(';')[0];
            }
            if (!string.IsNullOrEmpty(action))
            {
                action = action.Trim().Trim('"').TrimEnd('/');
                if (action.Length > 0) return action.Substring(action.LastIndexOf('/') + 1);
            }
            return operation.LocalName;
        }

        private string Dispatch(string action, XmlElement operation)
        {
            string ns = operation.NamespaceURI;
            switch (action)
            {
                case "ActivateProfile1":
                case "ActivateProfile2":
                    Record("activations.log", string.Format("{0}\t{1}\t{2}", action, Text(operation, "newLicense"), Text(operation, "signature")));
                    return string.Format("<{0}Response xmlns=\"{1}\"><{0}Result><ErrorCode>{2}</ErrorCode><ErrorMessage /></{0}Result></{0}Response>",
                        action, ns, ERROR_MISSING_LICENSE);

                case "Register":
                case "RegisterWithOverride":
                    Record("registrations.log", string.Format("{0}\t{1}\t{2}", action, Text(operation, "hash"), Text(operation, "ip")));
                    return string.Format("<{0}Response xmlns=\"{1}\" />", action, ns);

                default:
                    throw new InvalidOperationException("The operation " + action + " is not served here.");
            }
        }

        private void Record(string file, string line)
        {
            lock (this)
            {
                File.AppendAllText(Path.Combine(this.dataFolder, file),
                    DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") + "\t" + line + Environment.NewLine);
            }
        }

        private static string Fault(string envelopeNs, string message)
        {
            string text = SecurityElementEscape(message);
            if (envelopeNs == SOAP12)
            {
                return "<soap:Fault><soap:Code><soap:Value>soap:Receiver</soap:Value></soap:Code><soap:Reason><soap:Text xml:lang=\"en\">"
                    + text + "</soap:Text></soap:Reason></soap:Fault>";
            }
            return "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + text + "</faultstring></soap:Fault>";
        }

        private static string SecurityElementEscape(string s)
        {
            return System.Security.SecurityElement.Escape(s ?? string.Empty);
        }

        private static XmlElement FirstChild(XmlElement parent, string localName)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e != null && (localName == null || e.LocalName == localName)) return e;
            }
            return null;
        }

        /// <summary>
        /// The text of the first element of that name anywhere under the operation.
        /// </summary>
        private static string Text(XmlElement operation, string localName)
        {
            foreach (XmlNode node in operation.GetElementsByTagName("*"))
            {
                if (node.LocalName == localName) return node.InnerText;
            }
            return string.Empty;
        }
    }
}
