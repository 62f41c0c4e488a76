namespace mibeDex.Builder.License.UI.ActivatorService {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The licence activation web service (ASMX proxy); its address is the LicenseManagerWebService setting.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LicenseManagerWebServiceSoap", Namespace="http://www.mibedex.com/v3/activator_service/")]
    public partial class LicenseManagerWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private LicenseServiceHeader licenseServiceHeaderValueField;
        
        /// <summary>
        /// Reads the service address from the settings.
        /// </summary>
        public LicenseManagerWebService() {
            this.Url = global::mibeDex.Builder.License.UI.Properties.Settings.Default.LicenseManagerWebService;
        }
        
        /// <summary>
        /// The SOAP header sent with each call.
        /// </summary>
        public LicenseServiceHeader LicenseServiceHeaderValue {
            get {
                return this.licenseServiceHeaderValueField;
            }
            set {
                this.licenseServiceHeaderValueField = value;
            }
        }
        
        /// <summary>
        /// Activates a licence number for this machine's signature.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("LicenseServiceHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.mibedex.com/v3/activator_service/ActivateProfile1", RequestNamespace="http://www.mibedex.com/v3/activator_service/", ResponseNamespace="http://www.mibedex.com/v3/activator_service/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Profile1LicenseActivationResult ActivateProfile1(string newLicense, string previousLicense, string signature, int profileId, string coreVersion, string uiVersion, string validationSchema, string name, string email) {
            object[] results = this.Invoke("ActivateProfile1", new object[] {
                        newLicense,
                        previousLicense,
                        signature,
                        profileId,
                        coreVersion,
                        uiVersion,
                        validationSchema,
                        name,
                        email});
            return ((Profile1LicenseActivationResult)(results[0]));
        }
    }
    
    /// <summary>
    /// The credentials the service expects in the SOAP header.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mibedex.com/v3/activator_service/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", IsNullable=false)]
    public partial class LicenseServiceHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string userIdField;
        
        private string passwordField;
        
        /// <summary>
        /// The service user.
        /// </summary>
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        /// <summary>
        /// The service user's password.
        /// </summary>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
    
    /// <summary>
    /// The answer to an activation: the thumbprint on success, else an error code and message.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mibedex.com/v3/activator_service/")]
    public partial class Profile1LicenseActivationResult {
        
        private byte[] thumbprintField;
        
        private int errorCodeField;
        
        private string errorMessageField;
        
        /// <summary>
        /// The vendor's signature of the licence for this machine.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Thumbprint {
            get {
                return this.thumbprintField;
            }
            set {
                this.thumbprintField = value;
            }
        }
        
        /// <summary>
        /// 0 on success.
        /// </summary>
        public int ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        /// <summary>
        /// The service's own text for the error, or empty.
        /// </summary>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
}
