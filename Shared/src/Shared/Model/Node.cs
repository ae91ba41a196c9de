/*
 * Index tree node whose Children may hold further nodes or pages, shown in list, grid or empty
 * style.
 */
using System.Collections.Generic;

namespace Shared.Model
{
    public class Node : IndexElement
    {
        #region Enums
        public enum Style { List = 0, Grid = 1, Empty = 2 };
        #endregion

        #region Properties
        public Style NodeStyle { get; set; }
        public List<IndexElement> Children { get; set; }
        #endregion
    }
}
