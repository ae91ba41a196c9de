namespace Shared.ServiceAccessLayer.BusinessServices.MobileAPI
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Shared.ViewModel;
    using Task = System.Threading.Tasks.Task;

    [GeneratedCode("SlSvcUtil", "5.0.61118.0")]
    [XmlType(Namespace = "http://provider.example/schema/common")]
    public enum AgeRangeType
    {
        [XmlEnum("13 to 17")]
        Item13to17,

        [XmlEnum("18 to 24")]
        Item18to24,

        [XmlEnum("25 to 34")]
        Item25to34,

        [XmlEnum("35 to 44")]
        Item35to44,

        [XmlEnum("45 to 54")]
        Item45to54,

        [XmlEnum("55 to 64")]
        Item55to64,

        [XmlEnum("65+")]
        Item65
    }

    [GeneratedCode("SlSvcUtil", "5.0.61118.0")]
    [XmlType(Namespace = "http://provider.example/schema/common")]
    public enum GenderType
    {
        male,

        female
    }

    internal interface IAppProfileRepository
    {
        void SaveUserProfileAndGetContent(UserProfile userProfile, Locality locality, Action navigateTo, Action progressStart, Action progressStop);
        void CheckForDailyUpdate(Locality locality, DateTime timestamp, Action navigateTo, Action progressStart, Action progressStop);
        string[] GetGenderList();
        string[] GetAgeRangeList();
        Dictionary<string, Guid> GetLocalityList(string zipcode);
        Guid? GetAppUniqueDeviceID();
        void CreateAppUniqueDeviceID();
    }
}
