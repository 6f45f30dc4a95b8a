namespace MELREVIO.Server.Common.ServiceRef.WebService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class MelrevioServiceClient : System.ServiceModel.ClientBase<MelrevioService>, MelrevioService {
        
        /// <remarks/>
        public MelrevioServiceClient() {
        }
        
        /// <remarks/>
        public MelrevioServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public MelrevioServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public MelrevioServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public MelrevioServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        #region MelrevioService Members

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        memberInfoSyncResponse MelrevioService.memberInfoSync(memberInfoSync request) {
            return base.Channel.memberInfoSync(request);
        }
        
        /// <remarks/>
        public string memberInfoSync(string arg0, string arg1) {
            memberInfoSync inValue = new memberInfoSync();
            inValue.Body = new memberInfoSyncBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            memberInfoSyncResponse retVal = ((MelrevioService)(this)).memberInfoSync(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        memberConsumeResponse MelrevioService.memberConsume(memberConsume request) {
            return base.Channel.memberConsume(request);
        }
        
        /// <remarks/>
        public string memberConsume(string arg0) {
            memberConsume inValue = new memberConsume();
            inValue.Body = new memberConsumeBody();
            inValue.Body.arg0 = arg0;
            memberConsumeResponse retVal = ((MelrevioService)(this)).memberConsume(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        initBusinessSwapDataResponse MelrevioService.initBusinessSwapData(initBusinessSwapData request) {
            return base.Channel.initBusinessSwapData(request);
        }
        
        /// <remarks/>
        public string initBusinessSwapData(string arg0) {
            initBusinessSwapData inValue = new initBusinessSwapData();
            inValue.Body = new initBusinessSwapDataBody();
            inValue.Body.arg0 = arg0;
            initBusinessSwapDataResponse retVal = ((MelrevioService)(this)).initBusinessSwapData(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadResponse MelrevioService.upload(upload request) {
            return base.Channel.upload(request);
        }
        
        /// <remarks/>
        public string upload(string arg0) {
            upload inValue = new upload();
            inValue.Body = new uploadBody();
            inValue.Body.arg0 = arg0;
            uploadResponse retVal = ((MelrevioService)(this)).upload(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteTempCheckInResponse MelrevioService.deleteTempCheckIn(deleteTempCheckIn request) {
            return base.Channel.deleteTempCheckIn(request);
        }
        
        /// <remarks/>
        public string deleteTempCheckIn(string arg0, string arg1) {
            deleteTempCheckIn inValue = new deleteTempCheckIn();
            inValue.Body = new deleteTempCheckInBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            deleteTempCheckInResponse retVal = ((MelrevioService)(this)).deleteTempCheckIn(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendMsgResponse MelrevioService.sendMsg(sendMsg request) {
            return base.Channel.sendMsg(request);
        }
        
        /// <remarks/>
        public string sendMsg(string arg0) {
            sendMsg inValue = new sendMsg();
            inValue.Body = new sendMsgBody();
            inValue.Body.arg0 = arg0;
            sendMsgResponse retVal = ((MelrevioService)(this)).sendMsg(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        heartBeatMonResponse MelrevioService.heartBeatMon(heartBeatMon request) {
            return base.Channel.heartBeatMon(request);
        }
        
        /// <remarks/>
        public string heartBeatMon() {
            heartBeatMon inValue = new heartBeatMon();
            inValue.Body = new heartBeatMonBody();
            heartBeatMonResponse retVal = ((MelrevioService)(this)).heartBeatMon(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        reservationsRoomResponse MelrevioService.reservationsRoom(reservationsRoom request) {
            return base.Channel.reservationsRoom(request);
        }
        
        /// <remarks/>
        public string reservationsRoom(string userId, string roomId, string hotelId, string creatTime, string endTime) {
            reservationsRoom inValue = new reservationsRoom();
            inValue.Body = new reservationsRoomBody();
            inValue.Body.userId = userId;
            inValue.Body.roomId = roomId;
            inValue.Body.hotelId = hotelId;
            inValue.Body.creatTime = creatTime;
            inValue.Body.endTime = endTime;
            reservationsRoomResponse retVal = ((MelrevioService)(this)).reservationsRoom(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        orderalreadyPassResponse MelrevioService.orderalreadyPass(orderalreadyPass request) {
            return base.Channel.orderalreadyPass(request);
        }
        
        /// <remarks/>
        public string orderalreadyPass(string arg0, string arg1) {
            orderalreadyPass inValue = new orderalreadyPass();
            inValue.Body = new orderalreadyPassBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            orderalreadyPassResponse retVal = ((MelrevioService)(this)).orderalreadyPass(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exchangeRoomResponse MelrevioService.exchangeRoom(exchangeRoom request) {
            return base.Channel.exchangeRoom(request);
        }
        
        /// <remarks/>
        public string exchangeRoom(string userId, string roomId, string newRoomId, string hotelId, string mode, string startDate, string endDate) {
            exchangeRoom inValue = new exchangeRoom();
            inValue.Body = new exchangeRoomBody();
            inValue.Body.userId = userId;
            inValue.Body.roomId = roomId;
            inValue.Body.newRoomId = newRoomId;
            inValue.Body.hotelId = hotelId;
            inValue.Body.mode = mode;
            inValue.Body.startDate = startDate;
            inValue.Body.endDate = endDate;
            exchangeRoomResponse retVal = ((MelrevioService)(this)).exchangeRoom(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkInPushResponse MelrevioService.checkInPush(checkInPush request) {
            return base.Channel.checkInPush(request);
        }
        
        /// <remarks/>
        public string checkInPush(string arg0) {
            checkInPush inValue = new checkInPush();
            inValue.Body = new checkInPushBody();
            inValue.Body.arg0 = arg0;
            checkInPushResponse retVal = ((MelrevioService)(this)).checkInPush(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        clientUpdateLinkResponse MelrevioService.clientUpdateLink(clientUpdateLink request) {
            return base.Channel.clientUpdateLink(request);
        }
        
        /// <remarks/>
        public string clientUpdateLink(string arg0) {
            clientUpdateLink inValue = new clientUpdateLink();
            inValue.Body = new clientUpdateLinkBody();
            inValue.Body.arg0 = arg0;
            clientUpdateLinkResponse retVal = ((MelrevioService)(this)).clientUpdateLink(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getNewVerionhotelCodeResponse MelrevioService.getNewVerionhotelCode(getNewVerionhotelCode request) {
            return base.Channel.getNewVerionhotelCode(request);
        }
        
        /// <remarks/>
        public string getNewVerionhotelCode(string arg0) {
            getNewVerionhotelCode inValue = new getNewVerionhotelCode();
            inValue.Body = new getNewVerionhotelCodeBody();
            inValue.Body.arg0 = arg0;
            getNewVerionhotelCodeResponse retVal = ((MelrevioService)(this)).getNewVerionhotelCode(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        hotelCodePushResponse MelrevioService.hotelCodePush(hotelCodePush request) {
            return base.Channel.hotelCodePush(request);
        }
        
        /// <remarks/>
        public string hotelCodePush(string arg0) {
            hotelCodePush inValue = new hotelCodePush();
            inValue.Body = new hotelCodePushBody();
            inValue.Body.arg0 = arg0;
            hotelCodePushResponse retVal = ((MelrevioService)(this)).hotelCodePush(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        initSwapData_newResponse MelrevioService.initSwapData_new(initSwapData_new request) {
            return base.Channel.initSwapData_new(request);
        }
        
        /// <remarks/>
        public string initSwapData_new(string arg0) {
            initSwapData_new inValue = new initSwapData_new();
            inValue.Body = new initSwapData_newBody();
            inValue.Body.arg0 = arg0;
            initSwapData_newResponse retVal = ((MelrevioService)(this)).initSwapData_new(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        clientUpdateSyncResponse MelrevioService.clientUpdateSync(clientUpdateSync request) {
            return base.Channel.clientUpdateSync(request);
        }
        
        /// <remarks/>
        public string clientUpdateSync(string arg0, string arg1, string arg2) {
            clientUpdateSync inValue = new clientUpdateSync();
            inValue.Body = new clientUpdateSyncBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            inValue.Body.arg2 = arg2;
            clientUpdateSyncResponse retVal = ((MelrevioService)(this)).clientUpdateSync(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateOrderStateResponse MelrevioService.updateOrderState(updateOrderState request) {
            return base.Channel.updateOrderState(request);
        }
        
        /// <remarks/>
        public string updateOrderState(string arg0, string arg1) {
            updateOrderState inValue = new updateOrderState();
            inValue.Body = new updateOrderStateBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            updateOrderStateResponse retVal = ((MelrevioService)(this)).updateOrderState(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getMemberListByField_NewResponse MelrevioService.getMemberListByField_New(getMemberListByField_New request) {
            return base.Channel.getMemberListByField_New(request);
        }
        
        /// <remarks/>
        public string getMemberListByField_New(string arg0) {
            getMemberListByField_New inValue = new getMemberListByField_New();
            inValue.Body = new getMemberListByField_NewBody();
            inValue.Body.arg0 = arg0;
            getMemberListByField_NewResponse retVal = ((MelrevioService)(this)).getMemberListByField_New(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkoutRoomResponse MelrevioService.checkoutRoom(checkoutRoom request) {
            return base.Channel.checkoutRoom(request);
        }
        
        /// <remarks/>
        public string checkoutRoom(string userId, string roomId, string hotelId) {
            checkoutRoom inValue = new checkoutRoom();
            inValue.Body = new checkoutRoomBody();
            inValue.Body.userId = userId;
            inValue.Body.roomId = roomId;
            inValue.Body.hotelId = hotelId;
            checkoutRoomResponse retVal = ((MelrevioService)(this)).checkoutRoom(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendMessageResponse MelrevioService.sendMessage(sendMessage request) {
            return base.Channel.sendMessage(request);
        }
        
        /// <remarks/>
        public string sendMessage(string arg0) {
            sendMessage inValue = new sendMessage();
            inValue.Body = new sendMessageBody();
            inValue.Body.arg0 = arg0;
            sendMessageResponse retVal = ((MelrevioService)(this)).sendMessage(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        orderSyncResponse MelrevioService.orderSync(orderSync request) {
            return base.Channel.orderSync(request);
        }
        
        /// <remarks/>
        public string orderSync(string arg0) {
            orderSync inValue = new orderSync();
            inValue.Body = new orderSyncBody();
            inValue.Body.arg0 = arg0;
            orderSyncResponse retVal = ((MelrevioService)(this)).orderSync(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getMemberListByFieldResponse MelrevioService.getMemberListByField(getMemberListByField request) {
            return base.Channel.getMemberListByField(request);
        }
        
        /// <remarks/>
        public string getMemberListByField(string arg0) {
            getMemberListByField inValue = new getMemberListByField();
            inValue.Body = new getMemberListByFieldBody();
            inValue.Body.arg0 = arg0;
            getMemberListByFieldResponse retVal = ((MelrevioService)(this)).getMemberListByField(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getHotelSmsIdResponse MelrevioService.getHotelSmsId(getHotelSmsId request) {
            return base.Channel.getHotelSmsId(request);
        }
        
        /// <remarks/>
        public string getHotelSmsId(string arg0) {
            getHotelSmsId inValue = new getHotelSmsId();
            inValue.Body = new getHotelSmsIdBody();
            inValue.Body.arg0 = arg0;
            getHotelSmsIdResponse retVal = ((MelrevioService)(this)).getHotelSmsId(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        initSwapDataResponse MelrevioService.initSwapData(initSwapData request) {
            return base.Channel.initSwapData(request);
        }
        
        /// <remarks/>
        public string initSwapData(string arg0, string arg1) {
            initSwapData inValue = new initSwapData();
            inValue.Body = new initSwapDataBody();
            inValue.Body.arg0 = arg0;
            inValue.Body.arg1 = arg1;
            initSwapDataResponse retVal = ((MelrevioService)(this)).initSwapData(inValue);
            return retVal.Body.@return;
        }
        #endregion
    }
}
