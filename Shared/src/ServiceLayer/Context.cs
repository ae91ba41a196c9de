/*
 * Declares the abstract service operations that shared code calls, exposed through a static
 * Instance that stays null until an implementation is assigned. The update and profile operations
 * return nothing. Instead they take callbacks to navigate and to start or stop a progress
 * indicator, so the implementation decides when each one runs.
 */
using System;
using System.Collections.Generic;
using Shared.ViewModel;

namespace ServiceLayer {
	public abstract class Context
	{
        public static Context Instance { get; set; }
        
        public abstract void SaveUserProfileAndGetContent(UserProfile userProfile, Locality locality, Action navigateTo, Action progressStart, Action progressStop);
        public abstract void CheckForDailyUpdate(Locality locality, DateTime timestamp, Action navigateTo, Action progressStart, Action progressStop);
        public abstract void RunAppSide(Action navigateTo);
        public abstract string[] GetGenderList();
        public abstract string[] GetAgeRangeList();
        public abstract Dictionary<string, Guid> GetLocalityList(string zipcode);
		/// <summary>
		/// The nullable return lets callers tell that no device id exists yet.
		/// CreateAppUniqueDeviceID is the paired operation that makes one.
		/// </summary>
		public abstract Guid? GetAppUniqueDeviceID();
		public abstract void CreateAppUniqueDeviceID();
        public abstract void SaveLocality(Guid localityId);
        public abstract Guid GetLocality();
        public abstract UserProfile GetUserProfile();
    }

}
