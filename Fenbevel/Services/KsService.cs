/*
 * Calls the remote service over SOAP. Each operation method passes its name and its arguments, in
 * parameter order, to Invoke and casts the first element of the reply to its return type, while
 * void operations discard the reply. The endpoint comes from the ServiceUrl setting, read once per
 * process, and GetWebRequest adds the current user code as a header on every request.
 */
using System.Configuration;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Fenbevel.Services
{
    /// <summary>
    /// 服务层 SOAP 客户端代理（地址由设置 ServiceUrl 给出）
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    [WebServiceBinding(Name = "ServicesSoap", Namespace = "http://tempuri.org/")]
    public partial class KsService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Read once when the class is first used; every proxy created afterwards gets this value.
        /// </summary>
        private static readonly string serviceUrl = ConfigurationManager.AppSettings["ServiceUrl"];

        public KsService()
        {
            // A proxy's Url can still be changed after construction.
            this.Url = serviceUrl;
        }

        /// <summary>
        /// 请求带上登录用户
        /// </summary>
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri)
        {
            // The header value is read from ClientInfo at each request, so calls made after the
            // user code changes send the new value.
            System.Net.WebRequest request = base.GetWebRequest(uri);
            request.Headers.Add("UserCode", Fenbevel.Client.ClientInfo.user_code);
            return request;
        }

        /// <summary>
        /// Every operation is document/literal with wrapped parameters: the body is one element
        /// named after the operation, holding the arguments as children. Server faults are thrown
        /// from Invoke as SoapException.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpGetCustomCols", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet OpGetCustomCols()
        {
            object[] results = this.Invoke("OpGetCustomCols", new object[0]);
            return (DataSet)results[0];
        }

        /// <summary>
        /// Sends busiID before busiType; OpUploadFile takes the same two values in the opposite
        /// order.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpGetFileList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet OpGetFileList(string busiID, string busiType)
        {
            object[] results = this.Invoke("OpGetFileList", new object[] { busiID, busiType });
            return (DataSet)results[0];
        }

        /// <summary>
        /// The byte array travels base64-encoded in the XML body, so the message is about a third
        /// larger than the file; returns the server's reply text.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpUploadFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string OpUploadFile(string busiType, string busiID, string fileName, byte[] content)
        {
            object[] results = this.Invoke("OpUploadFile", new object[] { busiType, busiID, fileName, content });
            return (string)results[0];
        }

        /// <summary>
        /// Returns the file bytes decoded from base64; a nil reply casts to null.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpGetFileData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] OpGetFileData(string fileId)
        {
            object[] results = this.Invoke("OpGetFileData", new object[] { fileId });
            return (byte[])results[0];
        }

        /// <summary>
        /// Returns nothing, so a failure shows only as an exception from Invoke.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpDeleteFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void OpDeleteFile(string fileId)
        {
            this.Invoke("OpDeleteFile", new object[] { fileId });
        }

        /// <summary>
        /// Takes no arguments, so an empty array goes to Invoke.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpGetDeptList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet OpGetDeptList()
        {
            object[] results = this.Invoke("OpGetDeptList", new object[0]);
            return (DataSet)results[0];
        }

        /// <summary>
        /// Like OpGetDeptList, sends no arguments and returns the DataSet rebuilt from the reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpGetCheckUser", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet OpGetCheckUser()
        {
            object[] results = this.Invoke("OpGetCheckUser", new object[0]);
            return (DataSet)results[0];
        }

        /// <summary>
        /// The user code goes in the body here as well as in the header added to every request.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpGetCheckStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet OpGetCheckStatus(string userCode)
        {
            object[] results = this.Invoke("OpGetCheckStatus", new object[] { userCode });
            return (DataSet)results[0];
        }

        /// <summary>
        /// Three strings go in the order rptType, rptID, fileType.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpGetCheckMemo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet OpGetCheckMemo(string rptType, string rptID, string fileType)
        {
            object[] results = this.Invoke("OpGetCheckMemo", new object[] { rptType, rptID, fileType });
            return (DataSet)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/OpSaveCheck", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string OpSaveCheck(string rptType, string rptID, string userCode, string checkUser, string checkStatus, string memo)
        {
            // Invoke maps the array to this method's parameters by position, so the six values
            // must stay in the order of the parameter list.
            object[] results = this.Invoke("OpSaveCheck", new object[] { rptType, rptID, userCode, checkUser, checkStatus, memo });
            return (string)results[0];
        }

        /// <summary>
        /// One function id in, one DataSet back.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetInterFace", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetInterFace(string functionId)
        {
            object[] results = this.Invoke("GetInterFace", new object[] { functionId });
            return (DataSet)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetSearchResult", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetSearchResult(string functionId, string[] paramNames, string[] paramValues)
        {
            // paramNames and paramValues go as two separate string arrays.
            object[] results = this.Invoke("GetSearchResult", new object[] { functionId, paramNames, paramValues });
            return (DataSet)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/OpSaveReport", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string OpSaveReport(string rptType, string[] values)
        {
            // The values array is sent whole, in the order the caller gives it.
            object[] results = this.Invoke("OpSaveReport", new object[] { rptType, values });
            return (string)results[0];
        }

        /// <summary>
        /// Same shape as GetInterFace: one function id in, a DataSet back.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpGetAlarm", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet OpGetAlarm(string functionId)
        {
            object[] results = this.Invoke("OpGetAlarm", new object[] { functionId });
            return (DataSet)results[0];
        }

        /// <summary>
        /// No arguments; returns a DataSet.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpGetBusiType", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet OpGetBusiType()
        {
            object[] results = this.Invoke("OpGetBusiType", new object[0]);
            return (DataSet)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/OpSaveBusiType", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void OpSaveBusiType(string deptCode, DataSet changes)
        {
            // The DataSet is serialized into the request after the department code, and nothing is
            // returned.
            this.Invoke("OpSaveBusiType", new object[] { deptCode, changes });
        }

        /// <summary>
        /// Sends the whole DataSet it is given and returns no value.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/OpSaveDeptList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void OpSaveDeptList(DataSet depts)
        {
            this.Invoke("OpSaveDeptList", new object[] { depts });
        }

        /// <summary>
        /// Takes a stored path and returns the file bytes decoded from base64.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetTemplateFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetTemplateFile(string storedPath)
        {
            object[] results = this.Invoke("GetTemplateFile", new object[] { storedPath });
            return (byte[])results[0];
        }

        /// <summary>
        /// Sends the file name and content, and returns the server's reply text.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/UploadTemplateFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string UploadTemplateFile(string fileName, byte[] content)
        {
            object[] results = this.Invoke("UploadTemplateFile", new object[] { fileName, content });
            return (string)results[0];
        }

        /// <summary>
        /// WSDataDictionary calls this once and reads its tb_dictionary table.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetDictionary", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetDictionary()
        {
            object[] results = this.Invoke("GetDictionary", new object[0]);
            return (DataSet)results[0];
        }

        /// <summary>
        /// Sends the group type before the user code.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetGroupCode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetGroupCode(string groupType, string userCode)
        {
            object[] results = this.Invoke("GetGroupCode", new object[] { groupType, userCode });
            return (DataSet)results[0];
        }
    }
}
