/*
 * Exposes the user's email, gender and age range as settings stored under fixed keys, along with
 * the gender and age-range choices taken from the model.
 */
using System;
using FileRepo = Shared.DataAccessLayer.FileRepository;
using Model = Shared.Model;

namespace Shared.ViewModel
{
    public class UserProfile
    {
        private static volatile UserProfile _up;
        private static object syncRoot = new Object();

        private UserProfile()
        {
        }

        /// <summary>
        /// Double-checked locking with a volatile field creates one instance even when threads race
        /// on first access.
        /// </summary>
        public static UserProfile Profile
        {
            get
            {
                if (_up == null)
                {
                    lock (syncRoot)
                    {
                        if (_up == null)
                        {
                            _up = new UserProfile();
                        }
                    }
                }
                return _up;
            }
        }

        public string[] GenderValues
        {
            get
            {
                return Model.UserProfile.GenderValues;
            }

        }

        public string[] AgeRangeValues
        {
            get
            {
                return Model.UserProfile.AgeRangeValues;
            }
        }

        /// <summary>
        /// Reads and writes go straight to the settings store under up_email and nothing is cached
        /// here; the cast to string throws if a non-string value was stored.
        /// </summary>
        public string Email
        {
            get { 
                return (string)FileRepo.Repository.GetSettingByKey("up_email"); 
            }
            set
            {
                FileRepo.Repository.SaveSettingByKey("up_email", value);
            }
        }

        /// <summary>
        /// Writes are not checked against GenderValues, so any string is stored.
        /// </summary>
        public string Gender
        {
            get
            {
                return (string)FileRepo.Repository.GetSettingByKey("up_gender");
            }
            set
            {
                FileRepo.Repository.SaveSettingByKey("up_gender", value);
            }
        }

        /// <summary>
        /// Writes are not checked against AgeRangeValues, so any string is stored.
        /// </summary>
        public string AgeRange
        {
            get
            {
                return (string)FileRepo.Repository.GetSettingByKey("up_age_range");
            }
            set
            {
                FileRepo.Repository.SaveSettingByKey("up_age_range", value);
            }
        }
    }
}
