namespace mibeDex.LicenseActivator.ActivatorService {
    
    
    /// <summary>
    /// The credentials the service expects in the SOAP header.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mibedex.com/v3/activator_service/")]
    public partial class LicenseServiceHeader {
        
        private string userIdField;
        
        private string passwordField;
        
        /// <summary>
        /// The service user.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mibedex.com/v3/activator_service/")]
    public partial class Profile1LicenseActivationResult {
        
        private byte[] thumbprintField;
        
        private int errorCodeField;
        
        private string errorMessageField;
        
        /// <summary>
        /// The vendor's signature of the licence for this machine.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    /// <summary>
    /// The answer of the second activation profile, which nothing here calls.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.mibedex.com/v3/activator_service/")]
    public partial class Profile2LicenseActivationResult {
    }
    
    /// <summary>
    /// ActivateProfile1's request: the header and the activation's values.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivateProfile1", WrapperNamespace="http://www.mibedex.com/v3/activator_service/", IsWrapped=true)]
    public partial class ActivateProfile1Request {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.mibedex.com/v3/activator_service/")]
        public LicenseServiceHeader LicenseServiceHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", Order=0)]
        public string newLicense;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", Order=1)]
        public string previousLicense;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", Order=2)]
        public string signature;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", Order=3)]
        public int profileId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", Order=4)]
        public string coreVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", Order=5)]
        public string uiVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", Order=6)]
        public string validationSchema;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", Order=7)]
        public string name;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", Order=8)]
        public string email;
    }
    
    /// <summary>
    /// ActivateProfile1's answer.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivateProfile1Response", WrapperNamespace="http://www.mibedex.com/v3/activator_service/", IsWrapped=true)]
    public partial class ActivateProfile1Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", Order=0)]
        public Profile1LicenseActivationResult ActivateProfile1Result;
    }
    
    /// <summary>
    /// What ActivateProfile1Completed hands over: the result, or the call's error.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ActivateProfile1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ActivateProfile1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Throws the call's error when it failed.
        /// </summary>
        public Profile1LicenseActivationResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Profile1LicenseActivationResult)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// The client of the licence activation service; its endpoint is ActivatorService.LicenseManagerWebServiceSoap in the configuration.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LicenseManagerWebServiceSoapClient : System.ServiceModel.ClientBase<LicenseManagerWebServiceSoap>, LicenseManagerWebServiceSoap {
        
        private BeginOperationDelegate onBeginActivateProfile1Delegate;
        
        private EndOperationDelegate onEndActivateProfile1Delegate;
        
        private System.Threading.SendOrPostCallback onActivateProfile1CompletedDelegate;
        
        public LicenseManagerWebServiceSoapClient() {
        }
        
        public event System.EventHandler<ActivateProfile1CompletedEventArgs> ActivateProfile1Completed;
        
        ActivateProfile1Response LicenseManagerWebServiceSoap.ActivateProfile1(ActivateProfile1Request request) {
            return base.Channel.ActivateProfile1(request);
        }
        
        System.IAsyncResult LicenseManagerWebServiceSoap.BeginActivateProfile1(ActivateProfile1Request request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginActivateProfile1(request, callback, asyncState);
        }
        
        ActivateProfile1Response LicenseManagerWebServiceSoap.EndActivateProfile1(System.IAsyncResult result) {
            return base.Channel.EndActivateProfile1(result);
        }
        
        Profile2LicenseActivationResult LicenseManagerWebServiceSoap.ActivateProfile2(string newLicense, string previousLicense, string signature, int profileId, string version, string name, string email) {
            return base.Channel.ActivateProfile2(newLicense, previousLicense, signature, profileId, version, name, email);
        }
        
        System.IAsyncResult LicenseManagerWebServiceSoap.BeginActivateProfile2(string newLicense, string previousLicense, string signature, int profileId, string version, string name, string email, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginActivateProfile2(newLicense, previousLicense, signature, profileId, version, name, email, callback, asyncState);
        }
        
        Profile2LicenseActivationResult LicenseManagerWebServiceSoap.EndActivateProfile2(System.IAsyncResult result) {
            return base.Channel.EndActivateProfile2(result);
        }
        
        private System.IAsyncResult OnBeginActivateProfile1(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ActivateProfile1Request inValue = new ActivateProfile1Request();
            inValue.LicenseServiceHeader = ((LicenseServiceHeader)(inValues[0]));
            inValue.newLicense = ((string)(inValues[1]));
            inValue.previousLicense = ((string)(inValues[2]));
            inValue.signature = ((string)(inValues[3]));
            inValue.profileId = ((int)(inValues[4]));
            inValue.coreVersion = ((string)(inValues[5]));
            inValue.uiVersion = ((string)(inValues[6]));
            inValue.validationSchema = ((string)(inValues[7]));
            inValue.name = ((string)(inValues[8]));
            inValue.email = ((string)(inValues[9]));
            return ((LicenseManagerWebServiceSoap)(this)).BeginActivateProfile1(inValue, callback, asyncState);
        }
        
        private object[] OnEndActivateProfile1(System.IAsyncResult result) {
            ActivateProfile1Response retVal = ((LicenseManagerWebServiceSoap)(this)).EndActivateProfile1(result);
            return new object[] {
                    retVal.ActivateProfile1Result};
        }
        
        private void OnActivateProfile1Completed(object state) {
            if ((this.ActivateProfile1Completed != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ActivateProfile1Completed(this, new ActivateProfile1CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Sends the activation and returns at once; ActivateProfile1Completed reports the answer.
        /// </summary>
        public void ActivateProfile1Async(LicenseServiceHeader LicenseServiceHeader, string newLicense, string previousLicense, string signature, int profileId, string coreVersion, string uiVersion, string validationSchema, string name, string email, object userState) {
            if ((this.onBeginActivateProfile1Delegate == null)) {
                this.onBeginActivateProfile1Delegate = new BeginOperationDelegate(this.OnBeginActivateProfile1);
            }
            if ((this.onEndActivateProfile1Delegate == null)) {
                this.onEndActivateProfile1Delegate = new EndOperationDelegate(this.OnEndActivateProfile1);
            }
            if ((this.onActivateProfile1CompletedDelegate == null)) {
                this.onActivateProfile1CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnActivateProfile1Completed);
            }
            base.InvokeAsync(this.onBeginActivateProfile1Delegate, new object[] {
                        LicenseServiceHeader,
                        newLicense,
                        previousLicense,
                        signature,
                        profileId,
                        coreVersion,
                        uiVersion,
                        validationSchema,
                        name,
                        email}, this.onEndActivateProfile1Delegate, this.onActivateProfile1CompletedDelegate, userState);
        }
    }
}
