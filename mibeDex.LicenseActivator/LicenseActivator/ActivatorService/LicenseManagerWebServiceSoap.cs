namespace mibeDex.LicenseActivator.ActivatorService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.mibedex.com/v3/activator_service/", ConfigurationName="ActivatorService.LicenseManagerWebServiceSoap")]
    public interface LicenseManagerWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mibedex.com/v3/activator_service/ActivateProfile1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ActivateProfile1Response ActivateProfile1(ActivateProfile1Request request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.mibedex.com/v3/activator_service/ActivateProfile1", ReplyAction="*")]
        System.IAsyncResult BeginActivateProfile1(ActivateProfile1Request request, System.AsyncCallback callback, object asyncState);
        
        ActivateProfile1Response EndActivateProfile1(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.mibedex.com/v3/activator_service/ActivateProfile2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Profile2LicenseActivationResult ActivateProfile2(string newLicense, string previousLicense, string signature, int profileId, string version, string name, string email);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://www.mibedex.com/v3/activator_service/ActivateProfile2", ReplyAction="*")]
        System.IAsyncResult BeginActivateProfile2(string newLicense, string previousLicense, string signature, int profileId, string version, string name, string email, System.AsyncCallback callback, object asyncState);
        
        Profile2LicenseActivationResult EndActivateProfile2(System.IAsyncResult result);
    }
}
