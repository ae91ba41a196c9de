/*
 * Wraps the mobile API client for the rest of the app. The single instance reads the server
 * address once, and each call then builds a fresh client for that address. The two content calls
 * are asynchronous. Their completion handlers save the returned XML through the file repository,
 * store the timestamp on Base, release a DocumentDataContext signal and then run the caller's
 * progress-stop and navigation actions on the app side. GetLocalityList blocks until it has an
 * answer. The device id request only stores its result in the settings, where GetAppUniqueDeviceID
 * reads it later.
 */
namespace Shared.ServiceAccessLayer.BusinessServices.MobileAPI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Microsoft.AppCenter.Crashes;
    using Shared.DataAccessLayer;
    using Shared.ViewModel;

    /// <summary>
    /// Talks to the mobile API server for the device id, the user's profile and baseline content,
    /// and daily updates. The server's address is the service element of the platform document.
    /// </summary>
    public sealed class AppProfileRepository : IAppProfileRepository
    {
        #region Variables
        /// <summary>
        /// Volatile, so a thread that skips the lock in Repository sees the fully built instance.
        /// </summary>
        private static volatile AppProfileRepository _apr;
        private static object syncRoot = new object();

        private EndpointAddress address;
        #endregion

        /// <summary>
        /// Double-checked locking: the outer test avoids the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each building an instance.
        /// </summary>
        public static AppProfileRepository Repository
        {
            get
            {
                if (_apr == null)
                {
                    lock (syncRoot)
                    {
                        if (_apr == null)
                            _apr = new AppProfileRepository();
                    }
                }
                return _apr;
            }
        }

        private AppProfileRepository()
        {
            // The address is read only here, so it stays fixed for as long as this single instance
            // lives.
            var service = new DocumentDataContext().GetPlatformSpecificInfo().Root.Element("service");
            address = new EndpointAddress(service.Attribute("address").Value);
        }

        private MobileAppAccessServiceClient CreateClient()
        {
            // A new client per request, so each completion handler is attached to its own client
            // and fires only for that request.
            return new MobileAppAccessServiceClient(new BasicHttpBinding(), address);
        }

        /// <summary>
        /// Callbacks always run on the app side, whatever thread the answer came on.
        /// </summary>
        private static void RunAppSide(Action action)
        {
            // Null actions are skipped, so callers may pass null for any of the three callbacks.
            if (action != null)
                ServiceLayer.Context.Instance.RunAppSide(action);
        }

        private static void TrackError(Exception error, string operation)
        {
            Crashes.TrackError(error, new Dictionary<string, string> { { "Operation", operation } });
        }

        public void SaveUserProfileAndGetContent(UserProfile userProfile, Locality locality, Action navigateTo, Action progressStart, Action progressStop)
        {
            RunAppSide(progressStart);

            var request = new GetBaselineContentRequest();
            request.Email = userProfile.Email;
            // The gender text is matched to a GenderType name ignoring case; with no gender, the
            // request's Gender stays null.
            if (userProfile.Gender != null)
                request.Gender = (GenderType)Enum.Parse(typeof(GenderType), userProfile.Gender, true);
            // The profile's age ranges and the wire's are listed in the same order.
            int ageRange = Array.IndexOf(userProfile.AgeRangeValues, userProfile.AgeRange);
            // IndexOf gives -1 for an age range not in the list, which leaves AgeRange null; for
            // example, the second listed value gives index 1 and so the AgeRangeType with value 1.
            if (ageRange >= 0)
                request.AgeRange = (AgeRangeType)ageRange;
            request.LocalityId = locality.Id;

            var client = CreateClient();
            client.GetBaselineContentCompleted += (sender, e) =>
            {
                try
                {
                    // Error is tested first because reading e.Result on a failed call throws.
                    if (e.Error != null)
                    {
                        TrackError(e.Error, "GetBaselineContent");
                    }
                    else
                    {
                        // The baseline is written as Content.xml at the empty location, and the
                        // timestamp is stored only after that write returned.
                        FileRepository.Repository.SaveFileContentsByLocationAsString("", "Content.xml", e.Result.Content);
                        Base.CurrentBaselineTimestamp = e.Result.Timestamp;
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures of the write or of reading the result, so the finally block
                    // still runs its steps.
                    TrackError(ex, "GetBaselineContent");
                }
                finally
                {
                    // Set whatever the outcome, so code waiting on the baseline is released even
                    // after a failed call; progress stops before the caller navigates.
                    DocumentDataContext.BaselineSignal.Set();
                    RunAppSide(progressStop);
                    RunAppSide(navigateTo);
                }
            };
            // Returns at once; everything after progressStart happens in the handler.
            client.GetBaselineContentAsync(request);
        }

        public void CheckForDailyUpdate(Locality locality, DateTime timestamp, Action navigateTo, Action progressStart, Action progressStop)
        {
            RunAppSide(progressStart);

            var request = new GetDailyContentRequest();
            request.LocalityId = locality.Id;
            request.Timestamp = timestamp;

            var client = CreateClient();
            client.GetDailyContentCompleted += (sender, e) =>
            {
                try
                {
                    if (e.Error != null)
                    {
                        TrackError(e.Error, "GetDailyContent");
                    }
                    else if (e.Result.Content != null)
                    {
                        // This branch is reached only when Content is not null. With no update,
                        // nothing is written and the update timestamp keeps its old value.
                        FileRepository.Repository.SaveFileContentsByLocationAsString("", "Update.xml", e.Result.Content);
                        Base.CurrentUpdateTimestamp = e.Result.Timestamp;
                    }
                }
                catch (Exception ex)
                {
                    TrackError(ex, "GetDailyContent");
                }
                finally
                {
                    // Set with or without an update, so GetUpdateDocumentData never waits for
                    // nothing.
                    DocumentDataContext.UpdateSignal.Set();
                    RunAppSide(progressStop);
                    RunAppSide(navigateTo);
                }
            };
            client.GetDailyContentAsync(request);
        }

        public string[] GetGenderList()
        {
            return UserProfile.Profile.GenderValues;
        }

        public string[] GetAgeRangeList()
        {
            // This is the list whose positions SaveUserProfileAndGetContent maps to AgeRangeType,
            // so its order must match the wire enum.
            return UserProfile.Profile.AgeRangeValues;
        }

        /// <summary>
        /// Waits for the server's answer; no locality for a zipcode it doesn't know, or when it
        /// can't be reached.
        /// </summary>
        public Dictionary<string, Guid> GetLocalityList(string zipcode)
        {
            var request = new GetLocalityListByZipcodeRequest();
            request.Zipcode = zipcode;

            IMobileAppAccessService service = CreateClient();
            try
            {
                // Begin followed at once by End makes the call synchronous: the calling thread
                // blocks until the answer or a failure.
                var response = service.EndGetLocalityListByZipcode(service.BeginGetLocalityListByZipcode(request, null, null));
                // A missing list becomes an empty dictionary. Two localities with the same name
                // make ToDictionary throw, and the catch turns that into an empty result.
                return (response.Localities ?? new LocalityType[0]).ToDictionary(l => l.Name, l => l.Id);
            }
            catch (Exception ex)
            {
                TrackError(ex, "GetLocalityListByZipcode");
                return new Dictionary<string, Guid>();
            }
        }

        /// <summary>
        /// The Guid the server made for this device's UDID, kept in the settings as text; null
        /// until CreateAppUniqueDeviceID has had its answer.
        /// </summary>
        public Guid? GetAppUniqueDeviceID()
        {
            // A setting of another type also reads as null through the as cast.
            var id = FileRepository.Repository.GetSettingByKey("app_unique_device_id") as string;
            if (id == null)
                return null;
            // Throws if the stored text is not a Guid.
            return Guid.Parse(id);
        }

        public void CreateAppUniqueDeviceID()
        {
            var request = new CreateGuidFromUdidRequest();
            request.Udid = FileSystem.Context.Instance.GetUDID();

            var client = CreateClient();
            client.CreateGuidFromUdidCompleted += (sender, e) =>
            {
                if (e.Error != null)
                    TrackError(e.Error, "CreateGuidFromUdid");
                else
                    FileRepository.Repository.SaveSettingByKey("app_unique_device_id", e.Result.Guid.ToString());
            };
            // No callback or signal tells the caller when the id is stored, and after a failure
            // the setting stays unset.
            client.CreateGuidFromUdidAsync(request);
        }
    }
}
