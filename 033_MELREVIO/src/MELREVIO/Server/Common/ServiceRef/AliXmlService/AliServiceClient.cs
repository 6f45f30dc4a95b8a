namespace MELREVIO.Server.Common.ServiceRef.AliXmlService {
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AliServiceClient : System.ServiceModel.ClientBase<AliService>, AliService {
        
        public AliServiceClient() {
        }
        
        public AliServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AliServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AliServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AliServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string getAliJoinData(string hotelCode) {
            return base.Channel.getAliJoinData(hotelCode);
        }
        
        public string AliOffLine(string hotelCode) {
            return base.Channel.AliOffLine(hotelCode);
        }
    }
}
