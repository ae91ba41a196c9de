/*
 * Adapts the shared service-layer context to an Android activity. Profile saving, daily update
 * checks and the device-ID calls are passed straight to the AppProfileRepository singleton.
 * RunAppSide moves callbacks onto the owning activity's UI thread.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Widget;

using Shared.ServiceAccessLayer.BusinessServices.MobileAPI;
using Shared.ViewModel;


namespace AndroidClient 
{
    internal class AndroidServiceAccessLayerContext : ServiceLayer.Context
    {
        /// <summary>
        /// The activity whose UI thread RunAppSide posts to. It is held for as long as this context
        /// lives.
        /// </summary>
        private readonly Activity owner;

        public AndroidServiceAccessLayerContext(Activity owner)
            : base()
        {
            this.owner = owner;
        }

        /// <summary>
        /// The callbacks go through untouched, so the repository decides when navigateTo,
        /// progressStart and progressStop run and on which thread they run.
        /// </summary>
        public override void SaveUserProfileAndGetContent(UserProfile userProfile, Locality locality, Action navigateTo, Action progressStart, Action progressStop)
        {
            AppProfileRepository.Repository.SaveUserProfileAndGetContent(userProfile, locality, navigateTo, progressStart, progressStop);
        }

        /// <summary>
        /// The timestamp goes to the repository unchanged, and the repository compares it when
        /// deciding whether an update is due.
        /// </summary>
        public override void CheckForDailyUpdate(Locality locality, DateTime timestamp, Action navigateTo, Action progressStart, Action progressStop)
        {
            AppProfileRepository.Repository.CheckForDailyUpdate(locality, timestamp, navigateTo, progressStart, progressStop);
        }

        /// <summary>
        /// RunOnUiThread runs the action at once when called on the UI thread and otherwise queues
        /// it there. Callbacks from background work that touch views must come through here.
        /// </summary>
        public override void RunAppSide(Action action)
        {
            this.owner.RunOnUiThread(action);
        }

        #region Profile functions
        public override string[] GetGenderList()
        {
            throw new NotImplementedException();
        }

        public override string[] GetAgeRangeList()
        {
            throw new NotImplementedException();
        }

        public override Dictionary<string, Guid> GetLocalityList(string zipcode)
        {
            throw new NotImplementedException();
        }
        #endregion

        public override Guid? GetAppUniqueDeviceID()
        {
            return AppProfileRepository.Repository.GetAppUniqueDeviceID();
        }

        public override void CreateAppUniqueDeviceID()
        {
            AppProfileRepository.Repository.CreateAppUniqueDeviceID();
        }

        public override void SaveLocality(Guid localityId)
        {
            throw new NotImplementedException();
        }

        public override Guid GetLocality()
        {
            throw new NotImplementedException();
        }

        public override UserProfile GetUserProfile()
        {
            throw new NotImplementedException();
        }
    }
}
