namespace MELREVIO.Server.Common.AlneriaService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class HotelRatePlanTypeBookingRules : BookingRulesType {
        
        private HotelRatePlanTypeBookingRulesInventoryInfo inventoryInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HotelRatePlanTypeBookingRulesInventoryInfo InventoryInfo {
            get {
                return this.inventoryInfoField;
            }
            set {
                this.inventoryInfoField = value;
                this.RaisePropertyChanged("InventoryInfo");
            }
        }
    }
}
