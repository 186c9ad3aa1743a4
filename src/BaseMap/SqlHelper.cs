/*
 * Runs SQL Server queries, scalar reads, stored procedures and insert or update batches over a
 * SqlConnection that the caller supplies. Apart from GetTestStatus, each method opens that
 * connection if it is closed and then closes and disposes it in a finally block, so each call
 * needs its own connection, typically a fresh one from GetConnection. Batch writers run everything
 * in one transaction, committing only when every statement succeeds and rolling back otherwise.
 * Errors are reported through a ref string rather than thrown once the connection is open. Insert
 * and update texts come from GetSqlByDBClass or GetUpdateSqlByDBClass, whose $name$ placeholders
 * are filled per row through GetColumnSqlText and whose @name parameters are refilled per row.
 */
namespace basemap
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Text;

    /// <summary>
    /// 数据库连接字符串操作
    /// </summary>
    public class SqlHelper
    {
        /// <summary>
        /// Public and writable, so a caller may point the helper at another database after
        /// construction; GetConnection reads it again on every call.
        /// </summary>
        public string _ConnectionDBString = string.Empty;
        /// <summary>
        /// The connection string is whatever PublicFunction.GetValueByXmlNode returns for the key
        /// "LocalHostData", read once per instance.
        /// </summary>
        public SqlHelper()
        {
            _ConnectionDBString = PublicFunction.GetValueByXmlNode("LocalHostData");
        }

        /// <summary>
        /// 对业务数据库的操作
        /// </summary>
        /// <returns></returns>
        public SqlConnection GetConnection()
        {
            return new SqlConnection(this._ConnectionDBString);
        }


        /// <summary>
        /// 测试数据库连接
        /// </summary>
        /// <param name="Conn">连接对象</param>
        /// <param name="ress">错误返回</param>
        /// <returns></returns>
        public bool GetTestStatus(SqlConnection Conn, ref string ress)
        {
            bool flag = false;
            ress = string.Empty;
            SqlConnection conn = null;
            try
            {
                conn = Conn;
                // A connection that is already open is not reopened and counts as success, but the
                // finally block still closes it, so the caller gets it back closed.
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                flag = true;
            }
            catch (Exception e)
            {
                flag = false;
                ress = e.Message;
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
            return flag;
        }


        #region 通过SQL语句返回DataTable

        /// <summary>
        /// 通过SQL语句返回DataTable，无数据时返回null
        /// </summary>
        /// <param name="Conn">连接对象</param>
        /// <param name="strSql">sql语句</param>
        /// <param name="TableName">返回表的名称</param>
        /// <param name="ress">错误返回</param>
        /// <param name="commandParameters">参数</param>
        /// <returns></returns>
        public DataTable GetDataTableBySql(SqlConnection Conn, string strSql, string TableName, ref string ress, params SqlParameter[] commandParameters)
        {
            DataTable dt = new DataTable();
            ress = string.Empty;
            SqlConnection conn = Conn;
            // This outer try has only a finally, so a failure in conn.Open() reaches the caller as
            // an exception instead of going into ress, though the connection is still disposed.
            try
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                SqlCommand cmd = new SqlCommand();
                // CommandTimeout is in seconds, so a query may run for up to 500 seconds before it
                // fails.
                cmd.CommandTimeout = 500;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql.Trim();
                // A null params array is skipped, so callers may pass null explicitly as well as
                // no parameters at all.
                if (commandParameters != null)
                    foreach (SqlParameter parm in commandParameters)
                        cmd.Parameters.Add(parm);
                SqlDataAdapter da = null;
                try
                {
                    da = new SqlDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(dt);
                    if (dt != null)
                    {
                        dt.TableName = TableName;
                    }
                }
                catch (System.Exception ex)
                {
                    // A failed Fill leaves dt empty rather than null, so the row-count check below
                    // turns it into null as well.
                    ress = ex.Message;
                }
                finally
                {
                    if (da != null)
                    {
                        da.Dispose();
                    }
                    // Clearing the collection detaches the caller's SqlParameter objects so they
                    // can be added to another command later; a parameter still held by a disposed
                    // command's collection would be refused.
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                }
            }
            finally
            {
                // The caller's connection is disposed here, so it cannot be opened again after the
                // call.
                if (conn != null) conn.Dispose();
            }
            if (dt != null)
            {
                // A table with zero rows is replaced by null, so callers never receive an empty
                // DataTable from this method.
                if (dt.Rows.Count <= 0)
                {
                    dt = null;
                }
            }
            return dt;
        }
        /// <summary>
        /// 执行一条计算查询结果语句，返回结果的第一行第一列.
        /// </summary>
        /// <param name="Conn">连接对象</param>
        /// <param name="strSql">sql语句</param>
        /// <returns></returns>
        public int GetFirstValueBySql(SqlConnection Conn, string strSql, ref string ress, params SqlParameter[] commandParameters)
        {
            strSql = strSql.Trim();
            int count = 0;
            SqlConnection conn = Conn;
            try
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandTimeout = 500;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;
                if (commandParameters != null)
                    foreach (SqlParameter parm in commandParameters)
                        cmd.Parameters.Add(parm);
                try
                {
                    object obj = cmd.ExecuteScalar();
                    // Convert.ToInt32 turns a null result (no rows) into 0, while a DBNull or
                    // non-numeric value throws and is caught, giving 0 with the message in ress;
                    // for example a COUNT(*) of 7 returns 7.
                    count = Convert.ToInt32(obj);
                }
                catch (System.Exception ex)
                {
                    count = 0;
                    ress = ex.Message;
                }
                finally
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                }
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
            return count;
        }

        /// <summary>
        /// 执行一条计算查询结果语句.
        /// </summary>
        /// <param name="Conn">连接对象</param>
        /// <param name="strSql">sql语句</param>
        /// <returns></returns>
        public byte[] GetExecuteScalarValues(SqlConnection Conn, string strSql)
        {
            byte[] firstValue = null;
            SqlConnection conn = Conn;
            try
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                // No CommandTimeout is set here, so the SqlCommand default of 30 seconds applies.
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;
                try
                {
                    // A query that returns no rows gives null, and the cast of null to byte[]
                    // succeeds, so the method returns null; a DBNull fails the cast and also ends
                    // as null through the catch.
                    firstValue = (byte[])cmd.ExecuteScalar();
                }
                catch
                {
                    firstValue = null;
                }
                finally
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                }
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
            return firstValue;
        }

        /// <summary>
        /// 执行一条计算查询结果语句.
        /// </summary>
        /// <param name="Conn">连接对象</param>
        /// <param name="strSql">sql语句</param>
        /// <returns></returns>
        public string GetExecuteScalarStrValues(SqlConnection Conn, string strSql)
        {
            string firstValue = string.Empty;
            SqlConnection conn = Conn;
            try
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;
                try
                {
                    // When no row comes back ExecuteScalar returns null, ToString() throws and the
                    // catch returns null; a database NULL comes back as DBNull, whose ToString()
                    // is an empty string.
                    firstValue = cmd.ExecuteScalar().ToString();
                }
                catch
                {
                    firstValue = null;
                }
                finally
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                }
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
            return firstValue;
        }

        /// <summary>
        /// 通过执行存储过程的方式来取得相应数据
        /// </summary>
        /// <param name="conn">连接对象</param>
        /// <param name="ProcName">存储过程名</param>
        /// <param name="Parms">调用的参数对象数组</param>
        /// <param name="ress">错误返回</param>
        /// <returns>返回取得的存储过程的结果集合</returns>
        public DataTable GetProcDataByProcName(SqlConnection conn, string ProcName, SqlParameter[] Parms, ref string ress)
        {
            DataTable dt = new DataTable();
            dt.TableName = "DTRESULT";
            ress = string.Empty;
            SqlConnection conn_Start = conn;
            try
            {
                if (conn_Start.State == ConnectionState.Closed)
                    conn_Start.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = 500;
                cmd.Connection = conn_Start;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = ProcName;
                SqlDataReader reader = null;
                try
                {
                    // Parms must not be null because its Length is read directly; pass an empty
                    // array for a procedure without parameters.
                    if (Parms.Length > 0)
                    {
                        for (int i = 0; i < Parms.Length; i++)
                        {
                            cmd.Parameters.Add(Parms[i]);
                        }
                    }

                    reader = cmd.ExecuteReader();
                    // DataTable.Load reads the reader's columns and rows; its output is kept even
                    // if a later step fails.
                    dt.Load(reader);
                    // "SUCC" in ress marks success, so callers compare against this literal rather
                    // than against an empty string.
                    ress = "SUCC";
                }
                catch (System.Exception ex)
                {
                    ress = ex.Message;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (conn_Start.State == ConnectionState.Open)
                        conn_Start.Close();
                }
            }
            finally
            {
                if (conn_Start != null) conn_Start.Dispose();
            }
            return dt;
        }
        #endregion



        #region 插入一条语句到业务数据库

        /// <summary>
        /// 插入一条语句到业务数据库
        /// </summary>
        /// <param name="strSql">SQL的更新语句</param>
        /// <returns></returns>
        public bool InsertOrUpdateStrToSourceDB(SqlConnection conn, string strSql, ref string ress, params SqlParameter[] commandParameters)
        {
            int result = 0;
            SqlConnection conn_start = conn;
            try
            {
                if (conn_start.State == ConnectionState.Closed)
                    conn_start.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn_start;
                cmd.CommandTimeout = 500;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql.Trim();
                if (commandParameters != null)
                    foreach (SqlParameter parm in commandParameters)
                        cmd.Parameters.Add(parm);
                try
                {
                    result = cmd.ExecuteNonQuery();
                }
                catch (System.Exception ex)
                {
                    result = 0;
                    ress = ex.Message;
                }
                finally
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (conn_start.State == ConnectionState.Open)
                        conn_start.Close();
                }
            }
            finally
            {
                if (conn_start != null) conn_start.Dispose();
            }
            // ExecuteNonQuery returns the affected-row count; a statement such as a SET reports -1
            // and so also yields false.
            if (result > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 插入更新一批语句到业务数据库
        /// </summary>
        /// <param name="conn">连接对象</param>
        /// <param name="strSql">要插入的sql语句，允许一次性插入多行</param>
        /// <returns></returns>
        public bool InsertOrUpdateListToSourceDB(SqlConnection conn, List<string> strSql, ref string ress)
        {
            bool result = false;
            SqlConnection conn_start = conn;
            try
            {
                if (conn_start.State == ConnectionState.Closed)
                    conn_start.Open();
                // The command must be enlisted in this transaction before it runs; SqlClient
                // rejects a command without it on a connection that has a pending local
                // transaction.
                SqlTransaction mySqlTransaction = conn_start.BeginTransaction();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn_start;
                cmd.CommandTimeout = 500;
                cmd.CommandType = CommandType.Text;
                cmd.Transaction = mySqlTransaction;
                try
                {
                    // An empty list runs nothing, commits an empty transaction and returns true.
                    foreach (string temp in strSql)
                    {
                        cmd.CommandText = temp;
                        cmd.ExecuteNonQuery();
                    }
                    mySqlTransaction.Commit();
                    result = true;
                }
                catch (System.Exception ex)
                {
                    // The first failing statement stops the loop, and the rollback undoes the
                    // statements that had already run.
                    mySqlTransaction.Rollback();
                    ress = ex.Message;
                    result = false;
                }
                finally
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (conn_start.State == ConnectionState.Open)
                        conn_start.Close();
                }
            }
            finally
            {
                if (conn_start != null) conn_start.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 批量执行一批SQL 后并提交 返回成功还是失败
        /// </summary>
        /// <param name="conn">连接对象</param>
        /// <param name="dicTab">要插入的表数据</param>
        /// <param name="liSql">先执行的sql语句</param>
        /// <param name="ress">执行结果</param>
        /// <returns></returns>
        public bool ExecuteNonQueryTableToDb(SqlConnection conn, DBSqlClass dicTab, List<string> liSql, ref string ress)
        {
            bool result = false;
            string strSql = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            string strSqltemp = string.Empty;
            SqlConnection connStart = conn;
            try
            {
                if (connStart.State == ConnectionState.Closed)
                    connStart.Open();
                SqlTransaction mySqlTransaction = connStart.BeginTransaction();
                SqlCommand cmd = new SqlCommand();
                try
                {
                    cmd.Connection = connStart;
                    cmd.CommandTimeout = 500;
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = mySqlTransaction;
                    // liSql must not be null, and these statements run before any insert, so they
                    // can prepare data the inserts depend on inside the same transaction.
                    if (liSql.Count > 0)
                    {
                        if (cmd.Parameters.Count > 0)
                        {
                            cmd.Parameters.Clear();
                        }
                        foreach (string ctemp in liSql)
                        {
                            cmd.CommandText = ctemp;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    if (dicTab.LisRows.Count > 0)
                    {
                        // The insert text and the parameter objects come from the first row only;
                        // later rows reuse them, so each row must use the column names of that
                        // first row.
                        Dictionary<string, SqlParameter> pDic = GetSqlByDBClass(dicTab.LisRows[0], dicTab.DataBaseName, dicTab.TableName, sbSql);
                        foreach (EISqlDataRow ertemp in dicTab.LisRows)
                        {
                            strSqltemp = string.Empty;
                            // Each row starts from a fresh copy of the template because the $name$
                            // replacements below change the text for that row only.
                            strSqltemp = sbSql.ToString();
                            // The same SqlParameter objects are re-added for every row, so the
                            // collection is cleared first; adding an object that is already in the
                            // collection would throw.
                            if (cmd.Parameters.Count > 0)
                            {
                                cmd.Parameters.Clear();
                            }
                            foreach (EISqlColumn ectemp in ertemp.LisClos)
                            {
                                // FieldParm values of 3 and above travel as parameters, while 1
                                // (raw text) and 2 (quoted text) are written into the statement
                                // text.
                                if (ectemp.FieldParm >= 3)
                                {
                                    // A parameter column whose name was not in the first row has
                                    // no entry in pDic, so the lookup throws and the whole batch
                                    // rolls back.
                                    pDic[ectemp.FieldName].Value = ectemp.FieldValue;
                                    cmd.Parameters.Add(pDic[ectemp.FieldName]);
                                }
                                else
                                {
                                    // For example a template part '$Name$' with FieldValue it's
                                    // becomes 'it''s', since GetColumnSqlText doubles quotes for
                                    // FieldParm 2.
                                    strSqltemp = strSqltemp.Replace("$" + ectemp.FieldName + "$", GetColumnSqlText(ectemp));
                                }
                            }
                            cmd.CommandText = strSqltemp;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Reached only when every pre-statement and row insert succeeded; any
                    // exception skips the commit and rolls back instead.
                    mySqlTransaction.Commit();
                    ress = "执行成功.....";
                    result = true;
                }
                catch (System.Exception ex)
                {
                    ress = ex.Message;
                    mySqlTransaction.Rollback();
                    result = false;
                }
                finally
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (connStart.State == ConnectionState.Open)
                        connStart.Close();
                }
            }
            finally
            {
                if (connStart != null) connStart.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Same flow as ExecuteNonQueryTableToDb for several tables in one transaction: liSql
        /// first, then each table's rows with its own insert template, with the failing table's
        /// name put in front of the error text.
        /// </summary>
        public bool ExecuteNonQueryMostTBToDb(SqlConnection conn, List<DBSqlClass> lisTab, List<string> liSql, ref string ress)
        {
            bool result = false;
            string strSql = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            string strSqltemp = string.Empty;
            // Holds "database.table:" for the table being written so the error message says where
            // the batch failed; it stays empty while liSql runs.
            string sbTBName = string.Empty;
            SqlConnection connStart = conn;
            try
            {
                if (connStart.State == ConnectionState.Closed)
                    connStart.Open();
                SqlTransaction mySqlTransaction = connStart.BeginTransaction();
                SqlCommand cmd = new SqlCommand();
                try
                {
                    cmd.Connection = connStart;
                    cmd.CommandTimeout = 500;
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = mySqlTransaction;
                    if (liSql.Count > 0)
                    {
                        if (cmd.Parameters.Count > 0)
                        {
                            cmd.Parameters.Clear();
                        }
                        foreach (string ctemp in liSql)
                        {
                            cmd.CommandText = ctemp;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // All tables share one transaction and one command, so a failure in any table
                    // rolls back every earlier table and the liSql statements too.
                    foreach (DBSqlClass dbtemp in lisTab)
                    {
                        // The template is rebuilt for each table, because GetSqlByDBClass writes
                        // into the shared StringBuilder.
                        sbSql.Clear();
                        sbTBName = dbtemp.DataBaseName + "." + dbtemp.TableName + ":";
                        // A table with no rows is skipped, which also avoids reading LisRows[0]
                        // from an empty list.
                        if (dbtemp.LisRows.Count == 0) continue;
                        Dictionary<string, SqlParameter> pDic = GetSqlByDBClass(dbtemp.LisRows[0], dbtemp.DataBaseName, dbtemp.TableName, sbSql);
                        foreach (EISqlDataRow ertemp in dbtemp.LisRows)
                        {
                            strSqltemp = string.Empty;
                            strSqltemp = sbSql.ToString();
                            if (cmd.Parameters.Count > 0)
                            {
                                cmd.Parameters.Clear();
                            }
                            foreach (EISqlColumn ectemp in ertemp.LisClos)
                            {
                                if (ectemp.FieldParm >= 3)
                                {
                                    pDic[ectemp.FieldName].Value = ectemp.FieldValue;
                                    cmd.Parameters.Add(pDic[ectemp.FieldName]);
                                }
                                else
                                {
                                    strSqltemp = strSqltemp.Replace("$" + ectemp.FieldName + "$", GetColumnSqlText(ectemp));
                                }
                            }
                            cmd.CommandText = strSqltemp;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    mySqlTransaction.Commit();
                    ress = "执行成功.....";
                    result = true;
                }
                catch (System.Exception ex)
                {
                    // For example with DataBaseName "D" and TableName "T" the message becomes
                    // "D.T:" followed by the exception text.
                    ress = sbTBName + ex.Message;
                    mySqlTransaction.Rollback();
                    result = false;
                }
                finally
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (connStart.State == ConnectionState.Open)
                        connStart.Close();
                }
            }
            finally
            {
                if (connStart != null) connStart.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Runs liSql and then one update per row of dicTab in one transaction; the update text and
        /// its parameters come from the first row through GetUpdateSqlByDBClass.
        /// </summary>
        public bool ExecuteNonQueryUpdateToDb(SqlConnection conn, DBSqlClass dicTab, List<string> liSql, ref string ress)
        {
            bool result = false;
            string strSql = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            string strSqltemp = string.Empty;
            SqlConnection connStart = conn;
            try
            {
                if (connStart.State == ConnectionState.Closed)
                    connStart.Open();
                SqlTransaction mySqlTransaction = connStart.BeginTransaction();
                SqlCommand cmd = new SqlCommand();
                try
                {
                    // The template is built before anything runs, so an empty LisRows throws here,
                    // is caught, rolls back and reports the message in ress without running liSql.
                    Dictionary<string, SqlParameter> pDic = GetUpdateSqlByDBClass(dicTab.LisRows[0], dicTab.DataBaseName, dicTab.TableName, sbSql);
                    cmd.Connection = connStart;
                    cmd.CommandTimeout = 500;
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = mySqlTransaction;
                    if (liSql.Count > 0)
                    {
                        if (cmd.Parameters.Count > 0)
                        {
                            cmd.Parameters.Clear();
                        }
                        foreach (string ctemp in liSql)
                        {
                            cmd.CommandText = ctemp;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // The update steps per row are the same as the insert steps in
                    // ExecuteNonQueryTableToDb: copy the template, refill the shared parameters
                    // and replace the $name$ placeholders.
                    foreach (EISqlDataRow ertemp in dicTab.LisRows)
                    {
                        strSqltemp = string.Empty;
                        strSqltemp = sbSql.ToString();
                        if (cmd.Parameters.Count > 0)
                        {
                            cmd.Parameters.Clear();
                        }
                        foreach (EISqlColumn ectemp in ertemp.LisClos)
                        {
                            if (ectemp.FieldParm >= 3)
                            {
                                pDic[ectemp.FieldName].Value = ectemp.FieldValue;
                                cmd.Parameters.Add(pDic[ectemp.FieldName]);
                            }
                            else
                            {
                                strSqltemp = strSqltemp.Replace("$" + ectemp.FieldName + "$", GetColumnSqlText(ectemp));
                            }
                        }
                        cmd.CommandText = strSqltemp;
                        cmd.ExecuteNonQuery();
                    }
                    mySqlTransaction.Commit();
                    ress = "执行成功.....";
                    result = true;
                }
                catch (System.Exception ex)
                {
                    ress = ex.Message;
                    mySqlTransaction.Rollback();
                    result = false;
                }
                finally
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (connStart.State == ConnectionState.Open)
                        connStart.Close();
                }
            }
            finally
            {
                if (connStart != null) connStart.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Runs one update per row for each table and only then the liSql statements, the reverse
        /// of ExecuteNonQueryMostTBToDb, all in one transaction.
        /// </summary>
        public bool ExecuteNonQueryMostUpdateTBToDb(SqlConnection conn, List<DBSqlClass> lisTab, List<string> liSql, ref string ress)
        {
            bool result = false;
            string strSql = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            string strSqltemp = string.Empty;
            SqlConnection connStart = conn;
            try
            {
                if (connStart.State == ConnectionState.Closed)
                    connStart.Open();
                SqlTransaction mySqlTransaction = connStart.BeginTransaction();
                SqlCommand cmd = new SqlCommand();
                try
                {
                    cmd.Connection = connStart;
                    cmd.CommandTimeout = 500;
                    cmd.CommandType = CommandType.Text;
                    cmd.Transaction = mySqlTransaction;
                    // Tables with no rows are skipped after the builder is cleared, and each other
                    // table gets its own update template from its first row.
                    foreach (DBSqlClass dbtemp in lisTab)
                    {
                        sbSql.Clear();
                        if (dbtemp.LisRows.Count == 0) continue;
                        Dictionary<string, SqlParameter> pDic = GetUpdateSqlByDBClass(dbtemp.LisRows[0], dbtemp.DataBaseName, dbtemp.TableName, sbSql);
                        foreach (EISqlDataRow ertemp in dbtemp.LisRows)
                        {
                            strSqltemp = string.Empty;
                            strSqltemp = sbSql.ToString();
                            if (cmd.Parameters.Count > 0)
                            {
                                cmd.Parameters.Clear();
                            }
                            foreach (EISqlColumn ectemp in ertemp.LisClos)
                            {
                                if (ectemp.FieldParm >= 3)
                                {
                                    pDic[ectemp.FieldName].Value = ectemp.FieldValue;
                                    cmd.Parameters.Add(pDic[ectemp.FieldName]);
                                }
                                else
                                {
                                    strSqltemp = strSqltemp.Replace("$" + ectemp.FieldName + "$", GetColumnSqlText(ectemp));
                                }
                            }
                            cmd.CommandText = strSqltemp;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // These statements run after every update, so they can act on the updated
                    // data, and a failure here still rolls back all of the updates.
                    if (liSql.Count > 0)
                    {
                        foreach (string str in liSql)
                        {
                            cmd.CommandText = str;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    mySqlTransaction.Commit();
                    ress = "执行成功.....";
                    result = true;
                }
                catch (System.Exception ex)
                {
                    ress = ex.Message;
                    mySqlTransaction.Rollback();
                    result = false;
                }
                finally
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    if (connStart.State == ConnectionState.Open)
                        connStart.Close();
                }
            }
            finally
            {
                if (connStart != null) connStart.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 获取插入的SQL语句
        /// </summary>
        /// <param name="lisRosInx">作为模板的数据行</param>
        /// <param name="dbName">数据库名</param>
        /// <param name="tableName">表名</param>
        /// <param name="sbSql">返回的SQL语句</param>
        /// <returns></returns>
        public Dictionary<string, SqlParameter> GetSqlByDBClass(EISqlDataRow lisRosInx, string dbName, string tableName, StringBuilder sbSql)
        {
            Dictionary<string, SqlParameter> dicRows = new Dictionary<string, SqlParameter>();
            StringBuilder strSqlTemp = new StringBuilder();
            // The values list is built separately and appended after the column list, so both stay
            // in the same column order.
            strSqlTemp.Append(" values(");
            sbSql.Clear();
            // Only tableName goes into the statement; any database qualifier has to be part of
            // that string.
            sbSql.AppendFormat("insert into {0}(", tableName);
            int iTemp = 0;
            foreach (EISqlColumn ertemp in lisRosInx.LisClos)
            {
                // iTemp marks that a column has already been written, so every later column gets a
                // leading comma.
                if (iTemp > 0)
                {
                    sbSql.AppendFormat(",{0}", ertemp.FieldName);
                    if (ertemp.FieldParm == 1)
                    {
                        // FieldParm 1 leaves the placeholder unquoted, so the value is inserted as
                        // raw SQL text, such as a number.
                        strSqlTemp.AppendFormat(",${0}$", ertemp.FieldName);
                    }
                    else if (ertemp.FieldParm == 2)
                    {
                        strSqlTemp.AppendFormat(",'${0}$'", ertemp.FieldName);
                    }
                    else
                    {
                        strSqlTemp.AppendFormat(",{0}", "@" + ertemp.FieldName);
                        // One SqlParameter per parameter column is created from FieldEnum; a
                        // duplicate column name makes Dictionary.Add throw.
                        dicRows.Add(ertemp.FieldName, new SqlParameter("@" + ertemp.FieldName, ertemp.FieldEnum));
                    }
                }
                else
                {
                    sbSql.AppendFormat("{0}", ertemp.FieldName);
                    if (ertemp.FieldParm == 1)
                    {
                        strSqlTemp.AppendFormat("${0}$", ertemp.FieldName);
                    }
                    else if (ertemp.FieldParm == 2)
                    {
                        strSqlTemp.AppendFormat("'${0}$'", ertemp.FieldName);
                    }
                    else
                    {
                        strSqlTemp.AppendFormat("{0}", "@" + ertemp.FieldName);
                        dicRows.Add(ertemp.FieldName, new SqlParameter("@" + ertemp.FieldName, ertemp.FieldEnum));
                    }
                    iTemp = 1;
                }
            }
            strSqlTemp.Append(")");
            // For example columns A (1), B (2) and C (3) on table T give "insert into T(A,B,C)
            // values($A$,'$B$',@C)" and a dictionary holding only @C.
            sbSql.AppendFormat("){0}", strSqlTemp.ToString());
            return dicRows;
        }

        /// <summary>
        /// 形成修改语句
        /// </summary>
        /// <param name="lisRosInx">作为模板的数据行</param>
        /// <param name="dbName">数据库名</param>
        /// <param name="tableName">表名</param>
        /// <param name="sbSql">返回的SQL语句</param>
        /// <returns></returns>
        public Dictionary<string, SqlParameter> GetUpdateSqlByDBClass(EISqlDataRow lisRosInx, string dbName, string tableName, StringBuilder sbSql)
        {
            Dictionary<string, SqlParameter> dicRows = new Dictionary<string, SqlParameter>();
            StringBuilder strSqlTemp = new StringBuilder();
            strSqlTemp.Append(" where ");
            sbSql.Clear();
            sbSql.AppendFormat("update {0} set ", tableName);
            // iTemp counts set-list entries and iTemp2 counts where-clause entries, so each list
            // adds its own separator only after its first entry.
            int iTemp = 0, iTemp2 = 0;
            foreach (EISqlColumn ertemp in lisRosInx.LisClos)
            {
                if (ertemp.IfCondition)//符合条件做为修改条件
                {
                    if (iTemp2 > 0)
                    {
                        if (ertemp.FieldParm == 1)
                        {
                            strSqlTemp.AppendFormat(" and {0}=${0}$", ertemp.FieldName);
                        }
                        else if (ertemp.FieldParm == 2)
                        {
                            strSqlTemp.AppendFormat(" and {0}='${0}$'", ertemp.FieldName);
                        }
                        else
                        {
                            strSqlTemp.AppendFormat(" and {0}=@{0}", ertemp.FieldName);
                            // A column name used twice, or as both a condition and a set column
                            // with a parameter, makes Dictionary.Add throw.
                            dicRows.Add(ertemp.FieldName, new SqlParameter("@" + ertemp.FieldName, ertemp.FieldEnum));
                        }
                    }
                    else
                    {
                        if (ertemp.FieldParm == 1)
                        {
                            strSqlTemp.AppendFormat("{0}=${0}$", ertemp.FieldName);
                        }
                        else if (ertemp.FieldParm == 2)
                        {
                            strSqlTemp.AppendFormat("{0}='${0}$'", ertemp.FieldName);
                        }
                        else
                        {
                            strSqlTemp.AppendFormat("{0}=@{0}", ertemp.FieldName);
                            dicRows.Add(ertemp.FieldName, new SqlParameter("@" + ertemp.FieldName, ertemp.FieldEnum));
                        }
                        iTemp2 = 1;
                    }
                }
                else
                {
                    if (iTemp > 0)
                    {
                        if (ertemp.FieldParm == 1)
                        {
                            sbSql.AppendFormat(",{0}=${0}$", ertemp.FieldName);
                        }
                        else if (ertemp.FieldParm == 2)
                        {
                            sbSql.AppendFormat(",{0}='${0}$'", ertemp.FieldName);
                        }
                        else
                        {
                            sbSql.AppendFormat(",{0}=@{0}", ertemp.FieldName);
                            dicRows.Add(ertemp.FieldName, new SqlParameter("@" + ertemp.FieldName, ertemp.FieldEnum));
                        }
                    }
                    else
                    {
                        if (ertemp.FieldParm == 1)
                        {
                            sbSql.AppendFormat("{0}=${0}$", ertemp.FieldName);
                        }
                        else if (ertemp.FieldParm == 2)
                        {
                            sbSql.AppendFormat("{0}='${0}$'", ertemp.FieldName);
                        }
                        else
                        {
                            sbSql.AppendFormat("{0}=@{0}", ertemp.FieldName);
                            dicRows.Add(ertemp.FieldName, new SqlParameter("@" + ertemp.FieldName, ertemp.FieldEnum));
                        }
                        iTemp = 1;
                    }
                }
            }
            // For example Name (2), Qty (3) and Id (1, IfCondition) on table T give "update T set
            // Name='$Name$',Qty=@Qty where Id=$Id$".
            sbSql.AppendFormat("{0}", strSqlTemp.ToString());
            return dicRows;
        }

        /// <summary>
        /// 取得字段值在SQL文本中的写法，字符串字段中的单引号加倍
        /// </summary>
        private static string GetColumnSqlText(EISqlColumn column)
        {
            string text = column.FieldValue.ToString();
            if (column.FieldParm == 2)
            {
                // Doubling single quotes keeps a value such as it's inside the surrounding '...'
                // literal, which becomes 'it''s'.
                text = text.Replace("'", "''");
            }
            return text;
        }
        #endregion
    }
}
