/*
 * Two serializable row holders, one per column type, each pairing a settable row index with a
 * public list of column objects.
 */
using System;
using System.Collections.Generic;

namespace basemap
{
    [Serializable]
    public class EIOraDataRow
    {
        private int rowIndex;
        public int RowIndex
        {
            set { rowIndex = value; }
            get { return rowIndex; }
        }
        /// <summary>
        /// Starts as an empty list, so a new row has no columns but the list is not null until
        /// reassigned.
        /// </summary>
        public List<EIOraColumn> LisClos = new List<EIOraColumn>();
    }

    [Serializable]
    public class EISqlDataRow
    {
        private int rowIndex;
        public int RowIndex
        {
            set { rowIndex = value; }
            get { return rowIndex; }
        }
        /// <summary>
        /// Same empty-list start as the other row type.
        /// </summary>
        public List<EISqlColumn> LisClos = new List<EISqlColumn>();
    }
}
