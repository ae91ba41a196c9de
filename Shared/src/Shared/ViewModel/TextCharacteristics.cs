/*
 * Resolves text styling for a node, its header or footer, or a detail's label, value or line,
 * reading the document on every property access. The stored type picks the source: node styles
 * come from Characteristics.getNodeCharacteristics, and header and footer styles come from the
 * node itself. Label, value and line styles come from the model detail or line found by
 * Detail.getModelDetail or Line.getModelLine. When that lookup finds nothing, the style comes from
 * the default detail format in the detail format repository. Each constructor fills only the
 * fields its type needs.
 */
using DocumentRepo = Shared.DataAccessLayer.DocumentRepository;
using DetailFormatRepo = Shared.DataAccessLayer.DetailFormatRepository;
using Silverlight;
using Shared.Model;

namespace Shared.ViewModel
{
    public class TextCharacteristics
    {
        private string nodeId;
        private CharacteristicsType type;
        /// <summary>
        /// Used only for Label and Value; constructors that do not set it leave it at Left, the
        /// enum's first member.
        /// </summary>
        private Detail.DetailLocation detailLocation;
        /// <summary>
        /// Used only for Line; it stays at Top when a constructor does not set it.
        /// </summary>
        private Line.LineLocation lineLocation;
        /// <summary>
        /// Passed to the detail and line lookups. With the two-argument constructor it keeps its
        /// type's default value.
        /// </summary>
        private AvailableData availableData;

        /// <summary>
        /// An unlisted type leaves the starting value, which is fully transparent (alpha 0). For
        /// example, a Label on the right of an OffersNoEvents page finds no detail, so the color
        /// comes from the default format's label text.
        /// </summary>
        public Color Color {
            get {
                Color color = Color.FromArgb(0, 0, 0, 0);
                Model.Detail detail = null;
                Model.Line line = null;
                // Every read repeats the lookup, so document changes show on the next read, at the
                // cost of one repository query per property.
                switch (type) {
                    case CharacteristicsType.Node:
                        color = Characteristics.getNodeCharacteristics(nodeId).Text.Color;
                        break;
                    case CharacteristicsType.Header:
                        // Header and Footer expect the node to exist and to have those parts set;
                        // a missing one throws NullReferenceException.
                        color = DocumentRepo.Repository.GetNode(nodeId).Header.Characteristics.Text.Color;
                        break;
                    case CharacteristicsType.Footer:
                        color = DocumentRepo.Repository.GetNode(nodeId).Footer.Characteristics.Text.Color;
                        break;
                    case CharacteristicsType.Label:
                        detail = Detail.getModelDetail(this.nodeId, detailLocation, availableData);
                        // The detail's own label style is used when a detail exists, and the
                        // default format's label style is used when the lookup gives null.
                        color = detail != null ? detail.LabelCharacteristics.Text.Color : DetailFormatRepo.Repository.DetailFormat.Label.Text.Color;
                        break;
                    case CharacteristicsType.Value:
                        detail = Detail.getModelDetail(this.nodeId, detailLocation, availableData);
                        color = detail != null ? detail.ValueCharacteristics.Text.Color : DetailFormatRepo.Repository.DetailFormat.Value.Text.Color;
                        break;
                    case CharacteristicsType.Line:
                        // The fallback covers only a null result; an index out of range inside the
                        // lookup still throws.
                        line = Line.getModelLine(this.nodeId, lineLocation, availableData);
                        color = line != null ? line.Characteristics.Text.Color : DetailFormatRepo.Repository.DetailFormat.Line.Text.Color;
                        break;
                    default:
                        break;
                }
                return color;
            }
        }

        /// <summary>
        /// Follows the same source rules as Color; an unlisted type again gives transparent.
        /// </summary>
        public Color Background {
            get {
                Color background = Color.FromArgb(0, 0, 0, 0);
                Model.Detail detail = null;
                Model.Line line = null;
                switch (type) {
                    case CharacteristicsType.Node:
                        background = Characteristics.getNodeCharacteristics(nodeId).Text.Background;
                        break;
                    case CharacteristicsType.Header:
                        background = DocumentRepo.Repository.GetNode(nodeId).Header.Characteristics.Text.Background;
                        break;
                    case CharacteristicsType.Footer:
                        background = DocumentRepo.Repository.GetNode(nodeId).Footer.Characteristics.Text.Background;
                        break;
                    case CharacteristicsType.Label:
                        detail = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        background = detail != null ? detail.LabelCharacteristics.Text.Background : DetailFormatRepo.Repository.DetailFormat.Label.Text.Background;
                        break;
                    case CharacteristicsType.Value:
                        detail = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        background = detail != null ? detail.ValueCharacteristics.Text.Background : DetailFormatRepo.Repository.DetailFormat.Value.Text.Background;
                        break;
                    case CharacteristicsType.Line:
                        line = Line.getModelLine(nodeId, lineLocation, availableData);
                        background = line != null ? line.Characteristics.Text.Background : DetailFormatRepo.Repository.DetailFormat.Line.Text.Background;
                        break;
                    default:
                        break;
                }
                return background;
            }
        }

