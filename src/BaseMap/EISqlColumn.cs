/*
 * Holds one table column as a serializable record: its field name, its SqlDbType, a value, an
 * integer parameter and a flag for whether the column takes part in a condition. Fields are filled
 * either one by one through the properties or all at once by the five-argument constructor.
 * Nothing in the class reads or checks them.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;

namespace basemap
{
    /// <summary>
    /// 获取或设置数据表列
    /// </summary>
    [Serializable]
    public class EISqlColumn
    {
        private string fieldName;
        private SqlDbType fieldEnum;
        /// <summary>
        /// Typed as object, so any value, including null, is stored as given. No conversion is made
        /// to match fieldEnum.
        /// </summary>
        private object fieldValue;
        private int fieldParm;
        /// <summary>
        /// Defaults to false, so a column built with the empty constructor is not a condition
        /// column until IfCondition is set.
        /// </summary>
        private bool ifCondition = false;
        public EISqlColumn()
        { }
        /// <summary>
        /// fieldName is assigned directly while the rest go through their properties. The setters
        /// only assign, so the result is the same.
        /// </summary>
        public EISqlColumn(string field, SqlDbType dbtype, bool ifCond, object Values, int fieldpar)
        {
            this.fieldName = field;//表字段名称
            this.FieldEnum = dbtype;
            this.IfCondition = ifCond;
            this.FieldValue = Values;//值
            this.FieldParm = fieldpar;

        }

        public string FieldName
        {
            get
            {
                return fieldName;
            }
            set
            {
                fieldName = value;
            }
        }
        public SqlDbType FieldEnum
        {
            get
            {
                return fieldEnum;
            }
            set
            {
                fieldEnum = value;
            }
        }
        public bool IfCondition
        {
            get
            {
                return ifCondition;
            }
            set
            {
                ifCondition = value;
            }
        }
        public object FieldValue
        {
            get
            {
                return fieldValue;
            }
            set
            {
                fieldValue = value;
            }
        }
        public int FieldParm
        {
            get
            {
                return fieldParm;
            }
            set
            {
                fieldParm = value;
            }
        }
    }
}
