using System.Xml;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// The e-mail the package sends when its run ends: the result, with the logs attached.
    /// </summary>
    public class EmailSettings
    {
        #region Fields

        private bool sendEmail;
        private string smtpServer;
        private int port;
        private bool enableSsl;
        private string username;
        private string password;
        private string from;
        private string to;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// No e-mail; port 25.
        /// </summary>
        public EmailSettings()
        {
            this.sendEmail = false;
            this.smtpServer = string.Empty;
            this.port = 25;
            this.username = string.Empty;
            this.password = string.Empty;
            this.from = string.Empty;
            this.to = string.Empty;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Whether the e-mail is sent.
        /// </summary>
        public bool SendEmail
        {
            get { return this.sendEmail; }
            set { this.sendEmail = value; }
        }

        /// <summary>
        /// The SMTP server.
        /// </summary>
        public string SmtpServer
        {
            get { return this.smtpServer; }
            set { this.smtpServer = value; }
        }

        /// <summary>
        /// The SMTP port.
        /// </summary>
        public int Port
        {
            get { return this.port; }
            set { this.port = value; }
        }

        /// <summary>
        /// Whether the SMTP connection uses SSL.
        /// </summary>
        public bool EnableSsl
        {
            get { return this.enableSsl; }
            set { this.enableSsl = value; }
        }

        /// <summary>
        /// The SMTP login; empty to send without one.
        /// </summary>
        public string Username
        {
            get { return this.username; }
            set { this.username = value; }
        }

        /// <summary>
        /// The SMTP login's password.
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        /// <summary>
        /// The sender's address.
        /// </summary>
        public string From
        {
            get { return this.from; }
            set { this.from = value; }
        }

        /// <summary>
        /// The recipients' addresses, comma separated.
        /// </summary>
        public string To
        {
            get { return this.to; }
            set { this.to = value; }
        }

        #endregion Properties

        #region Methods

        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Email");
            XmlSettings.WriteBool(writer, "send", this.sendEmail);
            writer.WriteAttributeString("smtpServer", this.smtpServer);
            XmlSettings.WriteInt(writer, "port", this.port);
            XmlSettings.WriteBool(writer, "enableSsl", this.enableSsl);
            writer.WriteAttributeString("username", this.username);
            writer.WriteAttributeString("password", this.password);
            writer.WriteAttributeString("from", this.from);
            writer.WriteAttributeString("to", this.to);
            writer.WriteEndElement();
        }

        internal static EmailSettings ReadXml(XmlElement element)
        {
            EmailSettings settings = new EmailSettings();
            settings.sendEmail = XmlSettings.GetBool(element, "send", false);
            settings.smtpServer = XmlSettings.GetString(element, "smtpServer", string.Empty);
            settings.port = XmlSettings.GetInt(element, "port", 25);
            settings.enableSsl = XmlSettings.GetBool(element, "enableSsl", false);
            settings.username = XmlSettings.GetString(element, "username", string.Empty);
            settings.password = XmlSettings.GetString(element, "password", string.Empty);
            settings.from = XmlSettings.GetString(element, "from", string.Empty);
            settings.to = XmlSettings.GetString(element, "to", string.Empty);
            return settings;
        }

        #endregion Methods
    }
}
