namespace Shared.ServiceAccessLayer.BusinessServices.MobileAPI {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MobileAppAccessServiceClient : System.ServiceModel.ClientBase<IMobileAppAccessService>, IMobileAppAccessService {
        private System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate onBeginGetCouponUseCountDelegate;
        
        private System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate onEndGetCouponUseCountDelegate;

        private System.Threading.SendOrPostCallback onGetCouponUseCountCompletedDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate onBeginGetDailyContentDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate onEndGetDailyContentDelegate;

        private System.Threading.SendOrPostCallback onGetDailyContentCompletedDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate onBeginGetLocalityListByZipcodeDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate onEndGetLocalityListByZipcodeDelegate;

        private System.Threading.SendOrPostCallback onGetLocalityListByZipcodeCompletedDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate onBeginGetBaselineContentDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate onEndGetBaselineContentDelegate;

        private System.Threading.SendOrPostCallback onGetBaselineContentCompletedDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate onBeginRedeemCouponDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate onEndRedeemCouponDelegate;

        private System.Threading.SendOrPostCallback onRedeemCouponCompletedDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate onBeginCreateGuidFromUdidDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate onEndCreateGuidFromUdidDelegate;

        private System.Threading.SendOrPostCallback onCreateGuidFromUdidCompletedDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate onBeginReportErrorDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate onEndReportErrorDelegate;

        private System.Threading.SendOrPostCallback onReportErrorCompletedDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate onBeginOpenDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate onEndOpenDelegate;

        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate onBeginCloseDelegate;

        private System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate onEndCloseDelegate;

        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        public MobileAppAccessServiceClient() {
        }
        
        public MobileAppAccessServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<GetCouponUseCountCompletedEventArgs> GetCouponUseCountCompleted;
        
        public event System.EventHandler<GetDailyContentCompletedEventArgs> GetDailyContentCompleted;
        
        public event System.EventHandler<GetLocalityListByZipcodeCompletedEventArgs> GetLocalityListByZipcodeCompleted;
        
        public event System.EventHandler<GetBaselineContentCompletedEventArgs> GetBaselineContentCompleted;
        
        public event System.EventHandler<RedeemCouponCompletedEventArgs> RedeemCouponCompleted;
        
