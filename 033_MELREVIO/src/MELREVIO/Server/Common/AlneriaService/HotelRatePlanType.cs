namespace MELREVIO.Server.Common.AlneriaService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opentravel.org/OTA/2003/05")]
    public class HotelRatePlanType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ArrayOfHotelRatePlanTypeDestinationSystemCodeDestinationSystemCode[] destinationSystemsCodeField;
        
        private HotelRatePlanTypeBookingRules bookingRulesField;
        
        private ArrayOfHotelRatePlanTypeRateRate[] ratesField;
        
        private ArrayOfHotelRatePlanTypeSupplementSupplement[] supplementsField;
        
        private ArrayOfHotelRatePlanTypeOfferOffer[] offersField;
        
        private ArrayOfHotelRatePlanTypeRatePlanShoulderRatePlanShoulder[] ratePlanShouldersField;
        
        private ArrayOfSellableProductsTypeSellableProductSellableProduct[] sellableProductsField;
        
        private HotelRatePlanTypeRatePlanLevelFee ratePlanLevelFeeField;
        
        private CommissionType commissionField;
        
        private ParagraphType[] descriptionField;
        
        private UniqueID_Type uniqueIDField;
        
        private HotelRatePlanTypeHotelRef hotelRefField;
        
        private string startField;
        
        private string durationField;
        
        private string endField;
        
        private string currencyCodeField;
        
        private string decimalPlacesField;
        
        private string ratePlanTypeField;
        
        private string ratePlanCodeField;

        private string ratePlanIDField;

        private bool ratePlanQualifierField;

        private bool ratePlanQualifierFieldSpecified;

        private string ratePlanCategoryField;

        private HotelRatePlanTypeRatePlanCodeType ratePlanCodeTypeField;

        private bool ratePlanCodeTypeFieldSpecified;

        private HotelRatePlanTypeRatePlanNotifType ratePlanNotifTypeField;

        private bool ratePlanNotifTypeFieldSpecified;

        private HotelRatePlanTypeRatePlanStatusType ratePlanStatusTypeField;

        private bool ratePlanStatusTypeFieldSpecified;

        private HotelRatePlanTypeRatePlanNotifScopeType ratePlanNotifScopeTypeField;

        private bool ratePlanNotifScopeTypeFieldSpecified;

        private bool isCommissionableField;

        private bool isCommissionableFieldSpecified;

        private bool rateReturnField;

        private bool rateReturnFieldSpecified;

        private bool yieldableIndicatorField;

        private bool yieldableIndicatorFieldSpecified;

        private string marketCodeField;

        private decimal yieldDeltaAmountField;

        private bool yieldDeltaAmountFieldSpecified;

        private bool inventoryAllocatedIndField;

        private bool inventoryAllocatedIndFieldSpecified;

        private bool restrictedDisplayIndicatorField;

        private bool restrictedDisplayIndicatorFieldSpecified;

        private bool earliestStartIndicatorField;

        private bool earliestStartIndicatorFieldSpecified;

        private bool latestEndIndicatorField;

        private bool latestEndIndicatorFieldSpecified;

        private string extraNightRatePlanCodeField;

        private string baseRatePlanCodeField;

        private decimal adjustedAmountField;

        private bool adjustedAmountFieldSpecified;

        private decimal adjustedPercentageField;

        private bool adjustedPercentageFieldSpecified;

        private decimal floorAmountField;

        private bool floorAmountFieldSpecified;

        private decimal ceilingAmountField;

        private bool ceilingAmountFieldSpecified;

        private bool adjustUpIndicatorField;

        private bool adjustUpIndicatorFieldSpecified;

        private string chargeTypeCodeField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DestinationSystemCode", IsNullable=false)]
        public ArrayOfHotelRatePlanTypeDestinationSystemCodeDestinationSystemCode[] DestinationSystemsCode {
            get {
                return this.destinationSystemsCodeField;
            }
            set {
                this.destinationSystemsCodeField = value;
                this.RaisePropertyChanged("DestinationSystemsCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HotelRatePlanTypeBookingRules BookingRules {
            get {
                return this.bookingRulesField;
            }
            set {
                this.bookingRulesField = value;
                this.RaisePropertyChanged("BookingRules");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Rate", IsNullable=false)]
        public ArrayOfHotelRatePlanTypeRateRate[] Rates {
            get {
                return this.ratesField;
            }
            set {
                this.ratesField = value;
                this.RaisePropertyChanged("Rates");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Supplement", IsNullable=false)]
        public ArrayOfHotelRatePlanTypeSupplementSupplement[] Supplements {
            get {
                return this.supplementsField;
            }
            set {
                this.supplementsField = value;
                this.RaisePropertyChanged("Supplements");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Offer", IsNullable=false)]
        public ArrayOfHotelRatePlanTypeOfferOffer[] Offers {
            get {
                return this.offersField;
            }
            set {
                this.offersField = value;
                this.RaisePropertyChanged("Offers");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("RatePlanShoulder", IsNullable=false)]
        public ArrayOfHotelRatePlanTypeRatePlanShoulderRatePlanShoulder[] RatePlanShoulders {
            get {
                return this.ratePlanShouldersField;
            }
            set {
                this.ratePlanShouldersField = value;
                this.RaisePropertyChanged("RatePlanShoulders");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("SellableProduct", IsNullable=false)]
        public ArrayOfSellableProductsTypeSellableProductSellableProduct[] SellableProducts {
            get {
                return this.sellableProductsField;
            }
            set {
                this.sellableProductsField = value;
                this.RaisePropertyChanged("SellableProducts");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public HotelRatePlanTypeRatePlanLevelFee RatePlanLevelFee {
            get {
                return this.ratePlanLevelFeeField;
            }
            set {
                this.ratePlanLevelFeeField = value;
                this.RaisePropertyChanged("RatePlanLevelFee");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public CommissionType Commission {
            get {
                return this.commissionField;
            }
            set {
                this.commissionField = value;
                this.RaisePropertyChanged("Commission");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Description", Order=9)]
        public ParagraphType[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public UniqueID_Type UniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
                this.RaisePropertyChanged("UniqueID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public HotelRatePlanTypeHotelRef HotelRef {
            get {
                return this.hotelRefField;
            }
            set {
                this.hotelRefField = value;
                this.RaisePropertyChanged("HotelRef");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("Start");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
                this.RaisePropertyChanged("Duration");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("End");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CurrencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
                this.RaisePropertyChanged("CurrencyCode");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
        public string DecimalPlaces {
            get {
                return this.decimalPlacesField;
            }
            set {
                this.decimalPlacesField = value;
                this.RaisePropertyChanged("DecimalPlaces");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RatePlanType {
            get {
                return this.ratePlanTypeField;
            }
            set {
                this.ratePlanTypeField = value;
                this.RaisePropertyChanged("RatePlanType");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RatePlanCode {
            get {
                return this.ratePlanCodeField;
            }
            set {
                this.ratePlanCodeField = value;
                this.RaisePropertyChanged("RatePlanCode");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RatePlanID {
            get {
                return this.ratePlanIDField;
            }
            set {
                this.ratePlanIDField = value;
                this.RaisePropertyChanged("RatePlanID");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RatePlanQualifier {
            get {
                return this.ratePlanQualifierField;
            }
            set {
                this.ratePlanQualifierField = value;
                this.RaisePropertyChanged("RatePlanQualifier");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RatePlanQualifierSpecified {
            get {
                return this.ratePlanQualifierFieldSpecified;
            }
            set {
                this.ratePlanQualifierFieldSpecified = value;
                this.RaisePropertyChanged("RatePlanQualifierSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RatePlanCategory {
            get {
                return this.ratePlanCategoryField;
            }
            set {
                this.ratePlanCategoryField = value;
                this.RaisePropertyChanged("RatePlanCategory");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HotelRatePlanTypeRatePlanCodeType RatePlanCodeType {
            get {
                return this.ratePlanCodeTypeField;
            }
            set {
                this.ratePlanCodeTypeField = value;
                this.RaisePropertyChanged("RatePlanCodeType");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RatePlanCodeTypeSpecified {
            get {
                return this.ratePlanCodeTypeFieldSpecified;
            }
            set {
                this.ratePlanCodeTypeFieldSpecified = value;
                this.RaisePropertyChanged("RatePlanCodeTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HotelRatePlanTypeRatePlanNotifType RatePlanNotifType {
            get {
                return this.ratePlanNotifTypeField;
            }
            set {
                this.ratePlanNotifTypeField = value;
                this.RaisePropertyChanged("RatePlanNotifType");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RatePlanNotifTypeSpecified {
            get {
                return this.ratePlanNotifTypeFieldSpecified;
            }
            set {
                this.ratePlanNotifTypeFieldSpecified = value;
                this.RaisePropertyChanged("RatePlanNotifTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HotelRatePlanTypeRatePlanStatusType RatePlanStatusType {
            get {
                return this.ratePlanStatusTypeField;
            }
            set {
                this.ratePlanStatusTypeField = value;
                this.RaisePropertyChanged("RatePlanStatusType");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RatePlanStatusTypeSpecified {
            get {
                return this.ratePlanStatusTypeFieldSpecified;
            }
            set {
                this.ratePlanStatusTypeFieldSpecified = value;
                this.RaisePropertyChanged("RatePlanStatusTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HotelRatePlanTypeRatePlanNotifScopeType RatePlanNotifScopeType {
            get {
                return this.ratePlanNotifScopeTypeField;
            }
            set {
                this.ratePlanNotifScopeTypeField = value;
                this.RaisePropertyChanged("RatePlanNotifScopeType");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RatePlanNotifScopeTypeSpecified {
            get {
                return this.ratePlanNotifScopeTypeFieldSpecified;
            }
            set {
                this.ratePlanNotifScopeTypeFieldSpecified = value;
                this.RaisePropertyChanged("RatePlanNotifScopeTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsCommissionable {
            get {
                return this.isCommissionableField;
            }
            set {
                this.isCommissionableField = value;
                this.RaisePropertyChanged("IsCommissionable");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCommissionableSpecified {
            get {
                return this.isCommissionableFieldSpecified;
            }
            set {
                this.isCommissionableFieldSpecified = value;
                this.RaisePropertyChanged("IsCommissionableSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RateReturn {
            get {
                return this.rateReturnField;
            }
            set {
                this.rateReturnField = value;
                this.RaisePropertyChanged("RateReturn");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RateReturnSpecified {
            get {
                return this.rateReturnFieldSpecified;
            }
            set {
                this.rateReturnFieldSpecified = value;
                this.RaisePropertyChanged("RateReturnSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool YieldableIndicator {
            get {
                return this.yieldableIndicatorField;
            }
            set {
                this.yieldableIndicatorField = value;
                this.RaisePropertyChanged("YieldableIndicator");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YieldableIndicatorSpecified {
            get {
                return this.yieldableIndicatorFieldSpecified;
            }
            set {
                this.yieldableIndicatorFieldSpecified = value;
                this.RaisePropertyChanged("YieldableIndicatorSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MarketCode {
            get {
                return this.marketCodeField;
            }
            set {
                this.marketCodeField = value;
                this.RaisePropertyChanged("MarketCode");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal YieldDeltaAmount {
            get {
                return this.yieldDeltaAmountField;
            }
            set {
                this.yieldDeltaAmountField = value;
                this.RaisePropertyChanged("YieldDeltaAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YieldDeltaAmountSpecified {
            get {
                return this.yieldDeltaAmountFieldSpecified;
            }
            set {
                this.yieldDeltaAmountFieldSpecified = value;
                this.RaisePropertyChanged("YieldDeltaAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool InventoryAllocatedInd {
            get {
                return this.inventoryAllocatedIndField;
            }
            set {
                this.inventoryAllocatedIndField = value;
                this.RaisePropertyChanged("InventoryAllocatedInd");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InventoryAllocatedIndSpecified {
            get {
                return this.inventoryAllocatedIndFieldSpecified;
            }
            set {
                this.inventoryAllocatedIndFieldSpecified = value;
                this.RaisePropertyChanged("InventoryAllocatedIndSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RestrictedDisplayIndicator {
            get {
                return this.restrictedDisplayIndicatorField;
            }
            set {
                this.restrictedDisplayIndicatorField = value;
                this.RaisePropertyChanged("RestrictedDisplayIndicator");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RestrictedDisplayIndicatorSpecified {
            get {
                return this.restrictedDisplayIndicatorFieldSpecified;
            }
            set {
                this.restrictedDisplayIndicatorFieldSpecified = value;
                this.RaisePropertyChanged("RestrictedDisplayIndicatorSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool EarliestStartIndicator {
            get {
                return this.earliestStartIndicatorField;
            }
            set {
                this.earliestStartIndicatorField = value;
                this.RaisePropertyChanged("EarliestStartIndicator");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EarliestStartIndicatorSpecified {
            get {
                return this.earliestStartIndicatorFieldSpecified;
            }
            set {
                this.earliestStartIndicatorFieldSpecified = value;
                this.RaisePropertyChanged("EarliestStartIndicatorSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool LatestEndIndicator {
            get {
                return this.latestEndIndicatorField;
            }
            set {
                this.latestEndIndicatorField = value;
                this.RaisePropertyChanged("LatestEndIndicator");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatestEndIndicatorSpecified {
            get {
                return this.latestEndIndicatorFieldSpecified;
            }
            set {
                this.latestEndIndicatorFieldSpecified = value;
                this.RaisePropertyChanged("LatestEndIndicatorSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExtraNightRatePlanCode {
            get {
                return this.extraNightRatePlanCodeField;
            }
            set {
                this.extraNightRatePlanCodeField = value;
                this.RaisePropertyChanged("ExtraNightRatePlanCode");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BaseRatePlanCode {
            get {
                return this.baseRatePlanCodeField;
            }
            set {
                this.baseRatePlanCodeField = value;
                this.RaisePropertyChanged("BaseRatePlanCode");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal AdjustedAmount {
            get {
                return this.adjustedAmountField;
            }
            set {
                this.adjustedAmountField = value;
                this.RaisePropertyChanged("AdjustedAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdjustedAmountSpecified {
            get {
                return this.adjustedAmountFieldSpecified;
            }
            set {
                this.adjustedAmountFieldSpecified = value;
                this.RaisePropertyChanged("AdjustedAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal AdjustedPercentage {
            get {
                return this.adjustedPercentageField;
            }
            set {
                this.adjustedPercentageField = value;
                this.RaisePropertyChanged("AdjustedPercentage");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdjustedPercentageSpecified {
            get {
                return this.adjustedPercentageFieldSpecified;
            }
            set {
                this.adjustedPercentageFieldSpecified = value;
                this.RaisePropertyChanged("AdjustedPercentageSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FloorAmount {
            get {
                return this.floorAmountField;
            }
            set {
                this.floorAmountField = value;
                this.RaisePropertyChanged("FloorAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FloorAmountSpecified {
            get {
                return this.floorAmountFieldSpecified;
            }
            set {
                this.floorAmountFieldSpecified = value;
                this.RaisePropertyChanged("FloorAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CeilingAmount {
            get {
                return this.ceilingAmountField;
            }
            set {
                this.ceilingAmountField = value;
                this.RaisePropertyChanged("CeilingAmount");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CeilingAmountSpecified {
            get {
                return this.ceilingAmountFieldSpecified;
            }
            set {
                this.ceilingAmountFieldSpecified = value;
                this.RaisePropertyChanged("CeilingAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AdjustUpIndicator {
            get {
                return this.adjustUpIndicatorField;
            }
            set {
                this.adjustUpIndicatorField = value;
                this.RaisePropertyChanged("AdjustUpIndicator");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdjustUpIndicatorSpecified {
            get {
                return this.adjustUpIndicatorFieldSpecified;
            }
            set {
                this.adjustUpIndicatorFieldSpecified = value;
                this.RaisePropertyChanged("AdjustUpIndicatorSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChargeTypeCode {
            get {
                return this.chargeTypeCodeField;
            }
            set {
                this.chargeTypeCodeField = value;
                this.RaisePropertyChanged("ChargeTypeCode");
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
