/*
 * Declares the client's calls to the mobile service, split between awaitable methods that return a
 * value and request-object methods that return nothing.
 */
namespace Shared.ServiceAccessLayer.BusinessServices.MobileAPI
{
    using System;
    using System.Threading.Tasks;
    using Shared.Model;

    internal interface IMobileAPI
    {
        Task<Guid> CreateGuidFromUdidAsync(string udid);
        Task<string> GetBaselineContent(Locality locality, UserProfile profile);
        /// <summary>
        /// These void methods return no result, so callers cannot await them or read a reply from
        /// their return value.
        /// </summary>
        void GetCouponUseCount(GetCouponUseCountRequest request);
        void GetDailyContent(GetDailyContentRequest request);
        void GetLocalityListByZipcode(GetLocalityListByZipcodeRequest request);
        void RedeemCoupon(RedeemCouponRequest request);
        void ReportError(ReportError request);
    }
}
