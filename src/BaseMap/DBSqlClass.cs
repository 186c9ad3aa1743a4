/*
 * A serializable batch description: the target database and table names plus the EISqlDataRow rows
 * to write. SqlHelper builds one statement text from the first row's columns and runs it once per
 * row.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace basemap
{
    /// <summary>
    /// 插入Sql的结构体
    /// </summary>
    [Serializable]
    public class DBSqlClass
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
        /// Every row is expected to carry the same column names as the first row, because SqlHelper
        /// builds its statement template from LisRows[0].
        /// </summary>
        public List<EISqlDataRow> LisRows = new List<EISqlDataRow>();

        public DBSqlClass() { }

    }
}
