namespace MELREVIO.Server.Common.ServiceRef.WebService {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace = "")]
    public class exchangeRoomBody {

        [DataMemberAttribute(EmitDefaultValue = false, Order = 0)]
        public string userId;

        [DataMemberAttribute(EmitDefaultValue = false, Order = 1)]
        public string roomId;

        [DataMemberAttribute(EmitDefaultValue = false, Order = 2)]
        public string newRoomId;

        [DataMemberAttribute(EmitDefaultValue = false, Order = 3)]
        public string hotelId;

        [DataMemberAttribute(EmitDefaultValue = false, Order = 4)]
        public string mode;

        [DataMemberAttribute(EmitDefaultValue = false, Order = 5)]
        public string startDate;

        [DataMemberAttribute(EmitDefaultValue = false, Order = 6)]
        public string endDate;

        public exchangeRoomBody() {
        }

        public exchangeRoomBody(string userId, string roomId, string newRoomId, string hotelId, string mode, string startDate, string endDate) {
            this.userId = userId;
            this.roomId = roomId;
            this.newRoomId = newRoomId;
            this.hotelId = hotelId;
            this.mode = mode;
            this.startDate = startDate;
            this.endDate = endDate;
        }
    }
}