        /// <summary>
        /// An unlisted type gives 0; other types follow the node, header, footer, detail and line
        /// sources.
        /// </summary>
        public double LineHeight {
            get {
                double lineHeight = 0;
                Model.Detail detail = null;
                Model.Line line = null;
                switch (type) {
                    case CharacteristicsType.Node:
                        lineHeight = Characteristics.getNodeCharacteristics(nodeId).Text.LineHeight;
                        break;
                    case CharacteristicsType.Header:
                        lineHeight = DocumentRepo.Repository.GetNode(nodeId).Header.Characteristics.Text.LineHeight;
                        break;
                    case CharacteristicsType.Footer:
                        lineHeight = DocumentRepo.Repository.GetNode(nodeId).Footer.Characteristics.Text.LineHeight;
                        break;
                    case CharacteristicsType.Label:
                        detail = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        lineHeight = detail != null ? detail.LabelCharacteristics.Text.LineHeight : DetailFormatRepo.Repository.DetailFormat.Label.Text.LineHeight;
                        break;
                    case CharacteristicsType.Value:
                        detail = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        lineHeight = detail != null ? detail.ValueCharacteristics.Text.LineHeight : DetailFormatRepo.Repository.DetailFormat.Value.Text.LineHeight;
                        break;
                    case CharacteristicsType.Line:
                        // For example, Bottom on a NoOffersEvents page whose first detail has one
                        // line makes getModelLine return null, so the default format's line height
                        // is used.
                        line = Line.getModelLine(nodeId, lineLocation, availableData);
                        lineHeight = line != null ? line.Characteristics.Text.LineHeight : DetailFormatRepo.Repository.DetailFormat.Line.Text.LineHeight;
                        break;
                    default:
                        break;
                }
                return lineHeight;
            }
        }

        /// <summary>
        /// An unlisted type falls back to Left.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment {
            get {
                HorizontalAlignment horAl = HorizontalAlignment.Left;
                Model.Detail detail = null;
                Model.Line line = null;
                switch (type) {
                    case CharacteristicsType.Node:
                        horAl = Characteristics.getNodeCharacteristics(nodeId).Text.HorizontalAlignment;
                        break;
                    case CharacteristicsType.Header:
                        horAl = DocumentRepo.Repository.GetNode(nodeId).Header.Characteristics.Text.HorizontalAlignment;
                        break;
                    case CharacteristicsType.Footer:
                        horAl = DocumentRepo.Repository.GetNode(nodeId).Footer.Characteristics.Text.HorizontalAlignment;
                        break;
                    case CharacteristicsType.Label:
                        detail = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        horAl = detail != null ? detail.LabelCharacteristics.Text.HorizontalAlignment : DetailFormatRepo.Repository.DetailFormat.Label.Text.HorizontalAlignment;
                        break;
                    case CharacteristicsType.Value:
                        detail = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        // The Value type reads ValueCharacteristics, not LabelCharacteristics, so
                        // the label and value of one detail can align differently.
                        horAl = detail != null ? detail.ValueCharacteristics.Text.HorizontalAlignment : DetailFormatRepo.Repository.DetailFormat.Value.Text.HorizontalAlignment;
                        break;
                    case CharacteristicsType.Line:
                        line = Line.getModelLine(nodeId, lineLocation, availableData);
                        horAl = line != null ? line.Characteristics.Text.HorizontalAlignment : DetailFormatRepo.Repository.DetailFormat.Line.Text.HorizontalAlignment;
                        break;
                    default:
                        break;
                }
                return horAl;
            }
        }

        /// <summary>
        /// An unlisted type falls back to Top, while the model's default text alignment is Center,
        /// so an unlisted type and an unset style can give different results.
        /// </summary>
        public VerticalAlignment VerticalAlignment {
            get {
                VerticalAlignment vertAl = VerticalAlignment.Top;
                Model.Detail detail = null;
                Model.Line line = null;
                switch (type) {
                    case CharacteristicsType.Node:
                        vertAl = Characteristics.getNodeCharacteristics(nodeId).Text.VerticalAlignment;
                        break;
                    case CharacteristicsType.Header:
                        vertAl = DocumentRepo.Repository.GetNode(nodeId).Header.Characteristics.Text.VerticalAlignment;
                        break;
                    case CharacteristicsType.Footer:
                        vertAl = DocumentRepo.Repository.GetNode(nodeId).Footer.Characteristics.Text.VerticalAlignment;
                        break;
                    case CharacteristicsType.Label:
                        detail = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        vertAl = detail != null ? detail.LabelCharacteristics.Text.VerticalAlignment : DetailFormatRepo.Repository.DetailFormat.Label.Text.VerticalAlignment;
                        break;
                    case CharacteristicsType.Value:
                        detail = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        vertAl = detail != null ? detail.ValueCharacteristics.Text.VerticalAlignment : DetailFormatRepo.Repository.DetailFormat.Value.Text.VerticalAlignment;
                        break;
                    case CharacteristicsType.Line:
                        line = Line.getModelLine(nodeId, lineLocation, availableData);
                        vertAl = line != null ? line.Characteristics.Text.VerticalAlignment : DetailFormatRepo.Repository.DetailFormat.Line.Text.VerticalAlignment;
                        break;
                    default:
                        break;
                }
                return vertAl;
            }
        }

        /// <summary>
        /// For Node, Header and Footer, which need only the node id; the location and data fields
        /// keep their defaults.
        /// </summary>
        public TextCharacteristics(string nodeId, CharacteristicsType type)
        {
            this.nodeId = nodeId;
            this.type = type;
        }

        /// <summary>
        /// For Label and Value, which find a detail by position and data kind.
        /// </summary>
        public TextCharacteristics(string nodeId, CharacteristicsType type, Detail.DetailLocation detailLocation, AvailableData availableData)
        {
            this.nodeId = nodeId;
            this.type = type;
            this.detailLocation = detailLocation;
            this.availableData = availableData;
        }

        /// <summary>
        /// For Line, which finds a line by position and data kind.
        /// </summary>
        public TextCharacteristics(string nodeId, CharacteristicsType type, Line.LineLocation lineLocation, AvailableData availableData)
        {
            this.nodeId = nodeId;
            this.type = type;
            this.lineLocation = lineLocation;
            this.availableData = availableData;
        }
    }
}
