namespace MELREVIO.Server.Common.AlneriaService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class ArrayOfHotelRatePlanTypeDestinationSystemCodeDestinationSystemCode : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string chainRateLevelCrossRefField;
        
        private string chainRateCodeCrossRefField;
        
        private string lengthOfStayRuleIDField;
        
        private string pOS_RuleIDField;
        
        private string rateAccessIDField;
        
        private string guaranteeDepositRuleIDField;
        
        private string cancelRuleIDField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChainRateLevelCrossRef {
            get {
                return this.chainRateLevelCrossRefField;
            }
            set {
                this.chainRateLevelCrossRefField = value;
                this.RaisePropertyChanged("ChainRateLevelCrossRef");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChainRateCodeCrossRef {
            get {
                return this.chainRateCodeCrossRefField;
            }
            set {
                this.chainRateCodeCrossRefField = value;
                this.RaisePropertyChanged("ChainRateCodeCrossRef");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LengthOfStayRuleID {
            get {
                return this.lengthOfStayRuleIDField;
            }
            set {
                this.lengthOfStayRuleIDField = value;
                this.RaisePropertyChanged("LengthOfStayRuleID");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string POS_RuleID {
            get {
                return this.pOS_RuleIDField;
            }
            set {
                this.pOS_RuleIDField = value;
                this.RaisePropertyChanged("POS_RuleID");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RateAccessID {
            get {
                return this.rateAccessIDField;
            }
            set {
                this.rateAccessIDField = value;
                this.RaisePropertyChanged("RateAccessID");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GuaranteeDepositRuleID {
            get {
                return this.guaranteeDepositRuleIDField;
            }
            set {
                this.guaranteeDepositRuleIDField = value;
                this.RaisePropertyChanged("GuaranteeDepositRuleID");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CancelRuleID {
            get {
                return this.cancelRuleIDField;
            }
            set {
                this.cancelRuleIDField = value;
                this.RaisePropertyChanged("CancelRuleID");
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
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
