/*
 * Drives the app's Base service flow and checks what it leaves behind. Each test assigns a
 * Base.Callbacks set to one of Base's Continue properties on the device thread, then reads back
 * files in the app storage, Base's timestamp and device id, and reports recorded through
 * AppCenter. The server answers from the copied server data folder, so tests either compare
 * against those files or edit them and restore them. RunCallbacks is the common path: it records
 * the callback order and blocks until navigateTo runs. Static state such as UserProfile.Profile
 * and Base's values is shared by every test in the collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Microsoft.AppCenter;
using Shared.DataAccessLayer;
using Shared.ViewModel;
using Xunit;

namespace AndroidClient.Tests
{
    /// <summary>
    /// Jobs 12 to 14: the device id, the profile and baseline content, and the daily update, through
    /// Base with the app started on the device and the mobile API stand-in answering.
    /// </summary>
    [Collection("app on device")]
    public class ServiceLayerTests
    {
        /// <summary>
        /// Shared fixture, used here for the server data folder, the app storage path and the
        /// phone.
        /// </summary>
        private readonly AppOnDevice app;

        public ServiceLayerTests(AppOnDevice app)
        {
            this.app = app;
        }

        /// <summary>
        /// Builds callbacks that log their names in call order, runs trigger with them on the
        /// device, and returns the log once navigateTo has fired.
        /// </summary>
        private List<string> RunCallbacks(Action<Base.Callbacks> trigger)
        {
            var calls = new List<string>();
            // The flow can finish after Run returns, so the test thread waits on this event, which
            // navigateTo sets.
            using (var navigated = new ManualResetEventSlim())
            {
                // The assignment happens inside Device.Run so it executes on the device; what
                // follows it is up to Base.
                app.Phone.Device.Run(() => trigger(new Base.Callbacks(
                    () => { calls.Add("navigateTo"); navigated.Set(); },
                    () => calls.Add("progressStart"),
                    () => calls.Add("progressStop"))));
                // After 20 seconds without navigateTo, the test fails with this message instead of
                // hanging.
                Assert.True(navigated.Wait(20000), "navigateTo did not run");
            }
            return calls;
        }

        [Fact]
        public void DeviceIdIsNullUntilSetThenTheServersGuidForThisUdid()
        {
            Assert.Null(Base.AppUniqueDeviceId);

            // Assigning Guid.Empty is followed below by polling until the property holds this
            // device's id from the server.
            Base.AppUniqueDeviceId = Guid.Empty;
            // WaitFor accepts only reference types, so the Guid? is polled through its string; a
            // timeout leaves id null, which then fails the comparison.
            Guid? id = AppOnDevice.WaitFor(() => Base.AppUniqueDeviceId?.ToString()) == null ? null : Base.AppUniqueDeviceId;

            string udid = FileSystem.Context.Instance.GetUDID();
            // Single throws unless guids.xml holds exactly one device entry with this udid.
            var known = XDocument.Load(Path.Combine(app.ServerData, "guids.xml")).Root.Elements("device").Single(d => (string)d.Attribute("udid") == udid);
            Assert.Equal(Guid.Parse((string)known.Attribute("guid")), id);
            // 40 uppercase hex digits, the length of a SHA-1 hash written out in hex.
            Assert.Matches("^[0-9A-F]{40}$", udid);
        }

        [Fact]
        public void BaselineCheckSendsTheProfileAndKeepsTheLocalitysContent()
        {
            // The profile is set before the check, so the request runs with these values.
            UserProfile.Profile.Email = "reader@example.org";
            UserProfile.Profile.Gender = "Female";
            UserProfile.Profile.AgeRange = "25 to 34";

            var calls = RunCallbacks(callbacks => Base.ContinueAfterBaselineCheck = callbacks);

            Assert.Equal(new[] { "progressStart", "progressStop", "navigateTo" }, calls);
            // The stored Content.xml must match the locality's server copy text for text.
            Assert.Equal(File.ReadAllText(Path.Combine(app.ServerData, "springfield", "Content.xml")), File.ReadAllText(Path.Combine(app.AppStorage, "Content.xml")));
            // DateTime equality compares ticks only, so the Kind of the stored value does not
            // affect this check.
            Assert.Equal(new DateTime(2026, 12, 1, 6, 0, 0), Base.CurrentBaselineTimestamp);
        }

        [Fact]
        public void DailyUpdateKeepsTheNewerUpdateForGetUpdateDocumentData()
        {
            Base.CurrentBaselineTimestamp = new DateTime(2026, 12, 1, 6, 0, 0, DateTimeKind.Utc);

            var calls = RunCallbacks(callbacks => Base.ContinueAtAfterDailyUpdateCheck = callbacks);

            Assert.Equal(new[] { "progressStart", "progressStop", "navigateTo" }, calls);
            // A new DocumentDataContext reads the update document the flow stored.
            XDocument update = new DocumentDataContext().GetUpdateDocumentData();
            Assert.Equal("Springfield today", (string)update.Root.Element("main").Element("index").Attribute("label"));
        }

        [Fact]
        public void LocalitiesOfAZipcodeComeByNameWithTheirIds()
        {
            var repository = Shared.ServiceAccessLayer.BusinessServices.MobileAPI.AppProfileRepository.Repository;

            // Zipcode 12345 yields one locality, keyed by name, with Locality.Localty.Id parsed to
            // a Guid; an unknown zipcode gives an empty dictionary, not null.
            Assert.Equal(new Dictionary<string, Guid> { { "Springfield", Guid.Parse(Locality.Localty.Id) } }, repository.GetLocalityList("12345"));
            Assert.Empty(repository.GetLocalityList("99999"));
        }

        [Fact]
        public void UnknownLocalityStillEndsAndReportsTheFault()
        {
            string table = Path.Combine(app.ServerData, "localities.xml");
            string saved = File.ReadAllText(table);
            // The app's locality id is swapped in the server's table for a fresh guid, so the
            // server no longer finds that locality.
            File.WriteAllText(table, saved.Replace(Locality.Localty.Id, Guid.NewGuid().ToString()));
            int sent = AppCenter.Sent.Count;
            try
            {
                var calls = RunCallbacks(callbacks => Base.ContinueAfterBaselineCheck = callbacks);

                Assert.Equal(new[] { "progressStart", "progressStop", "navigateTo" }, calls);
                // Single requires exactly one error report among the events sent since the count.
                var report = AppCenter.SentSince(sent).Single(r => r.Kind == "error");
                Assert.Contains("no locality", report.Name);
                Assert.Equal("GetBaselineContent", report.Properties["Operation"]);
            }
            finally
            {
                // Restored in finally, so later tests that share the server folder read the
                // original table even when an assertion above fails.
                File.WriteAllText(table, saved);
            }
        }
    }
}
