/*
 * Describes an index page with its source, previous and next links and keywords, plus Detail
 * entries. Each Detail has a type, a label, an integer value, separate label and value styling and
 * its own styled Lines.
 */
using System.Collections.Generic;

namespace Shared.Model
{
    public class Page : IndexElement
    {
        #region Variables
        public string Source { get; set; }
        public string Previous { get; set; }
        public string Next { get; set; }
        public string Keywords { get; set; }
        /// <summary>
        /// No constructor sets Details or Lines, so they and all the strings stay null until
        /// assigned.
        /// </summary>
        public List<Detail> Details { get; set; }

        #endregion
    }

    public class Detail
    {
        #region Variables
        public string Type { get; set; }
        public string Label { get; set; }
        public int Value { get; set; }
        public DetailCharacteristics LabelCharacteristics { get; set; }
        public DetailCharacteristics ValueCharacteristics { get; set; }
        public List<Line> Lines { get; set; }
        #endregion
    }

    public class Line
    {
        public string Content { get; set; }
        public DetailCharacteristics Characteristics { get; set; }
    }
}
