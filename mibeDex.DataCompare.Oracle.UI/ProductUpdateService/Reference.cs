namespace mibeDex.DataCompare.Oracle.UI.ProductUpdateService {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class RegisterResponseBody {
        
        public RegisterResponseBody() {
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mibedex.com/v3/u_service/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RegisterRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string hash;
        
        public RegisterRequestBody() {
        }
        
        public RegisterRequestBody(string hash) {
            this.hash = hash;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegisterWithOverrideRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterWithOverride", Namespace="http://www.mibedex.com/v3/u_service/", Order=0)]
        public mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterWithOverrideRequestBody Body;
        
        public RegisterWithOverrideRequest() {
        }
        
        public RegisterWithOverrideRequest(mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterWithOverrideRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UpdaterWebServiceSoapClient : System.ServiceModel.ClientBase<mibeDex.DataCompare.Oracle.UI.ProductUpdateService.UpdaterWebServiceSoap>, mibeDex.DataCompare.Oracle.UI.ProductUpdateService.UpdaterWebServiceSoap {
        
        public UpdaterWebServiceSoapClient() {
        }
        
        public UpdaterWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UpdaterWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdaterWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UpdaterWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterResponse mibeDex.DataCompare.Oracle.UI.ProductUpdateService.UpdaterWebServiceSoap.Register(mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterRequest request) {
            return base.Channel.Register(request);
        }
        
        public void Register(string hash) {
            mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterRequest inValue = new mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterRequest();
            inValue.Body = new mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterRequestBody();
            inValue.Body.hash = hash;
            mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterResponse retVal = ((mibeDex.DataCompare.Oracle.UI.ProductUpdateService.UpdaterWebServiceSoap)(this)).Register(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterWithOverrideResponse mibeDex.DataCompare.Oracle.UI.ProductUpdateService.UpdaterWebServiceSoap.RegisterWithOverride(mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterWithOverrideRequest request) {
            return base.Channel.RegisterWithOverride(request);
        }
        
        public void RegisterWithOverride(string hash, string ip) {
            mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterWithOverrideRequest inValue = new mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterWithOverrideRequest();
            inValue.Body = new mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterWithOverrideRequestBody();
            inValue.Body.hash = hash;
            inValue.Body.ip = ip;
            mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterWithOverrideResponse retVal = ((mibeDex.DataCompare.Oracle.UI.ProductUpdateService.UpdaterWebServiceSoap)(this)).RegisterWithOverride(inValue);
        }
    }
}
