namespace MELREVIO.Server.Common.NewMelrevioService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class NewMelrevioServiceClient : System.ServiceModel.ClientBase<MELREVIO.Server.Common.NewMelrevioService.NewMelrevioService>, MELREVIO.Server.Common.NewMelrevioService.NewMelrevioService
    {
        public NewMelrevioServiceClient()
        {
        }

        public NewMelrevioServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public NewMelrevioServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public NewMelrevioServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public NewMelrevioServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MELREVIO.Server.Common.NewMelrevioService.uploadIntegralRoomTargetResponse MELREVIO.Server.Common.NewMelrevioService.NewMelrevioService.uploadIntegralRoomTarget(MELREVIO.Server.Common.NewMelrevioService.uploadIntegralRoomTarget request)
        {
            return base.Channel.uploadIntegralRoomTarget(request);
        }

        /// <param name="arg0">arg0</param>
        public string uploadIntegralRoomTarget(string arg0)
        {
            MELREVIO.Server.Common.NewMelrevioService.uploadIntegralRoomTarget inValue = new MELREVIO.Server.Common.NewMelrevioService.uploadIntegralRoomTarget();
            inValue.Body = new MELREVIO.Server.Common.NewMelrevioService.uploadIntegralRoomTargetBody();
            inValue.Body.arg0 = arg0;
            MELREVIO.Server.Common.NewMelrevioService.uploadIntegralRoomTargetResponse retVal = ((MELREVIO.Server.Common.NewMelrevioService.NewMelrevioService)(this)).uploadIntegralRoomTarget(inValue);
            return retVal.Body.@return;
        }
    }
}
