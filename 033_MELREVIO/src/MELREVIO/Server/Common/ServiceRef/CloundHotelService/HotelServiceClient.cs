namespace MELREVIO.Server.Common.ServiceRef.CloundHotelService {
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class HotelServiceClient : System.ServiceModel.ClientBase<HotelService>, HotelService {
        
        public HotelServiceClient() {
        }
        
        public HotelServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public HotelServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HotelServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HotelServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string changeMemberPassword(string xml) {
            return base.Channel.changeMemberPassword(xml);
        }
        
        public string getOrderList(string xml) {
            return base.Channel.getOrderList(xml);
        }
        
        public string getRoomPrice(string xml) {
            return base.Channel.getRoomPrice(xml);
        }
        
        public string getRoomAmount(string xml) {
            return base.Channel.getRoomAmount(xml);
        }
        
        public string createOrder(string xml) {
            return base.Channel.createOrder(xml);
        }
        
        public string generateFeedback(string xml) {
            return base.Channel.generateFeedback(xml);
        }
        
        public string isOpenHotelABBill(string xml) {
            return base.Channel.isOpenHotelABBill(xml);
        }
        
        public string sendOrderNotify(string xml) {
            return base.Channel.sendOrderNotify(xml);
        }
        
        public string getForwardRoomState(string xml) {
            return base.Channel.getForwardRoomState(xml);
        }
        
        public string saveMelrevioPay(string xml) {
            return base.Channel.saveMelrevioPay(xml);
        }
        
        public string lastOrderListWeixin(string xml) {
            return base.Channel.lastOrderListWeixin(xml);
        }
        
        public string getDistributionHotel() {
            return base.Channel.getDistributionHotel();
        }
        
        public string registerMembeWeixin(string xml) {
            return base.Channel.registerMembeWeixin(xml);
        }
        
        public string generateOrder(string xml) {
            return base.Channel.generateOrder(xml);
        }

        public string isOpenHotelservice(string xml) {
            return base.Channel.isOpenHotelservice(xml);
        }
        
        public string memberValidate(string xml) {
            return base.Channel.memberValidate(xml);
        }
        
        public string queryMembeWeixin(string xml) {
            return base.Channel.queryMembeWeixin(xml);
        }
        
        public string modifyMembeWeixin(string xml) {
            return base.Channel.modifyMembeWeixin(xml);
        }
        
        public string orderListWeixin(string xml) {
            return base.Channel.orderListWeixin(xml);
        }
        
        public string getRoomTypes(string xml) {
            return base.Channel.getRoomTypes(xml);
        }
        
        public string orderCancel(string xml) {
            return base.Channel.orderCancel(xml);
        }
        
        public string registerMember(string xml) {
            return base.Channel.registerMember(xml);
        }
        
        public string getAplipayKey(string xml) {
            return base.Channel.getAplipayKey(xml);
        }
    }
}
