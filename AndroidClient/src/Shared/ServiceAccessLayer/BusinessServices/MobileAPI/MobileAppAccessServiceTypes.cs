#pragma warning disable 1591

namespace Shared.ServiceAccessLayer.BusinessServices.MobileAPI {
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://galleria.net/schema/mobileapi")]
    public partial class NotFoundFaultType {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://galleria.net/schema/mobileapi")]
    public partial class ContentFaultType {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://galleria.net/schema/mobileapi")]
    public partial class UseCountResponseType {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://galleria.net/schema/mobileapi")]
    public partial class LocalityType {
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid Id { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBaselineContentRequest", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class GetBaselineContentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=0)]
        public string Email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=1)]
        public System.Nullable<GenderType> Gender;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=2)]
        public System.Nullable<AgeRangeType> AgeRange;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=3)]
        public string LocalityId;
        
        public GetBaselineContentRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBaselineContentResponse", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class GetBaselineContentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=0)]
        public string Content;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=1)]
        public System.DateTime Timestamp;
        
        public GetBaselineContentResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDailyContentRequest", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class GetDailyContentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=0)]
        public string LocalityId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=1)]
        public System.DateTime Timestamp;
        
        public GetDailyContentRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDailyContentResponse", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class GetDailyContentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=0)]
        public string Content;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=1)]
        public System.DateTime Timestamp;
        
        public GetDailyContentResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateGuidFromUdidRequest", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class CreateGuidFromUdidRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=0)]
        public string Udid;
        
        public CreateGuidFromUdidRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateGuidFromUdidResponse", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class CreateGuidFromUdidResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=0)]
        public System.Guid Guid;
        
        public CreateGuidFromUdidResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLocalityListByZipcodeRequest", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class GetLocalityListByZipcodeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=0)]
        public string Zipcode;
        
        public GetLocalityListByZipcodeRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetLocalityListByZipcodeResponse", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class GetLocalityListByZipcodeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://galleria.net/schema/mobileapi", Order=0)]
        public LocalityType[] Localities;
        
        public GetLocalityListByZipcodeResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCouponUseCountRequest", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class GetCouponUseCountRequest {
        
        public GetCouponUseCountRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCouponUseCountResponse", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class GetCouponUseCountResponse {
        
        public GetCouponUseCountResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RedeemCouponRequest", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class RedeemCouponRequest {
        
        public RedeemCouponRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RedeemCouponResponse", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class RedeemCouponResponse {
        
        public RedeemCouponResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ReportError", WrapperNamespace="http://galleria.net/schema/mobileapi", IsWrapped=true)]
    public partial class ReportError {
        
        public ReportError() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetCouponUseCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetCouponUseCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetCouponUseCountResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetCouponUseCountResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetDailyContentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetDailyContentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetDailyContentResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetDailyContentResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetLocalityListByZipcodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetLocalityListByZipcodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetLocalityListByZipcodeResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetLocalityListByZipcodeResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBaselineContentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetBaselineContentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetBaselineContentResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((GetBaselineContentResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RedeemCouponCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public RedeemCouponCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public RedeemCouponResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((RedeemCouponResponse)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CreateGuidFromUdidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CreateGuidFromUdidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CreateGuidFromUdidResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CreateGuidFromUdidResponse)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