        public event System.EventHandler<CreateGuidFromUdidCompletedEventArgs> CreateGuidFromUdidCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ReportErrorCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IMobileAppAccessService.BeginGetCouponUseCount(GetCouponUseCountRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCouponUseCount(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCouponUseCountResponse IMobileAppAccessService.EndGetCouponUseCount(System.IAsyncResult result) {
            return base.Channel.EndGetCouponUseCount(result);
        }
        
        private System.IAsyncResult OnBeginGetCouponUseCount(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetCouponUseCountRequest request = ((GetCouponUseCountRequest)(inValues[0]));
            return ((IMobileAppAccessService)(this)).BeginGetCouponUseCount(request, callback, asyncState);
        }
        
        private object[] OnEndGetCouponUseCount(System.IAsyncResult result) {
            GetCouponUseCountResponse retVal = ((IMobileAppAccessService)(this)).EndGetCouponUseCount(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCouponUseCountCompleted(object state) {
            if ((this.GetCouponUseCountCompleted != null)) {
                System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCouponUseCountCompleted(this, new GetCouponUseCountCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCouponUseCountAsync(GetCouponUseCountRequest request) {
            this.GetCouponUseCountAsync(request, null);
        }
        
        public void GetCouponUseCountAsync(GetCouponUseCountRequest request, object userState) {
            if ((this.onBeginGetCouponUseCountDelegate == null)) {
                this.onBeginGetCouponUseCountDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate(this.OnBeginGetCouponUseCount);
            }
            if ((this.onEndGetCouponUseCountDelegate == null)) {
                this.onEndGetCouponUseCountDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate(this.OnEndGetCouponUseCount);
            }
            if ((this.onGetCouponUseCountCompletedDelegate == null)) {
                this.onGetCouponUseCountCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCouponUseCountCompleted);
            }
            base.InvokeAsync(this.onBeginGetCouponUseCountDelegate, new object[] {
                        request}, this.onEndGetCouponUseCountDelegate, this.onGetCouponUseCountCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IMobileAppAccessService.BeginGetDailyContent(GetDailyContentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDailyContent(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDailyContentResponse IMobileAppAccessService.EndGetDailyContent(System.IAsyncResult result) {
            return base.Channel.EndGetDailyContent(result);
        }
        
        private System.IAsyncResult OnBeginGetDailyContent(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetDailyContentRequest request = ((GetDailyContentRequest)(inValues[0]));
            return ((IMobileAppAccessService)(this)).BeginGetDailyContent(request, callback, asyncState);
        }
        
        private object[] OnEndGetDailyContent(System.IAsyncResult result) {
            GetDailyContentResponse retVal = ((IMobileAppAccessService)(this)).EndGetDailyContent(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDailyContentCompleted(object state) {
            if ((this.GetDailyContentCompleted != null)) {
                System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDailyContentCompleted(this, new GetDailyContentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDailyContentAsync(GetDailyContentRequest request) {
            this.GetDailyContentAsync(request, null);
        }
        
        public void GetDailyContentAsync(GetDailyContentRequest request, object userState) {
            if ((this.onBeginGetDailyContentDelegate == null)) {
                this.onBeginGetDailyContentDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate(this.OnBeginGetDailyContent);
            }
            if ((this.onEndGetDailyContentDelegate == null)) {
                this.onEndGetDailyContentDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate(this.OnEndGetDailyContent);
            }
            if ((this.onGetDailyContentCompletedDelegate == null)) {
                this.onGetDailyContentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDailyContentCompleted);
            }
            base.InvokeAsync(this.onBeginGetDailyContentDelegate, new object[] {
                        request}, this.onEndGetDailyContentDelegate, this.onGetDailyContentCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IMobileAppAccessService.BeginGetLocalityListByZipcode(GetLocalityListByZipcodeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetLocalityListByZipcode(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLocalityListByZipcodeResponse IMobileAppAccessService.EndGetLocalityListByZipcode(System.IAsyncResult result) {
            return base.Channel.EndGetLocalityListByZipcode(result);
        }
        
        private System.IAsyncResult OnBeginGetLocalityListByZipcode(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetLocalityListByZipcodeRequest request = ((GetLocalityListByZipcodeRequest)(inValues[0]));
            return ((IMobileAppAccessService)(this)).BeginGetLocalityListByZipcode(request, callback, asyncState);
        }
        
        private object[] OnEndGetLocalityListByZipcode(System.IAsyncResult result) {
            GetLocalityListByZipcodeResponse retVal = ((IMobileAppAccessService)(this)).EndGetLocalityListByZipcode(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetLocalityListByZipcodeCompleted(object state) {
            if ((this.GetLocalityListByZipcodeCompleted != null)) {
                System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetLocalityListByZipcodeCompleted(this, new GetLocalityListByZipcodeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetLocalityListByZipcodeAsync(GetLocalityListByZipcodeRequest request) {
            this.GetLocalityListByZipcodeAsync(request, null);
        }
        
        public void GetLocalityListByZipcodeAsync(GetLocalityListByZipcodeRequest request, object userState) {
            if ((this.onBeginGetLocalityListByZipcodeDelegate == null)) {
                this.onBeginGetLocalityListByZipcodeDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate(this.OnBeginGetLocalityListByZipcode);
            }
            if ((this.onEndGetLocalityListByZipcodeDelegate == null)) {
                this.onEndGetLocalityListByZipcodeDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate(this.OnEndGetLocalityListByZipcode);
            }
            if ((this.onGetLocalityListByZipcodeCompletedDelegate == null)) {
                this.onGetLocalityListByZipcodeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLocalityListByZipcodeCompleted);
            }
            base.InvokeAsync(this.onBeginGetLocalityListByZipcodeDelegate, new object[] {
                        request}, this.onEndGetLocalityListByZipcodeDelegate, this.onGetLocalityListByZipcodeCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IMobileAppAccessService.BeginGetBaselineContent(GetBaselineContentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBaselineContent(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBaselineContentResponse IMobileAppAccessService.EndGetBaselineContent(System.IAsyncResult result) {
            return base.Channel.EndGetBaselineContent(result);
        }
        
        private System.IAsyncResult OnBeginGetBaselineContent(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetBaselineContentRequest request = ((GetBaselineContentRequest)(inValues[0]));
            return ((IMobileAppAccessService)(this)).BeginGetBaselineContent(request, callback, asyncState);
        }
        
        private object[] OnEndGetBaselineContent(System.IAsyncResult result) {
            GetBaselineContentResponse retVal = ((IMobileAppAccessService)(this)).EndGetBaselineContent(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBaselineContentCompleted(object state) {
            if ((this.GetBaselineContentCompleted != null)) {
                System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBaselineContentCompleted(this, new GetBaselineContentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBaselineContentAsync(GetBaselineContentRequest request) {
            this.GetBaselineContentAsync(request, null);
        }
        
        public void GetBaselineContentAsync(GetBaselineContentRequest request, object userState) {
            if ((this.onBeginGetBaselineContentDelegate == null)) {
                this.onBeginGetBaselineContentDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate(this.OnBeginGetBaselineContent);
            }
            if ((this.onEndGetBaselineContentDelegate == null)) {
                this.onEndGetBaselineContentDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate(this.OnEndGetBaselineContent);
            }
            if ((this.onGetBaselineContentCompletedDelegate == null)) {
                this.onGetBaselineContentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBaselineContentCompleted);
            }
            base.InvokeAsync(this.onBeginGetBaselineContentDelegate, new object[] {
                        request}, this.onEndGetBaselineContentDelegate, this.onGetBaselineContentCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IMobileAppAccessService.BeginRedeemCoupon(RedeemCouponRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRedeemCoupon(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RedeemCouponResponse IMobileAppAccessService.EndRedeemCoupon(System.IAsyncResult result) {
            return base.Channel.EndRedeemCoupon(result);
        }
        
        private System.IAsyncResult OnBeginRedeemCoupon(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RedeemCouponRequest request = ((RedeemCouponRequest)(inValues[0]));
            return ((IMobileAppAccessService)(this)).BeginRedeemCoupon(request, callback, asyncState);
        }
        
        private object[] OnEndRedeemCoupon(System.IAsyncResult result) {
            RedeemCouponResponse retVal = ((IMobileAppAccessService)(this)).EndRedeemCoupon(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRedeemCouponCompleted(object state) {
            if ((this.RedeemCouponCompleted != null)) {
                System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs)(state));
                this.RedeemCouponCompleted(this, new RedeemCouponCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RedeemCouponAsync(RedeemCouponRequest request) {
            this.RedeemCouponAsync(request, null);
        }
        
        public void RedeemCouponAsync(RedeemCouponRequest request, object userState) {
            if ((this.onBeginRedeemCouponDelegate == null)) {
                this.onBeginRedeemCouponDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate(this.OnBeginRedeemCoupon);
            }
            if ((this.onEndRedeemCouponDelegate == null)) {
                this.onEndRedeemCouponDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate(this.OnEndRedeemCoupon);
            }
            if ((this.onRedeemCouponCompletedDelegate == null)) {
                this.onRedeemCouponCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRedeemCouponCompleted);
            }
            base.InvokeAsync(this.onBeginRedeemCouponDelegate, new object[] {
                        request}, this.onEndRedeemCouponDelegate, this.onRedeemCouponCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IMobileAppAccessService.BeginCreateGuidFromUdid(CreateGuidFromUdidRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateGuidFromUdid(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateGuidFromUdidResponse IMobileAppAccessService.EndCreateGuidFromUdid(System.IAsyncResult result) {
            return base.Channel.EndCreateGuidFromUdid(result);
        }
        
        private System.IAsyncResult OnBeginCreateGuidFromUdid(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CreateGuidFromUdidRequest request = ((CreateGuidFromUdidRequest)(inValues[0]));
            return ((IMobileAppAccessService)(this)).BeginCreateGuidFromUdid(request, callback, asyncState);
        }
        
        private object[] OnEndCreateGuidFromUdid(System.IAsyncResult result) {
            CreateGuidFromUdidResponse retVal = ((IMobileAppAccessService)(this)).EndCreateGuidFromUdid(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateGuidFromUdidCompleted(object state) {
            if ((this.CreateGuidFromUdidCompleted != null)) {
                System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateGuidFromUdidCompleted(this, new CreateGuidFromUdidCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateGuidFromUdidAsync(CreateGuidFromUdidRequest request) {
            this.CreateGuidFromUdidAsync(request, null);
        }
        
        public void CreateGuidFromUdidAsync(CreateGuidFromUdidRequest request, object userState) {
            if ((this.onBeginCreateGuidFromUdidDelegate == null)) {
                this.onBeginCreateGuidFromUdidDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate(this.OnBeginCreateGuidFromUdid);
            }
            if ((this.onEndCreateGuidFromUdidDelegate == null)) {
                this.onEndCreateGuidFromUdidDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate(this.OnEndCreateGuidFromUdid);
            }
            if ((this.onCreateGuidFromUdidCompletedDelegate == null)) {
                this.onCreateGuidFromUdidCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateGuidFromUdidCompleted);
            }
            base.InvokeAsync(this.onBeginCreateGuidFromUdidDelegate, new object[] {
                        request}, this.onEndCreateGuidFromUdidDelegate, this.onCreateGuidFromUdidCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IMobileAppAccessService.BeginReportError(ReportError request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReportError(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void IMobileAppAccessService.EndReportError(System.IAsyncResult result) {
            base.Channel.EndReportError(result);
        }
        
        private System.IAsyncResult OnBeginReportError(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ReportError request = ((ReportError)(inValues[0]));
            return ((IMobileAppAccessService)(this)).BeginReportError(request, callback, asyncState);
        }
        
        private object[] OnEndReportError(System.IAsyncResult result) {
            ((IMobileAppAccessService)(this)).EndReportError(result);
            return null;
        }
        
        private void OnReportErrorCompleted(object state) {
            if ((this.ReportErrorCompleted != null)) {
                System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs)(state));
                this.ReportErrorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReportErrorAsync(ReportError request) {
            this.ReportErrorAsync(request, null);
        }
        
        public void ReportErrorAsync(ReportError request, object userState) {
            if ((this.onBeginReportErrorDelegate == null)) {
                this.onBeginReportErrorDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate(this.OnBeginReportError);
            }
            if ((this.onEndReportErrorDelegate == null)) {
                this.onEndReportErrorDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate(this.OnEndReportError);
            }
            if ((this.onReportErrorCompletedDelegate == null)) {
                this.onReportErrorCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReportErrorCompleted);
            }
            base.InvokeAsync(this.onBeginReportErrorDelegate, new object[] {
                        request}, this.onEndReportErrorDelegate, this.onReportErrorCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IMobileAppAccessService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IMobileAppAccessService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IMobileAppAccessService CreateChannel() {
            return new MobileAppAccessServiceClientChannel(this);
        }
        
        private class MobileAppAccessServiceClientChannel : System.ServiceModel.ClientBase<IMobileAppAccessService>.ChannelBase<IMobileAppAccessService>, IMobileAppAccessService {
            
            public MobileAppAccessServiceClientChannel(System.ServiceModel.ClientBase<IMobileAppAccessService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetCouponUseCount(GetCouponUseCountRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetCouponUseCount", _args, callback, asyncState);
                return _result;
            }
            
            public GetCouponUseCountResponse EndGetCouponUseCount(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetCouponUseCountResponse _result = ((GetCouponUseCountResponse)(base.EndInvoke("GetCouponUseCount", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDailyContent(GetDailyContentRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetDailyContent", _args, callback, asyncState);
                return _result;
            }
            
            public GetDailyContentResponse EndGetDailyContent(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetDailyContentResponse _result = ((GetDailyContentResponse)(base.EndInvoke("GetDailyContent", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetLocalityListByZipcode(GetLocalityListByZipcodeRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetLocalityListByZipcode", _args, callback, asyncState);
                return _result;
            }
            
            public GetLocalityListByZipcodeResponse EndGetLocalityListByZipcode(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetLocalityListByZipcodeResponse _result = ((GetLocalityListByZipcodeResponse)(base.EndInvoke("GetLocalityListByZipcode", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetBaselineContent(GetBaselineContentRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetBaselineContent", _args, callback, asyncState);
                return _result;
            }
            
            public GetBaselineContentResponse EndGetBaselineContent(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetBaselineContentResponse _result = ((GetBaselineContentResponse)(base.EndInvoke("GetBaselineContent", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRedeemCoupon(RedeemCouponRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("RedeemCoupon", _args, callback, asyncState);
                return _result;
            }
            
            public RedeemCouponResponse EndRedeemCoupon(System.IAsyncResult result) {
                object[] _args = new object[0];
                RedeemCouponResponse _result = ((RedeemCouponResponse)(base.EndInvoke("RedeemCoupon", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCreateGuidFromUdid(CreateGuidFromUdidRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("CreateGuidFromUdid", _args, callback, asyncState);
                return _result;
            }
            
            public CreateGuidFromUdidResponse EndCreateGuidFromUdid(System.IAsyncResult result) {
                object[] _args = new object[0];
                CreateGuidFromUdidResponse _result = ((CreateGuidFromUdidResponse)(base.EndInvoke("CreateGuidFromUdid", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginReportError(ReportError request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("ReportError", _args, callback, asyncState);
                return _result;
            }
            
            public void EndReportError(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("ReportError", _args, result);
            }
        }
    }
}
