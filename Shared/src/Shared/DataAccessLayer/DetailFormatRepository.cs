/*
 * Builds one shared DetailFormat from the document's detailformat element. The lazily created
 * instance reads the baseline XML through DocumentDataContext. It then hands that element to three
 * Utilities extractors, one each for label, value and line styling.
 */
using System;
using System.Xml.Linq;

using Shared;
using Shared.Model;

namespace Shared.DataAccessLayer
{
    public sealed class DetailFormatRepository : IDetailFormatRepository
    {
        #region Variables
        /// <summary>
        /// Holds the single instance; volatile so a thread reading it outside the lock sees a fully
        /// assigned reference.
        /// </summary>
        private static volatile DetailFormatRepository _dfr;
        DocumentDataContext _document;

        XDocument baseline;
        XDocument update;
        #endregion

        public static DetailFormatRepository Repository
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each building one.
                if(_dfr == null)
                {
                    lock(syncRoot)
                    {
                        if(_dfr == null)
                            _dfr = new DetailFormatRepository();
                    }
                }
                return _dfr;
            }
        }

        public DetailFormat DetailFormat
        {
            get;
            set;
        }

        private DetailFormatRepository()
        {
            #region Load Index
            _document = new DocumentDataContext();
            this.baseline = _document.GetBaselineDocumentData();
            this.update = null;
            #endregion

            DetailFormat = new DetailFormat();
            XElement dfElement;
            // Either document needs a root with main/detailformat beneath it, otherwise Element
            // returns null and the chained call throws NullReferenceException.
            if (update == null)
                dfElement = baseline.Root.Element("main").Element("detailformat");
            else
                dfElement = update.Root.Element("main").Element("detailformat");

            // Each extractor gets a fresh DetailCharacteristics so Label, Value and Line never
            // share one object; passing by ref lets the extractor fill or replace it.
            DetailCharacteristics characteristics = new DetailCharacteristics();
            Utilities.ExtractLabelCharacteristics(dfElement, ref characteristics);
            DetailFormat.Label = characteristics;

            characteristics = new DetailCharacteristics();
            Utilities.ExtractValueCharacteristics(dfElement, ref characteristics);
            DetailFormat.Value = characteristics;

            characteristics = new DetailCharacteristics();
            Utilities.ExtractLineCharacteristics(dfElement, ref characteristics);
            DetailFormat.Line = characteristics;
        }

        /// <summary>
        /// Static field initializers run before any static member is used, so this lock object
        /// exists before the first lock in Repository.
        /// </summary>
        private static object syncRoot = new Object();
    }
}
