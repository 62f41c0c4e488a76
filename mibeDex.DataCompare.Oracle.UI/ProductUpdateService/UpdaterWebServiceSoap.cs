namespace mibeDex.DataCompare.Oracle.UI.ProductUpdateService {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.mibedex.com/v3/u_service/", ConfigurationName="ProductUpdateService.UpdaterWebServiceSoap")]
    public interface UpdaterWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mibedex.com/v3/u_service/Register", ReplyAction="*")]
        mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterResponse Register(mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mibedex.com/v3/u_service/RegisterWithOverride", ReplyAction="*")]
        mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterWithOverrideResponse RegisterWithOverride(mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterWithOverrideRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegisterRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Register", Namespace="http://www.mibedex.com/v3/u_service/", Order=0)]
        public mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterRequestBody Body;
        
        public RegisterRequest() {
        }
        
        public RegisterRequest(mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegisterResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterResponse", Namespace="http://www.mibedex.com/v3/u_service/", Order=0)]
        public mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterResponseBody Body;
        
        public RegisterResponse() {
        }
        
        public RegisterResponse(mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.mibedex.com/v3/u_service/")]
    public class RegisterWithOverrideRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string hash;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string ip;
        
        public RegisterWithOverrideRequestBody() {
        }
        
        public RegisterWithOverrideRequestBody(string hash, string ip) {
            this.hash = hash;
            this.ip = ip;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegisterWithOverrideResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterWithOverrideResponse", Namespace="http://www.mibedex.com/v3/u_service/", Order=0)]
        public mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterResponseBody Body;
        
        public RegisterWithOverrideResponse() {
        }
        
        public RegisterWithOverrideResponse(mibeDex.DataCompare.Oracle.UI.ProductUpdateService.RegisterResponseBody Body) {
            this.Body = Body;
        }
    }
}
