/*
 * Wraps the MapService SOAP proxy so callers can pass plain .NET values. Each method except
 * TestStatus turns its arguments into byte arrays with BinaryFormatter and makes one proxy call.
 * Query methods then turn the returned bytes back into objects through a binder that restricts
 * which types may be created. The proxy sits in a static field shared by every instance, so a
 * constructor must run before any call. The constructor that last sets the URL decides it for all
 * instances.
 */
using System;
using System.Collections.Generic;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace basemap
{
    public class OracleHelper
    {
        /// <summary>
        /// Both settings are read from app.xml when the type is first used. A missing file or node
        /// makes type initialization fail.
        /// </summary>
        public static string _WebServiceUrl = PublicFunction.GetValueByXmlNode("WebServiceUrl");
        /// <summary>
        /// Holds seconds as text. Multiplying by 1000 gives the proxy timeout in milliseconds, so
        /// "30" becomes 30000.
        /// </summary>
        public static string _VistServiceTimeOut = PublicFunction.GetValueByXmlNode("VistServiceTimeOut");
        public static MapService.MapService _server = null;
        /// <summary>
        /// Receives the message of the latest Serialization or DeSearialization call. Each call
        /// resets it, so it holds only the last one.
        /// </summary>
        private string ress = string.Empty;

        #region 构造函数
        /// <summary>
        /// 构造函数，默认使用app.xml中的服务地址和超时配置
        /// </summary>
        public OracleHelper()
        {
            // Only the first constructor call creates the proxy. A later default construction
            // leaves an existing URL unchanged.
            if (_server == null)
            {
                _server = new MapService.MapService();
                _server.Url = _WebServiceUrl;
                _server.Timeout = Convert.ToInt32(_VistServiceTimeOut) * 1000;
            }
          
        }
        public OracleHelper(string ServiceUrl)
        {
            if (_server == null)
            {
                _server = new MapService.MapService();
                _server.Url = ServiceUrl;
                _server.Timeout = Convert.ToInt32(_VistServiceTimeOut) * 1000;
            }
            else 
            {
                // Replaces the URL on the existing shared proxy, which affects every OracleHelper
                // instance.
                _server.Url = ServiceUrl;
                _server.Timeout = Convert.ToInt32(_VistServiceTimeOut) * 1000;
            }

        }
        #endregion

        public bool TestStatus(string OraType, ref string reMess)
        {
            // No serialization takes place here; reMess goes to the service and comes back with
            // its reply.
            return _server.TestStatus(OraType, ref reMess);

        }
        public DataTable GetDataTableBySql(string OraType, string Sql, string TableName, ref string reMess)
        {
            byte[] Sqlbyte = Serialization<string>(Sql, ref ress);
            byte[] TableNamebyte = Serialization<string>(TableName, ref ress);
            // reMess is filled by the service alone. Serialization messages go only to ress.
            byte[] tablebyte = _server.GetDataTableBySql(OraType, Sqlbyte, TableNamebyte, ref reMess);
            // Yields null if the bytes cannot be deserialized or do not hold a DataTable.
            return DeSearialization<DataTable>(tablebyte, ref ress);
        }

        public object GetFirstValueBySql(string OraType, string strSql, ref string reMess)
        {
            byte[] SqlByte = Serialization<string>(strSql, ref ress);
            byte[] ReObjByte = _server.GetFirstValueBySql(OraType, SqlByte, ref reMess);
            // Using object as T accepts any value the binder lets through, such as a primitive,
            // Decimal or DateTime.
            return DeSearialization<object>(ReObjByte, ref ress);
        }


        public DataTable GetProcDataByProcName(string OraType, string ProcName, OracleParameter[] Oraparams, ref string reMess)
        {
            byte[] ProcNamebyte = Serialization<string>(ProcName, ref ress);
            // The whole parameter array is sent as a single serialized blob.
            byte[] parabyte = Serialization<OracleParameter[]>(Oraparams, ref ress);

            byte[] tabbyte = _server.GetProcDataByProcName(OraType, ProcNamebyte, parabyte, ref reMess);
            return DeSearialization<DataTable>(tabbyte, ref ress);
        }

        public bool InsertOrUpdateStrToSourceDB(string OraType, string strSql, ref string ressMess)
        {
            byte[] strsqlbyte = Serialization<string>(strSql, ref ress);
            return _server.InsertOrUpdateStrToSourceDB(OraType, strsqlbyte, ref ressMess);
        }

        public bool ExecuteNonQueryTableToDb(string OraType, DBOraClass dicTab, List<string> listSql, ref string ressMess)
        {
            byte[] tabDic = Serialization<DBOraClass>(dicTab, ref ress);

            byte[] listsqlbyte = Serialization<List<string>>(listSql, ref ress);
            bool re = _server.ExecuteNonQueryTableToDb(OraType, tabDic, listsqlbyte, ref ressMess);
            return re;
        }
        public bool ExecuteNonQueryMostTBToDb(string OraType, List<DBOraClass> lisTab, List<string> listSql, ref string ressMess)
        {
            byte[] lisTabByte = Serialization<List<DBOraClass>>(lisTab, ref ress);

            byte[] listsqlbyte = Serialization<List<string>>(listSql, ref ress);
            bool re = _server.ExecuteNonQueryMostTBToDb(OraType, lisTabByte, listsqlbyte, ref ressMess);
            return re;
        }
        public bool ExecuteNonQueryUpdateToDb(string OraType, DBOraClass dicTab, List<string> listSql, ref string ressMess)
        {
            byte[] tabDic = Serialization<DBOraClass>(dicTab, ref ress);

            byte[] listsqlbyte = Serialization<List<string>>(listSql, ref ress);
            bool re = _server.ExecuteNonQueryUpdateToDb(OraType, tabDic, listsqlbyte, ref ressMess);
            return re;
        }

        public bool ExecuteNonQueryMostUpdateTBToDb(string OraType, List<DBOraClass> lisTab, List<string> lisSql, ref string ressMess)
        {
            byte[] lisTabByte = Serialization<List<DBOraClass>>(lisTab, ref ress);
            byte[] listsqlbyte = Serialization<List<string>>(lisSql, ref ress);
            bool re = _server.ExecuteNonQueryMostUpdateTBToDb(OraType, lisTabByte, listsqlbyte, ref ressMess);
            return re;
        }

        /// <summary>
        /// Copies the buffer into a memory stream and rewinds it, because Write leaves the position
        /// at the end. Deserialization then goes through ResultBinder. Any exception, including a
        /// null buffer or a type the binder rejects, is caught: msg gets its text and null is
        /// returned.
        /// </summary>
        public T DeSearialization<T>(byte[] buffer, ref string msg) where T : class
        {
            T owner = default(T);
            msg = "";
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(buffer, 0, buffer.Length);
                    ms.Seek(0, SeekOrigin.Begin);
                    BinaryFormatter serializeObj = new BinaryFormatter();
                    serializeObj.Binder = new ResultBinder();
                    owner = serializeObj.Deserialize(ms) as T;
                    ms.Close();
                }
            }
            catch (Exception ex)
            { msg = ex.Message; }
            return owner;
        }

        /// <summary>
        /// 服务返回的数据只允许数据表及单个值所用的类型，其余类型拒绝反序列化
        /// </summary>
        private sealed class ResultBinder : SerializationBinder
        {
            /// <summary>
            /// Full type names accepted in addition to primitives.
            /// </summary>
            private static readonly string[] AllowedTypes = {
                "System.Data.DataTable", "System.Data.SerializationFormat", "System.Data.MappingType",
                "System.Data.DataSetDateTime", "System.Data.PropertyCollection", "System.Version",
                "System.UnitySerializationHolder", "System.Collections.ArrayList", "System.Collections.BitArray",
                "System.Collections.Hashtable", "System.Decimal", "System.DateTime", "System.TimeSpan" };

            /// <summary>
            /// Resolves the assembly-qualified name. The type is accepted only if it comes from the
            /// core library or the DataTable assembly and is either primitive or listed. For
            /// example, System.Int32 passes as a primitive and System.Data.DataTable passes as
            /// listed. System.Data.DataSet is in the same assembly but unlisted, so it throws, as
            /// does any name that does not resolve.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && (type.Assembly == typeof(object).Assembly || type.Assembly == typeof(DataTable).Assembly)
                    && (type.IsPrimitive || Array.IndexOf(AllowedTypes, type.FullName) >= 0))
                {
                    return type;
                }
                throw new SerializationException("不允许反序列化的类型: " + typeName);
            }
        }

        /// <summary>
        /// Writes obj into a memory stream, rewinds, and copies the stream's full length into a new
        /// array. On failure it returns null and msg holds the exception text.
        /// </summary>
        public byte[] Serialization<T>(T obj, ref string msg) where T : class
        {
            byte[] buffer = null;
            msg = string.Empty;
            MemoryStream stream = new MemoryStream();
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, obj);
                stream.Seek(0, SeekOrigin.Begin);
                buffer = new byte[stream.Length];
                stream.Read(buffer, 0, (int)stream.Length);
                stream.Close();
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            finally
            {
                // Closing a MemoryStream a second time after the close in the try block is
                // allowed, so this also covers the failure path.
                stream.Close();
                stream.Dispose();
            }
            return buffer;
        }






    }
}
