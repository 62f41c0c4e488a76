namespace mibeDex.Builder.UI.UpdaterService {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mibedex.com/v3/u_service/")]
    public partial class RegisterRequestBody : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string hashField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string hash {
            get {
                return this.hashField;
            }
            set {
                this.hashField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mibedex.com/v3/u_service/")]
    public partial class RegisterWithOverrideRequestBody : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string hashField;
        
        private string ipField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string hash {
            get {
                return this.hashField;
            }
            set {
                this.hashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string ip {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }
    }
}

namespace mibeDex.Builder.UI.UpdaterService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.mibedex.com/v3/u_service/", ConfigurationName="UpdaterService.UpdaterWebServiceSoap")]
    public interface UpdaterWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mibedex.com/v3/u_service/Register", ReplyAction="*")]
        UpdaterService.RegisterResponse Register(UpdaterService.RegisterRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.mibedex.com/v3/u_service/Register", ReplyAction="*")]
        System.IAsyncResult BeginRegister(UpdaterService.RegisterRequest request, System.AsyncCallback callback, object asyncState);
        
        UpdaterService.RegisterResponse EndRegister(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mibedex.com/v3/u_service/RegisterWithOverride", ReplyAction="*")]
        UpdaterService.RegisterWithOverrideResponse RegisterWithOverride(UpdaterService.RegisterWithOverrideRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.mibedex.com/v3/u_service/RegisterWithOverride", ReplyAction="*")]
        System.IAsyncResult BeginRegisterWithOverride(UpdaterService.RegisterWithOverrideRequest request, System.AsyncCallback callback, object asyncState);
        
        UpdaterService.RegisterWithOverrideResponse EndRegisterWithOverride(System.IAsyncResult result);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterRequest", WrapperNamespace="http://www.mibedex.com/v3/u_service/", IsWrapped=true)]
    public partial class RegisterRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/u_service/", Order=0)]
        public UpdaterService.RegisterRequestBody Body;
        
        public RegisterRequest() {
        }
        
        public RegisterRequest(UpdaterService.RegisterRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterResponse", WrapperNamespace="http://www.mibedex.com/v3/u_service/", IsWrapped=true)]
    public partial class RegisterResponse {
        
        public RegisterResponse() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterWithOverrideRequest", WrapperNamespace="http://www.mibedex.com/v3/u_service/", IsWrapped=true)]
    public partial class RegisterWithOverrideRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.mibedex.com/v3/u_service/", Order=0)]
        public UpdaterService.RegisterWithOverrideRequestBody Body;
        
        public RegisterWithOverrideRequest() {
        }
        
        public RegisterWithOverrideRequest(UpdaterService.RegisterWithOverrideRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterWithOverrideResponse", WrapperNamespace="http://www.mibedex.com/v3/u_service/", IsWrapped=true)]
    public partial class RegisterWithOverrideResponse {
        
        public RegisterWithOverrideResponse() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface UpdaterWebServiceSoapChannel : UpdaterService.UpdaterWebServiceSoap, System.ServiceModel.IClientChannel {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdaterWebServiceSoapClient : System.ServiceModel.ClientBase<UpdaterService.UpdaterWebServiceSoap>, UpdaterService.UpdaterWebServiceSoap {
        
        private BeginOperationDelegate onBeginRegisterDelegate;
        
        private EndOperationDelegate onEndRegisterDelegate;
        
        private System.Threading.SendOrPostCallback onRegisterCompletedDelegate;
        
        private BeginOperationDelegate onBeginRegisterWithOverrideDelegate;
        
        private EndOperationDelegate onEndRegisterWithOverrideDelegate;
        
        private System.Threading.SendOrPostCallback onRegisterWithOverrideCompletedDelegate;
        
        public UpdaterWebServiceSoapClient() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdaterWebServiceSoapClient"/> class.
        /// </summary>
        public UpdaterWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdaterWebServiceSoapClient"/> class.
        /// </summary>
        public UpdaterWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdaterWebServiceSoapClient"/> class.
        /// </summary>
        public UpdaterWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdaterWebServiceSoapClient"/> class.
        /// </summary>
        public UpdaterWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RegisterCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RegisterWithOverrideCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdaterService.RegisterResponse UpdaterService.UpdaterWebServiceSoap.Register(UpdaterService.RegisterRequest request) {
            return base.Channel.Register(request);
        }
        
        public void Register(string hash) {
            UpdaterService.RegisterRequest inValue = new UpdaterService.RegisterRequest();
            inValue.Body = new UpdaterService.RegisterRequestBody();
            inValue.Body.hash = hash;
            UpdaterService.RegisterResponse retVal = ((UpdaterService.UpdaterWebServiceSoap)(this)).Register(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UpdaterService.UpdaterWebServiceSoap.BeginRegister(UpdaterService.RegisterRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegister(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRegister(string hash, System.AsyncCallback callback, object asyncState) {
            UpdaterService.RegisterRequest inValue = new UpdaterService.RegisterRequest();
            inValue.Body = new UpdaterService.RegisterRequestBody();
            inValue.Body.hash = hash;
            return ((UpdaterService.UpdaterWebServiceSoap)(this)).BeginRegister(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdaterService.RegisterResponse UpdaterService.UpdaterWebServiceSoap.EndRegister(System.IAsyncResult result) {
            return base.Channel.EndRegister(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRegister(System.IAsyncResult result) {
            ((UpdaterService.UpdaterWebServiceSoap)(this)).EndRegister(result);
        }
        
        private System.IAsyncResult OnBeginRegister(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string hash = ((string)(inValues[0]));
            return this.BeginRegister(hash, callback, asyncState);
        }
        
        private object[] OnEndRegister(System.IAsyncResult result) {
            this.EndRegister(result);
            return null;
        }
        
        private void OnRegisterCompleted(object state) {
            if ((this.RegisterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RegisterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RegisterAsync(string hash) {
            this.RegisterAsync(hash, null);
        }
        
        public void RegisterAsync(string hash, object userState) {
            if ((this.onBeginRegisterDelegate == null)) {
                this.onBeginRegisterDelegate = new BeginOperationDelegate(this.OnBeginRegister);
            }
            if ((this.onEndRegisterDelegate == null)) {
                this.onEndRegisterDelegate = new EndOperationDelegate(this.OnEndRegister);
            }
            if ((this.onRegisterCompletedDelegate == null)) {
                this.onRegisterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterCompleted);
            }
            base.InvokeAsync(this.onBeginRegisterDelegate, new object[] {
                        hash}, this.onEndRegisterDelegate, this.onRegisterCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdaterService.RegisterWithOverrideResponse UpdaterService.UpdaterWebServiceSoap.RegisterWithOverride(UpdaterService.RegisterWithOverrideRequest request) {
            return base.Channel.RegisterWithOverride(request);
        }
        
        public void RegisterWithOverride(string hash, string ip) {
            UpdaterService.RegisterWithOverrideRequest inValue = new UpdaterService.RegisterWithOverrideRequest();
            inValue.Body = new UpdaterService.RegisterWithOverrideRequestBody();
            inValue.Body.hash = hash;
            inValue.Body.ip = ip;
            UpdaterService.RegisterWithOverrideResponse retVal = ((UpdaterService.UpdaterWebServiceSoap)(this)).RegisterWithOverride(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult UpdaterService.UpdaterWebServiceSoap.BeginRegisterWithOverride(UpdaterService.RegisterWithOverrideRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterWithOverride(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginRegisterWithOverride(string hash, string ip, System.AsyncCallback callback, object asyncState) {
            UpdaterService.RegisterWithOverrideRequest inValue = new UpdaterService.RegisterWithOverrideRequest();
            inValue.Body = new UpdaterService.RegisterWithOverrideRequestBody();
            inValue.Body.hash = hash;
            inValue.Body.ip = ip;
            return ((UpdaterService.UpdaterWebServiceSoap)(this)).BeginRegisterWithOverride(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdaterService.RegisterWithOverrideResponse UpdaterService.UpdaterWebServiceSoap.EndRegisterWithOverride(System.IAsyncResult result) {
            return base.Channel.EndRegisterWithOverride(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndRegisterWithOverride(System.IAsyncResult result) {
            ((UpdaterService.UpdaterWebServiceSoap)(this)).EndRegisterWithOverride(result);
        }
        
        private System.IAsyncResult OnBeginRegisterWithOverride(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string hash = ((string)(inValues[0]));
            string ip = ((string)(inValues[1]));
            return this.BeginRegisterWithOverride(hash, ip, callback, asyncState);
        }
        
        private object[] OnEndRegisterWithOverride(System.IAsyncResult result) {
            this.EndRegisterWithOverride(result);
            return null;
        }
        
        private void OnRegisterWithOverrideCompleted(object state) {
            if ((this.RegisterWithOverrideCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RegisterWithOverrideCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RegisterWithOverrideAsync(string hash, string ip) {
            this.RegisterWithOverrideAsync(hash, ip, null);
        }
        
        public void RegisterWithOverrideAsync(string hash, string ip, object userState) {
            if ((this.onBeginRegisterWithOverrideDelegate == null)) {
                this.onBeginRegisterWithOverrideDelegate = new BeginOperationDelegate(this.OnBeginRegisterWithOverride);
            }
            if ((this.onEndRegisterWithOverrideDelegate == null)) {
                this.onEndRegisterWithOverrideDelegate = new EndOperationDelegate(this.OnEndRegisterWithOverride);
            }
            if ((this.onRegisterWithOverrideCompletedDelegate == null)) {
                this.onRegisterWithOverrideCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterWithOverrideCompleted);
            }
            base.InvokeAsync(this.onBeginRegisterWithOverrideDelegate, new object[] {
                        hash,
                        ip}, this.onEndRegisterWithOverrideDelegate, this.onRegisterWithOverrideCompletedDelegate, userState);
        }
    }
}
