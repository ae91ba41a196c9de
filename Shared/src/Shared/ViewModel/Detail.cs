/*
 * Presents the label and value of one of a page's details, chosen by left or right position and by
 * which data the page has. Label and Value look the detail up through getModelDetail on every
 * read, so they follow the document repository. Visibility applies the same position rules, so it
 * collapses exactly the slots for which getModelDetail finds no detail.
 */
using DocumentRepo = Shared.DataAccessLayer.DocumentRepository;
using Silverlight;
using Shared.Model;

namespace Shared.ViewModel
{
    public class Detail
    {
         public enum DetailLocation
        {
            Left,
            Right
        }

        private string nodeId;
        private DetailLocation detailLocation;
        private AvailableData availableData;

        /// <summary>
        /// Returns an empty string when no detail applies, for example the right slot of a page
        /// with only one detail set.
        /// </summary>
        public string Label {
            get {
                Model.Detail detail = getModelDetail(nodeId, detailLocation, availableData);
                if (detail == null)
                    return "";
                else
                    return detail.Label;
            }
        }

        public string Value {
            get {
                Model.Detail detail = getModelDetail(nodeId, detailLocation, availableData);
                if (detail == null)
                    return "";
                else
                    return detail.Value.ToString();
            }
        }

        public DetailCharacteristics LabelCharacteristics { get; set; }

        public DetailCharacteristics ValueCharacteristics { get; set; }

        /// <summary>
        /// The left slot is visible for OffersNoEvents and NoOffersEvents, and both slots are
        /// visible for OffersEvents; any other value collapses the slot.
        /// </summary>
        public Visibility Visibility {
            get {
                Visibility visibility = Visibility.Collapsed;
                switch (availableData) {
                    case AvailableData.OffersNoEvents:
                    case AvailableData.NoOffersEvents:
                        if (detailLocation == DetailLocation.Left){
                            visibility = Visibility.Visible;
                        }
                        else {
                            visibility = Visibility.Collapsed;
                        }
                        break;
                    case AvailableData.OffersEvents:
                        visibility = Visibility.Visible;
                        break;
                    default:
                        break;
                }
                return visibility;
            }
        }

        public Detail(string nodeId, DetailLocation location, AvailableData availableData)
        {
            this.nodeId = nodeId;
            this.detailLocation = location;
            this.availableData = availableData;
            // Both style objects get the same node, position and data kind; they differ only in
            // whether they style the label or the value.
            LabelCharacteristics = new DetailCharacteristics(nodeId, CharacteristicsType.Label, detailLocation, availableData);
            ValueCharacteristics = new DetailCharacteristics(nodeId, CharacteristicsType.Value, detailLocation, availableData);
        }

        /// <summary>
        /// Left maps to Details[0] for all three data kinds. Right maps to Details[1] only for
        /// OffersEvents and gives null otherwise; every other data kind also gives null. For
        /// example, Right with OffersNoEvents returns null without touching the repository. When a
        /// lookup does run, the node must be a Page with enough details, or the cast or the index
        /// throws.
        /// </summary>
        internal static Model.Detail getModelDetail(string nodeId, DetailLocation detailLocation, AvailableData availableData)
        {
            Model.Detail detail = null;
            switch (availableData)
            {
                case AvailableData.OffersNoEvents:
                case AvailableData.NoOffersEvents:
                    if (detailLocation == DetailLocation.Left)
                    {
                        detail = ((Page)DocumentRepo.Repository.GetNode(nodeId)).Details[0];
                    }
                    break;
                case AvailableData.OffersEvents:
                    if (detailLocation == DetailLocation.Left)
                    {
                        detail = ((Page)DocumentRepo.Repository.GetNode(nodeId)).Details[0];
                    }
                    else
                    {
                        detail = ((Page)DocumentRepo.Repository.GetNode(nodeId)).Details[1];
                    }
                    break;
                default:
                    break;
            }
            return detail;
        }
    }
}
