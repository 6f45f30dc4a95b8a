namespace MELREVIO.Server.Common.EHotelService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MyControllerPortTypeClient : System.ServiceModel.ClientBase<MELREVIO.Server.Common.EHotelService.MyControllerPortType>, MELREVIO.Server.Common.EHotelService.MyControllerPortType
    {
        public MyControllerPortTypeClient()
        {
        }

        public MyControllerPortTypeClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public MyControllerPortTypeClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public MyControllerPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public MyControllerPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public string test()
        {
            return base.Channel.test();
        }

        public string getTime()
        {
            return base.Channel.getTime();
        }

        public string stateSync()
        {
            return base.Channel.stateSync();
        }

        /// <param name="xmlString">xmlString</param>
        public string changeName(string xmlString)
        {
            return base.Channel.changeName(xmlString);
        }

        /// <param name="customerid">customerid</param>
        public string removeGuest(string customerid)
        {
            return base.Channel.removeGuest(customerid);
        }

        /// <param name="xmlString">xmlString</param>
        public string addGuestInfo(string xmlString)
        {
            return base.Channel.addGuestInfo(xmlString);
        }

        /// <param name="xmlString">xmlString</param>
        public string checkIn(string xmlString)
        {
            return base.Channel.checkIn(xmlString);
        }

        /// <param name="number">number</param>
        public string checkOut(string number)
        {
            return base.Channel.checkOut(number);
        }

        /// <param name="old">old</param>
        /// <param name="new">new</param>
        /// <param name="cid">cid</param>
        public string changeOpera(string old, string @new, string cid)
        {
            return base.Channel.changeOpera(old, @new, cid);
        }

        /// <param name="old">old</param>
        /// <param name="new">new</param>
        public string change(string old, string @new)
        {
            return base.Channel.change(old, @new);
        }

        /// <param name="xmlString">xmlString</param>
        public string setBills(string xmlString)
        {
            return base.Channel.setBills(xmlString);
        }

        public string vodBill()
        {
            return base.Channel.vodBill();
        }

        /// <param name="xmlString">xmlString</param>
        public string roomSync(string xmlString)
        {
            return base.Channel.roomSync(xmlString);
        }

        /// <param name="xmlString">xmlString</param>
        public string minibarSyn(string xmlString)
        {
            return base.Channel.minibarSyn(xmlString);
        }

        public string checkCmd()
        {
            return base.Channel.checkCmd();
        }

        /// <param name="data">data</param>
        public string b64Encode(string data)
        {
            return base.Channel.b64Encode(data);
        }

        /// <param name="data">data</param>
        public string b64Decode(string data)
        {
            return base.Channel.b64Decode(data);
        }
    }
}
