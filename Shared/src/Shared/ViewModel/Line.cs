/*
 * Presents the text of one of a page's lines, top or bottom, choosing which detail and which line
 * to read from the kind of data the page has. Content reads through getModelLine on every access.
 * The style object receives the same node, position and data kind.
 */
using DocumentRepo = Shared.DataAccessLayer.DocumentRepository;
using Silverlight;
using Shared.Model;

namespace Shared.ViewModel
{
    public class Line
    {
        public enum LineLocation
        {
            Top,
            Bottom
        }

        private string nodeId;
        private LineLocation lineLocation;
        private AvailableData availableData;

        public string Content {
            get {
                Model.Line line = getModelLine(nodeId, lineLocation, availableData);
                // A missing line gives an empty string, for example the bottom line when the first
                // detail has only one line.
                if (line == null)
                    return "";
                else
                    return line.Content;
            }
        }

        public DetailCharacteristics Characteristics { get; set; }

        /// <summary>
        /// Visible for each of the three known data kinds, even when Content is empty; any other
        /// value collapses the line.
        /// </summary>
        public Visibility Visibility {
            get {
                Visibility visibility = Visibility.Collapsed;
                switch (availableData)
                {
                    case AvailableData.OffersNoEvents:
                        visibility = Visibility.Visible;
                        break;
                    case AvailableData.NoOffersEvents:
                        visibility = Visibility.Visible;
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

        public Line(string nodeId, LineLocation lineLocation, AvailableData availableData)
        {
            this.nodeId = nodeId;
            this.lineLocation = lineLocation;
            this.availableData = availableData;
            Characteristics = new DetailCharacteristics(nodeId, CharacteristicsType.Line, lineLocation, availableData);
        }

        /// <summary>
        /// Top always reads Details[0].Lines[0]. For OffersNoEvents and NoOffersEvents, Bottom
        /// reads Details[0].Lines[1] when that detail has more than one line, and gives null
        /// otherwise. For OffersEvents, Bottom reads Details[1].Lines[0]. For example,
        /// NoOffersEvents with two lines in the first detail returns its second line. Any other
        /// data kind gives null.
        /// </summary>
        internal static Model.Line getModelLine(string nodeId, LineLocation lineLocation, AvailableData availableData)
        {
            Model.Detail detail = null;
            Model.Line line = null;
            switch (availableData)
            {
                case AvailableData.OffersNoEvents:
                case AvailableData.NoOffersEvents:
                    if (lineLocation == LineLocation.Top)
                    {
                        line = ((Page)DocumentRepo.Repository.GetNode(nodeId)).Details[0].Lines[0];
                    }
                    else
                    {
                        detail = ((Page)DocumentRepo.Repository.GetNode(nodeId)).Details[0];
                        if (detail.Lines.Count > 1)
                        {
                            line = detail.Lines[1];
                        }
                    }
                    break;
                case AvailableData.OffersEvents:
                    if (lineLocation == LineLocation.Top)
                    {
                        line = ((Page)DocumentRepo.Repository.GetNode(nodeId)).Details[0].Lines[0];
                    }
                    else
                    {
                        line = ((Page)DocumentRepo.Repository.GetNode(nodeId)).Details[1].Lines[0];
                    }
                    break;
                default:
                    break;
            }
            return line;
        }
    }
}
