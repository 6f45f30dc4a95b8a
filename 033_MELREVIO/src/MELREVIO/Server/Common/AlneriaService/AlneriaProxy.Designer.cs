namespace MELREVIO.Server.Common.AlneriaService {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable()]
    [GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlIncludeAttribute(typeof(HTNG_PaymentCardType))]
    [XmlType(Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class PaymentCardType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool secureIndField;

        private string cardHolderNameField;

        private PaymentCardTypeCardIssuerName cardIssuerNameField;

        private AddressType addressField;

        private PaymentCardTypeTelephone[] telephoneField;

        private EmailType[] emailField;

        private PaymentCardTypeCustLoyalty[] custLoyaltyField;

        private PaymentCardTypeSignatureOnFile signatureOnFileField;

        private PaymentCardTypeMagneticStripe magneticStripeField;

        private PaymentCardTypeShareSynchInd shareSynchIndField;

        private bool shareSynchIndFieldSpecified;

        private PaymentCardTypeShareMarketInd shareMarketIndField;

        private bool shareMarketIndFieldSpecified;

        private string cardTypeField;

        private string cardCodeField;

        private string cardNumberField;

        private string seriesCodeField;

        private string effectiveDateField;

        private string expireDateField;

        private string maskedCardNumberField;

        private string cardHolderRPHField;

        private bool extendPaymentIndicatorField;

        private bool extendPaymentIndicatorFieldSpecified;

        private string countryOfIssueField;

        private string extendedPaymentQuantityField;

        private bool signatureOnFileIndicatorField;

        private bool signatureOnFileIndicatorFieldSpecified;

        private string companyCardReferenceField;

        private string remarkField;

        private string encryptionKeyField;
        
        [XmlElementAttribute(Order=0)]
        public bool SecureInd {
            get {
                return this.secureIndField;
            }
            set {
                this.secureIndField = value;
                RaisePropertyChanged("SecureInd");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string CardHolderName {
            get {
                return this.cardHolderNameField;
            }
            set {
                this.cardHolderNameField = value;
                RaisePropertyChanged("CardHolderName");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public PaymentCardTypeCardIssuerName CardIssuerName {
            get {
                return this.cardIssuerNameField;
            }
            set {
                this.cardIssuerNameField = value;
                RaisePropertyChanged("CardIssuerName");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public AddressType Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                RaisePropertyChanged("Address");
            }
        }
        
        [XmlElementAttribute("Telephone", Order=4)]
        public PaymentCardTypeTelephone[] Telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
                RaisePropertyChanged("Telephone");
            }
        }
        
        [XmlElementAttribute("Email", Order=5)]
        public EmailType[] Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                RaisePropertyChanged("Email");
            }
        }
        
        [XmlElementAttribute("CustLoyalty", Order=6)]
        public PaymentCardTypeCustLoyalty[] CustLoyalty {
            get {
                return this.custLoyaltyField;
            }
            set {
                this.custLoyaltyField = value;
                RaisePropertyChanged("CustLoyalty");
            }
        }
        
        [XmlElementAttribute(Order=7)]
        public PaymentCardTypeSignatureOnFile SignatureOnFile {
            get {
                return this.signatureOnFileField;
            }
            set {
                this.signatureOnFileField = value;
                RaisePropertyChanged("SignatureOnFile");
            }
        }
        
        [XmlElementAttribute(Order=8)]
        public PaymentCardTypeMagneticStripe MagneticStripe {
            get {
                return this.magneticStripeField;
            }
            set {
                this.magneticStripeField = value;
                RaisePropertyChanged("MagneticStripe");
            }
        }
        
        [XmlAttributeAttribute()]
        public PaymentCardTypeShareSynchInd ShareSynchInd {
            get {
                return this.shareSynchIndField;
            }
            set {
                this.shareSynchIndField = value;
                RaisePropertyChanged("ShareSynchInd");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ShareSynchIndSpecified {
            get {
                return this.shareSynchIndFieldSpecified;
            }
            set {
                this.shareSynchIndFieldSpecified = value;
                RaisePropertyChanged("ShareSynchIndSpecified");
            }
        }
        
        [XmlAttributeAttribute()]
        public PaymentCardTypeShareMarketInd ShareMarketInd {
            get {
                return this.shareMarketIndField;
            }
            set {
                this.shareMarketIndField = value;
                RaisePropertyChanged("ShareMarketInd");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ShareMarketIndSpecified {
            get {
                return this.shareMarketIndFieldSpecified;
            }
            set {
                this.shareMarketIndFieldSpecified = value;
                RaisePropertyChanged("ShareMarketIndSpecified");
            }
        }
        
        [XmlAttributeAttribute()]
        public string CardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
                RaisePropertyChanged("CardType");
            }
        }
        
        [XmlAttributeAttribute()]
        public string CardCode {
            get {
                return this.cardCodeField;
            }
            set {
                this.cardCodeField = value;
                RaisePropertyChanged("CardCode");
            }
        }
        
        [XmlAttributeAttribute()]
        public string CardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                this.cardNumberField = value;
                RaisePropertyChanged("CardNumber");
            }
        }
        
        [XmlAttributeAttribute()]
        public string SeriesCode {
            get {
                return this.seriesCodeField;
            }
            set {
                this.seriesCodeField = value;
                RaisePropertyChanged("SeriesCode");
            }
        }
        
        [XmlAttributeAttribute()]
        public string EffectiveDate {
            get {
                return this.effectiveDateField;
            }
            set {
                this.effectiveDateField = value;
                RaisePropertyChanged("EffectiveDate");
            }
        }
        
        [XmlAttributeAttribute()]
        public string ExpireDate {
            get {
                return this.expireDateField;
            }
            set {
                this.expireDateField = value;
                RaisePropertyChanged("ExpireDate");
            }
        }
        
        [XmlAttributeAttribute()]
        public string MaskedCardNumber {
            get {
                return this.maskedCardNumberField;
            }
            set {
                this.maskedCardNumberField = value;
                RaisePropertyChanged("MaskedCardNumber");
            }
        }
        
        [XmlAttributeAttribute()]
        public string CardHolderRPH {
            get {
                return this.cardHolderRPHField;
            }
            set {
                this.cardHolderRPHField = value;
                RaisePropertyChanged("CardHolderRPH");
            }
        }
        
        [XmlAttributeAttribute()]
        public bool ExtendPaymentIndicator {
            get {
                return this.extendPaymentIndicatorField;
            }
            set {
                this.extendPaymentIndicatorField = value;
                RaisePropertyChanged("ExtendPaymentIndicator");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ExtendPaymentIndicatorSpecified {
            get {
                return this.extendPaymentIndicatorFieldSpecified;
            }
            set {
                this.extendPaymentIndicatorFieldSpecified = value;
                RaisePropertyChanged("ExtendPaymentIndicatorSpecified");
            }
        }
        
        [XmlAttributeAttribute()]
        public string CountryOfIssue {
            get {
                return this.countryOfIssueField;
            }
            set {
                this.countryOfIssueField = value;
                RaisePropertyChanged("CountryOfIssue");
            }
        }
        
        [XmlAttributeAttribute(DataType="integer")]
        public string ExtendedPaymentQuantity {
            get {
                return this.extendedPaymentQuantityField;
            }
            set {
                this.extendedPaymentQuantityField = value;
                RaisePropertyChanged("ExtendedPaymentQuantity");
            }
        }
        
        [XmlAttributeAttribute()]
        public bool SignatureOnFileIndicator {
            get {
                return this.signatureOnFileIndicatorField;
            }
            set {
                this.signatureOnFileIndicatorField = value;
                RaisePropertyChanged("SignatureOnFileIndicator");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool SignatureOnFileIndicatorSpecified {
            get {
                return this.signatureOnFileIndicatorFieldSpecified;
            }
            set {
                this.signatureOnFileIndicatorFieldSpecified = value;
                RaisePropertyChanged("SignatureOnFileIndicatorSpecified");
            }
        }
        
        [XmlAttributeAttribute()]
        public string CompanyCardReference {
            get {
                return this.companyCardReferenceField;
            }
            set {
                this.companyCardReferenceField = value;
                RaisePropertyChanged("CompanyCardReference");
            }
        }
        
        [XmlAttributeAttribute()]
        public string Remark {
            get {
                return this.remarkField;
            }
            set {
                this.remarkField = value;
                RaisePropertyChanged("Remark");
            }
        }
        
        [XmlAttributeAttribute()]
        public string EncryptionKey {
            get {
                return this.encryptionKeyField;
            }
            set {
                this.encryptionKeyField = value;
                RaisePropertyChanged("EncryptionKey");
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

    [Serializable()]
    [GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class PaymentCardTypeCardIssuerName : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string bankIDField;
        
        [XmlAttributeAttribute()]
        public string BankID {
            get {
                return this.bankIDField;
            }
            set {
                this.bankIDField = value;
                RaisePropertyChanged("BankID");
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

    [Serializable()]
    [GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class PaymentCardTypeTelephone : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string rPHField;
        
        [XmlAttributeAttribute()]
        public string RPH {
            get {
                return this.rPHField;
            }
            set {
                this.rPHField = value;
                RaisePropertyChanged("RPH");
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

    [Serializable()]
    [GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class PaymentCardTypeCustLoyalty : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string programIDField;

        private string membershipIDField;

        private string travelSectorField;

        private string rPHField;

        private string[] vendorCodeField;

        private bool primaryLoyaltyIndicatorField;

        private bool primaryLoyaltyIndicatorFieldSpecified;

        private string allianceLoyaltyLevelNameField;

        private string customerTypeField;

        private string customerValueField;

        private string passwordField;
        
        [XmlAttributeAttribute()]
        public string ProgramID {
            get {
                return this.programIDField;
            }
            set {
                this.programIDField = value;
                RaisePropertyChanged("ProgramID");
            }
        }
        
        [XmlAttributeAttribute()]
        public string MembershipID {
            get {
                return this.membershipIDField;
            }
            set {
                this.membershipIDField = value;
                RaisePropertyChanged("MembershipID");
            }
        }
        
        [XmlAttributeAttribute()]
        public string TravelSector {
            get {
                return this.travelSectorField;
            }
            set {
                this.travelSectorField = value;
                RaisePropertyChanged("TravelSector");
            }
        }
        
        [XmlAttributeAttribute()]
        public string RPH {
            get {
                return this.rPHField;
            }
            set {
                this.rPHField = value;
                RaisePropertyChanged("RPH");
            }
        }
        
        [XmlAttributeAttribute()]
        public string[] VendorCode {
            get {
                return this.vendorCodeField;
            }
            set {
                this.vendorCodeField = value;
                RaisePropertyChanged("VendorCode");
            }
        }
        
        [XmlAttributeAttribute()]
        public bool PrimaryLoyaltyIndicator {
            get {
                return this.primaryLoyaltyIndicatorField;
            }
            set {
                this.primaryLoyaltyIndicatorField = value;
                RaisePropertyChanged("PrimaryLoyaltyIndicator");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool PrimaryLoyaltyIndicatorSpecified {
            get {
                return this.primaryLoyaltyIndicatorFieldSpecified;
            }
            set {
                this.primaryLoyaltyIndicatorFieldSpecified = value;
                RaisePropertyChanged("PrimaryLoyaltyIndicatorSpecified");
            }
        }

        [XmlAttributeAttribute()]
        public string AllianceLoyaltyLevelName {
            get {
                return this.allianceLoyaltyLevelNameField;
            }
            set {
                this.allianceLoyaltyLevelNameField = value;
                RaisePropertyChanged("AllianceLoyaltyLevelName");
            }
        }

        [XmlAttributeAttribute()]
        public string CustomerType {
            get {
                return this.customerTypeField;
            }
            set {
                this.customerTypeField = value;
                RaisePropertyChanged("CustomerType");
            }
        }

        [XmlAttributeAttribute()]
        public string CustomerValue {
            get {
                return this.customerValueField;
            }
            set {
                this.customerValueField = value;
                RaisePropertyChanged("CustomerValue");
            }
        }

        [XmlAttributeAttribute()]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                RaisePropertyChanged("Password");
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

    [Serializable()]
    [GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class PaymentCardTypeSignatureOnFile : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool signatureOnFileIndicatorField;

        private bool signatureOnFileIndicatorFieldSpecified;

        private System.DateTime effectiveDateField;

        private bool effectiveDateFieldSpecified;

        private System.DateTime expireDateField;

        private bool expireDateFieldSpecified;

        private bool expireDateExclusiveIndicatorField;

        private bool expireDateExclusiveIndicatorFieldSpecified;
        
        [XmlAttributeAttribute()]
        public bool SignatureOnFileIndicator {
            get {
                return this.signatureOnFileIndicatorField;
            }
            set {
                this.signatureOnFileIndicatorField = value;
                RaisePropertyChanged("SignatureOnFileIndicator");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool SignatureOnFileIndicatorSpecified {
            get {
                return this.signatureOnFileIndicatorFieldSpecified;
            }
            set {
                this.signatureOnFileIndicatorFieldSpecified = value;
                RaisePropertyChanged("SignatureOnFileIndicatorSpecified");
            }
        }
        
        [XmlAttributeAttribute(DataType="date")]
        public System.DateTime EffectiveDate {
            get {
                return this.effectiveDateField;
            }
            set {
                this.effectiveDateField = value;
                RaisePropertyChanged("EffectiveDate");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool EffectiveDateSpecified {
            get {
                return this.effectiveDateFieldSpecified;
            }
            set {
                this.effectiveDateFieldSpecified = value;
                RaisePropertyChanged("EffectiveDateSpecified");
            }
        }
        
        [XmlAttributeAttribute(DataType="date")]
        public System.DateTime ExpireDate {
            get {
                return this.expireDateField;
            }
            set {
                this.expireDateField = value;
                RaisePropertyChanged("ExpireDate");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ExpireDateSpecified {
            get {
                return this.expireDateFieldSpecified;
            }
            set {
                this.expireDateFieldSpecified = value;
                RaisePropertyChanged("ExpireDateSpecified");
            }
        }
        
        [XmlAttributeAttribute()]
        public bool ExpireDateExclusiveIndicator {
            get {
                return this.expireDateExclusiveIndicatorField;
            }
            set {
                this.expireDateExclusiveIndicatorField = value;
                RaisePropertyChanged("ExpireDateExclusiveIndicator");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ExpireDateExclusiveIndicatorSpecified {
            get {
                return this.expireDateExclusiveIndicatorFieldSpecified;
            }
            set {
                this.expireDateExclusiveIndicatorFieldSpecified = value;
                RaisePropertyChanged("ExpireDateExclusiveIndicatorSpecified");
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

    [Serializable()]
    [GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class PaymentCardTypeMagneticStripe : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte[] track1Field;
        
        private byte[] track2Field;
        
        private byte[] track3Field;
        
        [XmlAttributeAttribute(DataType="base64Binary")]
        public byte[] Track1 {
            get {
                return this.track1Field;
            }
            set {
                this.track1Field = value;
                RaisePropertyChanged("Track1");
            }
        }
        
        [XmlAttributeAttribute(DataType="base64Binary")]
        public byte[] Track2 {
            get {
                return this.track2Field;
            }
            set {
                this.track2Field = value;
                RaisePropertyChanged("Track2");
            }
        }
        
        [XmlAttributeAttribute(DataType="base64Binary")]
        public byte[] Track3 {
            get {
                return this.track3Field;
            }
            set {
                this.track3Field = value;
                RaisePropertyChanged("Track3");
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
    
    [Serializable()]
    [GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://htng.org/2014B")]
    public class HTNG_PaymentCardType : PaymentCardType {
        
        private string eMVDataField;
        
        private bool cardNumberIsProxyField;

        private bool cardNumberIsProxyFieldSpecified;

        private bool isEMVField;

        private bool isEMVFieldSpecified;

        private string issueNumberField;
        
        [XmlElementAttribute(Order=0)]
        public string EMVData {
            get {
                return this.eMVDataField;
            }
            set {
                this.eMVDataField = value;
                RaisePropertyChanged("EMVData");
            }
        }
        
        [XmlAttributeAttribute()]
        public bool CardNumberIsProxy {
            get {
                return this.cardNumberIsProxyField;
            }
            set {
                this.cardNumberIsProxyField = value;
                RaisePropertyChanged("CardNumberIsProxy");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool CardNumberIsProxySpecified {
            get {
                return this.cardNumberIsProxyFieldSpecified;
            }
            set {
                this.cardNumberIsProxyFieldSpecified = value;
                RaisePropertyChanged("CardNumberIsProxySpecified");
            }
        }
        
        [XmlAttributeAttribute()]
        public bool IsEMV {
            get {
                return this.isEMVField;
            }
            set {
                this.isEMVField = value;
                RaisePropertyChanged("IsEMV");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool IsEMVSpecified {
            get {
                return this.isEMVFieldSpecified;
            }
            set {
                this.isEMVFieldSpecified = value;
                RaisePropertyChanged("IsEMVSpecified");
            }
        }
        
        [XmlAttributeAttribute(DataType="integer")]
        public string IssueNumber {
            get {
                return this.issueNumberField;
            }
            set {
                this.issueNumberField = value;
                RaisePropertyChanged("IssueNumber");
            }
        }
    }
    
    [Serializable()]
    [GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class PaymentFormTypeTicket : object, System.ComponentModel.INotifyPropertyChanged {
        
        private PaymentFormTypeTicketConjunctionTicketNbr[] conjunctionTicketNbrField;
        
        private string ticketNumberField;
        
        private string originalTicketNumberField;
        
        private string originalIssuePlaceField;
        
        private System.DateTime originalIssueDateField;

        private bool originalIssueDateFieldSpecified;

        private string originalIssueIATAField;

        private string originalPaymentFormField;

        private PaymentFormTypeTicketCheckInhibitorType checkInhibitorTypeField;

        private bool checkInhibitorTypeFieldSpecified;

        private string[] couponRPHsField;

        private PaymentFormTypeTicketReroutingType reroutingTypeField;

        private bool reroutingTypeFieldSpecified;

        private string reasonForRerouteField;
        
        [XmlElementAttribute("ConjunctionTicketNbr", Order=0)]
        public PaymentFormTypeTicketConjunctionTicketNbr[] ConjunctionTicketNbr {
            get {
                return this.conjunctionTicketNbrField;
            }
            set {
                this.conjunctionTicketNbrField = value;
                RaisePropertyChanged("ConjunctionTicketNbr");
            }
        }
        
        [XmlAttributeAttribute()]
        public string TicketNumber {
            get {
                return this.ticketNumberField;
            }
            set {
                this.ticketNumberField = value;
                RaisePropertyChanged("TicketNumber");
            }
        }
        
        [XmlAttributeAttribute()]
        public string OriginalTicketNumber {
            get {
                return this.originalTicketNumberField;
            }
            set {
                this.originalTicketNumberField = value;
                RaisePropertyChanged("OriginalTicketNumber");
            }
        }
        
        [XmlAttributeAttribute()]
        public string OriginalIssuePlace {
            get {
                return this.originalIssuePlaceField;
            }
            set {
                this.originalIssuePlaceField = value;
                RaisePropertyChanged("OriginalIssuePlace");
            }
        }
        
        [XmlAttributeAttribute(DataType="date")]
        public System.DateTime OriginalIssueDate {
            get {
                return this.originalIssueDateField;
            }
            set {
                this.originalIssueDateField = value;
                RaisePropertyChanged("OriginalIssueDate");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool OriginalIssueDateSpecified {
            get {
                return this.originalIssueDateFieldSpecified;
            }
            set {
                this.originalIssueDateFieldSpecified = value;
                RaisePropertyChanged("OriginalIssueDateSpecified");
            }
        }
        
        [XmlAttributeAttribute()]
        public string OriginalIssueIATA {
            get {
                return this.originalIssueIATAField;
            }
            set {
                this.originalIssueIATAField = value;
                RaisePropertyChanged("OriginalIssueIATA");
            }
        }
        
        [XmlAttributeAttribute()]
        public string OriginalPaymentForm {
            get {
                return this.originalPaymentFormField;
            }
            set {
                this.originalPaymentFormField = value;
                RaisePropertyChanged("OriginalPaymentForm");
            }
        }
        
        [XmlAttributeAttribute()]
        public PaymentFormTypeTicketCheckInhibitorType CheckInhibitorType {
            get {
                return this.checkInhibitorTypeField;
            }
            set {
                this.checkInhibitorTypeField = value;
                RaisePropertyChanged("CheckInhibitorType");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool CheckInhibitorTypeSpecified {
            get {
                return this.checkInhibitorTypeFieldSpecified;
            }
            set {
                this.checkInhibitorTypeFieldSpecified = value;
                RaisePropertyChanged("CheckInhibitorTypeSpecified");
            }
        }
        
        [XmlAttributeAttribute()]
        public string[] CouponRPHs {
            get {
                return this.couponRPHsField;
            }
            set {
                this.couponRPHsField = value;
                RaisePropertyChanged("CouponRPHs");
            }
        }
        
        [XmlAttributeAttribute()]
        public PaymentFormTypeTicketReroutingType ReroutingType {
            get {
                return this.reroutingTypeField;
            }
            set {
                this.reroutingTypeField = value;
                RaisePropertyChanged("ReroutingType");
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ReroutingTypeSpecified {
            get {
                return this.reroutingTypeFieldSpecified;
            }
            set {
                this.reroutingTypeFieldSpecified = value;
                RaisePropertyChanged("ReroutingTypeSpecified");
            }
        }
        
        [XmlAttributeAttribute()]
        public string ReasonForReroute {
            get {
                return this.reasonForRerouteField;
            }
            set {
                this.reasonForRerouteField = value;
                RaisePropertyChanged("ReasonForReroute");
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

    [Serializable()]
    [GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class PaymentFormTypeTicketConjunctionTicketNbr : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] couponsField;
        
        private string valueField;
        
        [XmlAttributeAttribute()]
        public string[] Coupons {
            get {
                return this.couponsField;
            }
            set {
                this.couponsField = value;
                RaisePropertyChanged("Coupons");
            }
        }
        
        [XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                RaisePropertyChanged("Value");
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
