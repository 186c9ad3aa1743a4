/*
 * A serializable data holder that pairs a database name and a table name with a list of
 * EIOraDataRow rows. It has no behaviour of its own beyond the property accessors.
 */
namespace basemap
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Oracle数据库结构体用的是迭代字段
    /// </summary>
    [Serializable]
    public class DBOraClass
    {
        private string dataBaseName;

        public string DataBaseName
        {
            get { return dataBaseName; }
            set { dataBaseName = value; }
        }
        private string tableName;

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// The list is created with the object, so callers can add rows at once without a null
        /// check.
        /// </summary>
        public List<EIOraDataRow> LisRows = new List<EIOraDataRow>();

        public DBOraClass() { }
    }
}
