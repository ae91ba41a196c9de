#pragma warning disable 1591

namespace Shared.ServiceAccessLayer.BusinessServices.MobileAPI {
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://galleria.net/contract/mobileapi", ConfigurationName="Shared.ServiceAccessLayer.BusinessServices.MobileAPI.IMobileAppAccessSer" +
        "vice")]
    public interface IMobileAppAccessService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://galleria.net/getCouponUseCount/request", ReplyAction="http://galleria.net/contract/mobileapi/IMobileAppAccessService/GetCouponUseCountResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.NotFoundFaultType), Action="http://galleria.net/getCouponUseCount/request", Name="NotFoundFault", Namespace="http://galleria.net/schema/mobileapi")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetCouponUseCount(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.GetCouponUseCountRequest request, System.AsyncCallback callback, object asyncState);
        
        Shared.ServiceAccessLayer.BusinessServices.MobileAPI.GetCouponUseCountResponse EndGetCouponUseCount(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://galleria.net/getDailyContent/request", ReplyAction="http://galleria.net/contract/mobileapi/IMobileAppAccessService/GetDailyContentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.NotFoundFaultType), Action="http://galleria.net/getDailyContent/request", Name="NotFoundFault", Namespace="http://galleria.net/schema/mobileapi")]
        [System.ServiceModel.FaultContractAttribute(typeof(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.ContentFaultType), Action="http://galleria.net/getDailyContent/request", Name="ContentFault", Namespace="http://galleria.net/schema/mobileapi")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetDailyContent(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.GetDailyContentRequest request, System.AsyncCallback callback, object asyncState);
        
        Shared.ServiceAccessLayer.BusinessServices.MobileAPI.GetDailyContentResponse EndGetDailyContent(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://galleria.net/getLocalityListByZipcode/request", ReplyAction="http://galleria.net/contract/mobileapi/IMobileAppAccessService/GetLocalityListByZipcodeRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.NotFoundFaultType), Action="http://galleria.net/getLocalityListByZipcode/request", Name="NotFoundFault", Namespace="http://galleria.net/schema/mobileapi")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetLocalityListByZipcode(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.GetLocalityListByZipcodeRequest request, System.AsyncCallback callback, object asyncState);
        
        Shared.ServiceAccessLayer.BusinessServices.MobileAPI.GetLocalityListByZipcodeResponse EndGetLocalityListByZipcode(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://galleria.net/GetBaselineContent/request", ReplyAction="http://galleria.net/contract/mobileapi/IMobileAppAccessService/GetBaselineContentRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.NotFoundFaultType), Action="http://galleria.net/GetBaselineContent/request", Name="NotFoundFault", Namespace="http://galleria.net/schema/mobileapi")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetBaselineContent(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.GetBaselineContentRequest request, System.AsyncCallback callback, object asyncState);
        
        Shared.ServiceAccessLayer.BusinessServices.MobileAPI.GetBaselineContentResponse EndGetBaselineContent(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://galleria.net/redeemCoupon/request", ReplyAction="http://galleria.net/contract/mobileapi/IMobileAppAccessService/RedeemCouponResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.NotFoundFaultType), Action="http://galleria.net/redeemCoupon/request", Name="NotFoundFault", Namespace="http://galleria.net/schema/mobileapi")]
        [System.ServiceModel.FaultContractAttribute(typeof(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.UseCountResponseType), Action="http://galleria.net/redeemCoupon/request", Name="BadCodeFault", Namespace="http://galleria.net/schema/mobileapi")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginRedeemCoupon(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.RedeemCouponRequest request, System.AsyncCallback callback, object asyncState);
        
        Shared.ServiceAccessLayer.BusinessServices.MobileAPI.RedeemCouponResponse EndRedeemCoupon(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://galleria.net/createGuidFromUdid/request", ReplyAction="http://galleria.net/contract/mobileapi/IMobileAppAccessService/CreateGuidFromUdidResponse" +
            "")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginCreateGuidFromUdid(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.CreateGuidFromUdidRequest request, System.AsyncCallback callback, object asyncState);
        
        Shared.ServiceAccessLayer.BusinessServices.MobileAPI.CreateGuidFromUdidResponse EndCreateGuidFromUdid(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://galleria.net/reportError/request")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginReportError(Shared.ServiceAccessLayer.BusinessServices.MobileAPI.ReportError request, System.AsyncCallback callback, object asyncState);
        
        void EndReportError(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
