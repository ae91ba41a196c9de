/*
 * Loads the XML documents the shared code reads, each parsed from an in-memory byte stream
 * obtained through FileSystem.Context: Content.xml and PlatformSpecificInfo.xml come from
 * resources, and an optional Update.xml comes from files.
 */
using System.IO;
using System.Threading;
using System.Xml.Linq;
using System.Runtime.Serialization.Json;

namespace Shared.DataAccessLayer
{
    public class DocumentDataContext
    {
        public static ManualResetEvent BaselineSignal { get; set; }
        public static ManualResetEvent UpdateSignal { get; set; }
        
        /// <summary>
        /// Both events start unsignaled, so any wait on them blocks until other code calls Set.
        /// </summary>
        static DocumentDataContext()
        {
            BaselineSignal = new ManualResetEvent(false);
            UpdateSignal = new ManualResetEvent(false);
        }

        public XDocument GetBaselineDocumentData()
        {
            return XDocument.Load(new MemoryStream(FileSystem.Context.Instance.GetResource("", "Content.xml")));
        }

        public XDocument GetUpdateDocumentData()
        {
            // Blocks the calling thread until UpdateSignal is set, then returns null when
            // Update.xml is absent rather than throwing.
            UpdateSignal.WaitOne();
            if (FileSystem.Context.Instance.FileExists("", "Update.xml"))
                return XDocument.Load(new MemoryStream(FileSystem.Context.Instance.GetFile("", "Update.xml")));
            else
                return null;
        }

        public XDocument GetPlatformSpecificInfo()
        {
            return XDocument.Load(new MemoryStream(FileSystem.Context.Instance.GetResource("", "PlatformSpecificInfo.xml")));
        }
    }
}
