namespace MELREVIO.Server.Common.AlneriaService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public enum OfferTypeFreeUpgradeUpgradeToInvCodeApplication {
        
        DoesNotApply,
        
        InvCode,
        
        InvGroupingCode,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opentravel.org/OTA/2003/05")]
    public enum OfficeLocationType {
        
        Main,
        
        Field,
        
        Division,
        
        Regional,
        
        Remote,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public enum OrganizationTypeShareMarketInd {
        
        Yes,
        
        No,
        
        Inherit,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public enum OrganizationTypeShareSynchInd {
        
        Yes,
        
        No,
        
        Inherit,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public enum OtherSrvcPrefTypeShareMarketInd {
        
        Yes,
        
        No,
        
        Inherit,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentravel.org/OTA/2003/05")]
    public enum OtherSrvcPrefTypeShareSynchInd {
        
        Yes,
        
        No,
        
        Inherit,
    }
}
namespace MELREVIO.Server.Common.AlneriaService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AlneriaService.PMSGatewayServiceSoap")]
    public interface PMSGatewayServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://htng.org/2014B/HTNG_ARIAndReservationPullService#RetrieveReservations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OrderStatusBaseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OffLocationServiceCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateQualifierType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleSegmentCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleResRSCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateUploadType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateAmountMessageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RestaurantType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HotelDescriptiveContentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FlightSegmentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RailPassengerCategoryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TextDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportationsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomRateType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomStayType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationGeneralType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CruisePackageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CabinOptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StreetNmbrType))]
        MELREVIO.Server.Common.AlneriaService.RetrieveReservationsResponse RetrieveReservations(MELREVIO.Server.Common.AlneriaService.RetrieveReservationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://htng.org/2014B/HTNG_ARIAndReservationPullService#UpdatePulledReservations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OrderStatusBaseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OffLocationServiceCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateQualifierType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleSegmentCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleResRSCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateUploadType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateAmountMessageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RestaurantType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HotelDescriptiveContentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FlightSegmentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RailPassengerCategoryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TextDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportationsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomRateType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomStayType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationGeneralType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CruisePackageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CabinOptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StreetNmbrType))]
        MELREVIO.Server.Common.AlneriaService.UpdatePulledReservationsResponse UpdatePulledReservations(MELREVIO.Server.Common.AlneriaService.UpdatePulledReservationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://htng.org/2014B/HTNG_ARIAndReservationPushService#OTA_HotelAvailNotifRQ", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OrderStatusBaseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OffLocationServiceCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateQualifierType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleSegmentCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleResRSCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateUploadType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateAmountMessageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RestaurantType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HotelDescriptiveContentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FlightSegmentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RailPassengerCategoryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TextDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportationsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomRateType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomStayType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationGeneralType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CruisePackageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CabinOptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StreetNmbrType))]
        MELREVIO.Server.Common.AlneriaService.OTA_HotelAvailNotifRQResponse OTA_HotelAvailNotifRQ(MELREVIO.Server.Common.AlneriaService.OTA_HotelAvailNotifRQRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://htng.org/2014B/HTNG_ARIAndReservationPushService#OTA_HotelInvCountNotifRQ", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OrderStatusBaseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OffLocationServiceCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateQualifierType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleSegmentCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleResRSCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateUploadType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateAmountMessageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RestaurantType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HotelDescriptiveContentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FlightSegmentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RailPassengerCategoryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TextDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportationsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomRateType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomStayType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationGeneralType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CruisePackageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CabinOptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StreetNmbrType))]
        MELREVIO.Server.Common.AlneriaService.OTA_HotelInvCountNotifRQResponse OTA_HotelInvCountNotifRQ(MELREVIO.Server.Common.AlneriaService.OTA_HotelInvCountNotifRQRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://htng.org/2014B/HTNG_ARIAndReservationPushService#OTA_HotelRatePlanNotifRQ", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OrderStatusBaseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OffLocationServiceCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateQualifierType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleSegmentCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleResRSCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateUploadType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateAmountMessageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RestaurantType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HotelDescriptiveContentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FlightSegmentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RailPassengerCategoryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TextDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportationsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomRateType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomStayType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationGeneralType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CruisePackageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CabinOptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StreetNmbrType))]
        MELREVIO.Server.Common.AlneriaService.OTA_HotelRatePlanNotifRQResponse OTA_HotelRatePlanNotifRQ(MELREVIO.Server.Common.AlneriaService.OTA_HotelRatePlanNotifRQRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://htng.org/2014B/HTNG_ARIAndReservationPushService#OTA_HotelStayInfoNotifRQ", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OrderStatusBaseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OffLocationServiceCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateQualifierType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleSegmentCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleResRSCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateUploadType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateAmountMessageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RestaurantType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HotelDescriptiveContentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FlightSegmentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RailPassengerCategoryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TextDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportationsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomRateType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomStayType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationGeneralType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CruisePackageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CabinOptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StreetNmbrType))]
        MELREVIO.Server.Common.AlneriaService.OTA_HotelStayInfoNotifRQResponse OTA_HotelStayInfoNotifRQ(MELREVIO.Server.Common.AlneriaService.OTA_HotelStayInfoNotifRQRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://htng.org/2014B/HTNG_ARIAndReservationPullService#RetrievepPrdInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OrderStatusBaseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OffLocationServiceCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateQualifierType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleSegmentCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleResRSCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateUploadType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateAmountMessageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RestaurantType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HotelDescriptiveContentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FlightSegmentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RailPassengerCategoryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TextDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportationsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomRateType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomStayType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationGeneralType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CruisePackageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CabinOptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StreetNmbrType))]
        MELREVIO.Server.Common.AlneriaService.PmsRetrivePrdInfoResponse PmsRetrivePrdInfo(MELREVIO.Server.Common.AlneriaService.PmsRetrivePrdInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://htng.org/2014B/HTNG_ARIAndReservationPullService#OTA_PrdNotifReportRQ", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OrderStatusBaseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OffLocationServiceCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateQualifierType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleSegmentCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleResRSCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateUploadType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateAmountMessageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RestaurantType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HotelDescriptiveContentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FlightSegmentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RailPassengerCategoryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TextDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportationsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomRateType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomStayType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationGeneralType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CruisePackageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CabinOptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StreetNmbrType))]
        MELREVIO.Server.Common.AlneriaService.UpdateRetrievedPrdStatusResponse UpdateRetrievedPrdStatus(MELREVIO.Server.Common.AlneriaService.UpdateRetrievedPrdStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://htng.org/2014B/HTNG_ARIAndReservationPushService#OrderCheckInNoticeRQ", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OrderStatusBaseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OffLocationServiceCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateQualifierType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleSegmentCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleResRSCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateUploadType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateAmountMessageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RestaurantType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HotelDescriptiveContentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FlightSegmentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RailPassengerCategoryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TextDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportationsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomRateType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomStayType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationGeneralType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CruisePackageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CabinOptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StreetNmbrType))]
        MELREVIO.Server.Common.AlneriaService.PmsInHouseNoticeResponse PmsInHouseNotice(MELREVIO.Server.Common.AlneriaService.PmsInHouseNoticeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://htng.org/2014B/HTNG_ARIAndReservationPushService#OrderApplyPaymentRQ", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OrderStatusBaseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OffLocationServiceCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateQualifierType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleSegmentCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleResRSCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateUploadType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateAmountMessageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RestaurantType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HotelDescriptiveContentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FlightSegmentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RailPassengerCategoryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TextDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportationsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomRateType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomStayType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationGeneralType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CruisePackageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CabinOptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StreetNmbrType))]
        MELREVIO.Server.Common.AlneriaService.PmsCheckedOutNoticeResponse PmsCheckedOutNotice(MELREVIO.Server.Common.AlneriaService.PmsCheckedOutNoticeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://htng.org/2014B/HTNG_ARIAndReservationPushService#OrderStatusPush", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OrderStatusBaseInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OffLocationServiceCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateQualifierType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleSegmentCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleResRSCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateUploadType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RateAmountMessageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RestaurantType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HotelDescriptiveContentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FlightSegmentBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RailPassengerCategoryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VehicleCoreType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VideoDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageItemType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TextDescriptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TransportationsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomRateType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RoomStayType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocationGeneralType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CruisePackageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CabinOptionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SailingInfoType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StreetNmbrType))]
        MELREVIO.Server.Common.AlneriaService.PmsOrderStatusPushResponse PmsOrderStatusPush(MELREVIO.Server.Common.AlneriaService.PmsOrderStatusPushRequest request);
    }

}
