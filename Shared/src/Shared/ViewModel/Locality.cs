/*
 * Supplies the user's locality id and name, preferring values from the platform and falling back
 * to stored settings.
 */
using PlatformRepo = Shared.DataAccessLayer.PlatformSpecificInfoRepository;
using FileRepo = Shared.DataAccessLayer.FileRepository;
using System;

namespace Shared.ViewModel
{
    public class Locality
    {
        private static volatile Locality _locality;
        private static object syncRoot = new Object();

        private Locality()
        {
        }

        /// <summary>
        /// Double-checked locking: the volatile field and the second null test under the lock
        /// create one instance even when threads race on first access.
        /// </summary>
        public static Locality Localty
        {
            get
            {
                if (_locality == null)
                {
                    lock (syncRoot)
                    {
                        if (_locality == null)
                        {
                            _locality = new Locality();
                        }
                    }
                }
                return _locality;
            }
        }

        public string Id
        {
            get
            {
                string locality_id = PlatformRepo.Repository.GetLocalityId();
                // A non-null platform value always wins, so a value saved through the setter is
                // returned only while the platform reports null. The stored object is cast to
                // string.
                if(locality_id == null) { return (string)FileRepo.Repository.GetSettingByKey("locality_id"); }
                return locality_id;
            }
            set { 
                FileRepo.Repository.SaveSettingByKey("locality_id", value);
            }
        }

        public string Name
        {
            get { 
                string locality_name = PlatformRepo.Repository.GetLocalityName();
                if(locality_name == null) { return (string)FileRepo.Repository.GetSettingByKey("locality_name"); }
                return locality_name;
            }
            set
            {
                FileRepo.Repository.SaveSettingByKey("locality_name", value);
            }
        }
    }
}
