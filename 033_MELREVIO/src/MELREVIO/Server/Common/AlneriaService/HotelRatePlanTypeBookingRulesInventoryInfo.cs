namespace MELREVIO.Server.Common.AlneriaService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class HotelRatePlanTypeBookingRulesInventoryInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private HotelRatePlanTypeBookingRulesInventoryInfoInvCodeApplication invCodeApplicationField;
        
        private bool invCodeApplicationFieldSpecified;
        
        private string invCodeField;
        
        private string invTypeField;
        
        private string invTypeCodeField;
        
        private bool isRoomField;
        
        private bool isRoomFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HotelRatePlanTypeBookingRulesInventoryInfoInvCodeApplication InvCodeApplication {
            get {
                return this.invCodeApplicationField;
            }
            set {
                this.invCodeApplicationField = value;
                this.RaisePropertyChanged("InvCodeApplication");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvCodeApplicationSpecified {
            get {
                return this.invCodeApplicationFieldSpecified;
            }
            set {
                this.invCodeApplicationFieldSpecified = value;
                this.RaisePropertyChanged("InvCodeApplicationSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InvCode {
            get {
                return this.invCodeField;
            }
            set {
                this.invCodeField = value;
                this.RaisePropertyChanged("InvCode");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InvType {
            get {
                return this.invTypeField;
            }
            set {
                this.invTypeField = value;
                this.RaisePropertyChanged("InvType");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InvTypeCode {
            get {
                return this.invTypeCodeField;
            }
            set {
                this.invTypeCodeField = value;
                this.RaisePropertyChanged("InvTypeCode");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsRoom {
            get {
                return this.isRoomField;
            }
            set {
                this.isRoomField = value;
                this.RaisePropertyChanged("IsRoom");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsRoomSpecified {
            get {
                return this.isRoomFieldSpecified;
            }
            set {
                this.isRoomFieldSpecified = value;
                this.RaisePropertyChanged("IsRoomSpecified");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
