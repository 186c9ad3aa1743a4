namespace basemap.MapService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MapServiceSoap", Namespace="http://tempuri.org/")]
    public partial class MapService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/TestStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool TestStatus(string OraType, ref string reMess) {
            object[] results = this.Invoke("TestStatus", new object[] {
                        OraType,
                        reMess});
            reMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestStatus(string OraType, string reMess, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TestStatus", new object[] {
                        OraType,
                        reMess}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndTestStatus(System.IAsyncResult asyncResult, out string reMess) {
            object[] results = this.EndInvoke(asyncResult);
            reMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDataTableBySql", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetDataTableBySql(string OraType, byte[] Sql, byte[] TableName, ref string reMess) {
            object[] results = this.Invoke("GetDataTableBySql", new object[] {
                        OraType,
                        Sql,
                        TableName,
                        reMess});
            reMess = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDataTableBySql(string OraType, byte[] Sql, byte[] TableName, string reMess, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDataTableBySql", new object[] {
                        OraType,
                        Sql,
                        TableName,
                        reMess}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetDataTableBySql(System.IAsyncResult asyncResult, out string reMess) {
            object[] results = this.EndInvoke(asyncResult);
            reMess = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFirstValueBySql", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetFirstValueBySql(string OraType, byte[] Sql, ref string reMess) {
            object[] results = this.Invoke("GetFirstValueBySql", new object[] {
                        OraType,
                        Sql,
                        reMess});
            reMess = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFirstValueBySql(string OraType, byte[] Sql, string reMess, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFirstValueBySql", new object[] {
                        OraType,
                        Sql,
                        reMess}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetFirstValueBySql(System.IAsyncResult asyncResult, out string reMess) {
            object[] results = this.EndInvoke(asyncResult);
            reMess = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProcDataByProcName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public byte[] GetProcDataByProcName(string OraType, byte[] ProcName, byte[] Para, ref string reMess) {
            object[] results = this.Invoke("GetProcDataByProcName", new object[] {
                        OraType,
                        ProcName,
                        Para,
                        reMess});
            reMess = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProcDataByProcName(string OraType, byte[] ProcName, byte[] Para, string reMess, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProcDataByProcName", new object[] {
                        OraType,
                        ProcName,
                        Para,
                        reMess}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetProcDataByProcName(System.IAsyncResult asyncResult, out string reMess) {
            object[] results = this.EndInvoke(asyncResult);
            reMess = ((string)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertOrUpdateStrToSourceDB", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertOrUpdateStrToSourceDB(string OraType, byte[] strSql, ref string ressMess) {
            object[] results = this.Invoke("InsertOrUpdateStrToSourceDB", new object[] {
                        OraType,
                        strSql,
                        ressMess});
            ressMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertOrUpdateStrToSourceDB(string OraType, byte[] strSql, string ressMess, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertOrUpdateStrToSourceDB", new object[] {
                        OraType,
                        strSql,
                        ressMess}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsertOrUpdateStrToSourceDB(System.IAsyncResult asyncResult, out string ressMess) {
            object[] results = this.EndInvoke(asyncResult);
            ressMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ExecuteNonQueryTableToDb", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExecuteNonQueryTableToDb(string OraType, byte[] tabDic, byte[] listSql, ref string ressMess) {
            object[] results = this.Invoke("ExecuteNonQueryTableToDb", new object[] {
                        OraType,
                        tabDic,
                        listSql,
                        ressMess});
            ressMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExecuteNonQueryTableToDb(string OraType, byte[] tabDic, byte[] listSql, string ressMess, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExecuteNonQueryTableToDb", new object[] {
                        OraType,
                        tabDic,
                        listSql,
                        ressMess}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndExecuteNonQueryTableToDb(System.IAsyncResult asyncResult, out string ressMess) {
            object[] results = this.EndInvoke(asyncResult);
            ressMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ExecuteNonQueryMostTBToDb", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExecuteNonQueryMostTBToDb(string OraType, byte[] lisTab, byte[] listSql, ref string ressMess) {
            object[] results = this.Invoke("ExecuteNonQueryMostTBToDb", new object[] {
                        OraType,
                        lisTab,
                        listSql,
                        ressMess});
            ressMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExecuteNonQueryMostTBToDb(string OraType, byte[] lisTab, byte[] listSql, string ressMess, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExecuteNonQueryMostTBToDb", new object[] {
                        OraType,
                        lisTab,
                        listSql,
                        ressMess}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndExecuteNonQueryMostTBToDb(System.IAsyncResult asyncResult, out string ressMess) {
            object[] results = this.EndInvoke(asyncResult);
            ressMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ExecuteNonQueryUpdateToDb", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExecuteNonQueryUpdateToDb(string OraType, byte[] tabDic, byte[] listSql, ref string ressMess) {
            object[] results = this.Invoke("ExecuteNonQueryUpdateToDb", new object[] {
                        OraType,
                        tabDic,
                        listSql,
                        ressMess});
            ressMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExecuteNonQueryUpdateToDb(string OraType, byte[] tabDic, byte[] listSql, string ressMess, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExecuteNonQueryUpdateToDb", new object[] {
                        OraType,
                        tabDic,
                        listSql,
                        ressMess}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndExecuteNonQueryUpdateToDb(System.IAsyncResult asyncResult, out string ressMess) {
            object[] results = this.EndInvoke(asyncResult);
            ressMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ExecuteNonQueryMostUpdateTBToDb", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExecuteNonQueryMostUpdateTBToDb(string OraType, byte[] lisTab, byte[] listSql, ref string ressMess) {
            object[] results = this.Invoke("ExecuteNonQueryMostUpdateTBToDb", new object[] {
                        OraType,
                        lisTab,
                        listSql,
                        ressMess});
            ressMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExecuteNonQueryMostUpdateTBToDb(string OraType, byte[] lisTab, byte[] listSql, string ressMess, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExecuteNonQueryMostUpdateTBToDb", new object[] {
                        OraType,
                        lisTab,
                        listSql,
                        ressMess}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndExecuteNonQueryMostUpdateTBToDb(System.IAsyncResult asyncResult, out string ressMess) {
            object[] results = this.EndInvoke(asyncResult);
            ressMess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
