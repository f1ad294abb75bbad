/*
 * Relays each operation to a remote HTTP endpoint whose URL and credentials come from appSettings,
 * and returns the remote body as the result. UploadBulk and MaskAdhaar each post a single
 * multipart form with appid, appkey and transactionId headers. OmniUploadZALDADOR makes two calls
 * in a fixed order. It posts a folder-creation JSON through callReadAPI, then reads the new folder
 * index from that reply and posts the file with a descriptor that names that index. Every call
 * blocks on .Result, and each request builds its own HttpClient, so no state is shared between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Script.Serialization;

namespace Hyperverge_Upload
{
    public class Service1 : IService1
    {
        /// <summary>
        /// Builds one multipart form made of a "metadata" JSON part plus one binary part per ID
        /// proof. It returns the response text whether the status is success or failure.
        /// </summary>
        public string UploadBulk(ReqStruct req)
        {
            string url = WebConfigurationManager.AppSettings["url"];
            string appId = WebConfigurationManager.AppSettings["appId"];
            string appKey = WebConfigurationManager.AppSettings["appKey"];
            string transactionId = WebConfigurationManager.AppSettings["transactionId"];

            // A null applicantDetails serializes to the text "null", so the metadata part is still
            // sent.
            string metadata = Newtonsoft.Json.JsonConvert.SerializeObject(req.applicantDetails);

            List<IdProof> idProofs = new List<IdProof>();
            // With no proofs the list stays empty, the loop adds nothing, and only metadata is
            // posted.
            if (req.idProofs != null)
                idProofs = req.idProofs;

            string responseStr = string.Empty;

            using (var client = new HttpClient())
            {
                using (var formData = new MultipartFormDataContent())
                {
                    // The headers go on a fresh client for each request, so values never
                    // accumulate across calls.
                    client.DefaultRequestHeaders.Add("appid", appId);
                    client.DefaultRequestHeaders.Add("appkey", appKey);
                    client.DefaultRequestHeaders.Add("transactionId", transactionId);
                    formData.Add(new StringContent(metadata), "metadata");
                    if (idProofs != null)
                    { 
                        foreach (IdProof item in idProofs)
                        {
                            // Two proofs with the same type produce two parts with the same name.
                            // Bad base64 throws out of the method uncaught.
                            formData.Add(new ByteArrayContent(Convert.FromBase64String(item.byteArray)), item.type);
                        }
                    }

                    // .Result blocks the service thread until the reply arrives; transport
                    // failures surface as an AggregateException.
                    HttpResponseMessage response = client.PostAsync(url, formData).Result;

                    // Both branches return the body text, so the caller sees the remote payload
                    // but not the HTTP status code.
                    if (response.IsSuccessStatusCode)
                    {
                        responseStr = response.Content.ReadAsStringAsync().Result;
                        return responseStr;
                    }
                    else
                    {
                        string res = response.Content.ReadAsStringAsync().Result;
                        return res;
                    }
                }
            }
        }

        /// <summary>
        /// Posts the decoded file plus seven flag fields exactly as given. StringContent rejects
        /// null, so every flag must be set or the call throws.
        /// </summary>
        public string MaskAdhaar(MaskadhaarReq req)
        {
            string url = WebConfigurationManager.AppSettings["MaskAdhaarURL"];
            string appId = WebConfigurationManager.AppSettings["appId"];
            string appKey = WebConfigurationManager.AppSettings["appKey"];
            string transactionId = WebConfigurationManager.AppSettings["transactionId"];

            string responseStr = string.Empty;

            using (var client = new HttpClient())
            {
                using (var formData = new MultipartFormDataContent())
                {
                    client.DefaultRequestHeaders.Add("appid", appId);
                    client.DefaultRequestHeaders.Add("appkey", appKey);
                    client.DefaultRequestHeaders.Add("transactionId", transactionId);
                    // The file arrives as base64 and is sent to the remote service as raw bytes
                    // under the part name "file".
                    formData.Add(new ByteArrayContent(Convert.FromBase64String(req.file)), "file");
                    formData.Add(new StringContent(req.maskStandardAadhaarOnly), "maskStandardAadhaarOnly");
                    formData.Add(new StringContent(req.maskFullAadhaar), "maskFullAadhaar");
                    formData.Add(new StringContent(req.maskQR), "maskQR");
                    formData.Add(new StringContent(req.returnMaskingInfo), "returnMaskingInfo");
                    formData.Add(new StringContent(req.returnInputImage), "returnInputImage");
                    formData.Add(new StringContent(req.maskAllAadhaarNumbers), "maskAllAadhaarNumbers");
                    formData.Add(new StringContent(req.checkPreMasked), "checkPreMasked");

                    HttpResponseMessage response = client.PostAsync(url, formData).Result;

                    if (response.IsSuccessStatusCode)
                    {
                        responseStr = response.Content.ReadAsStringAsync().Result;
                        return responseStr;
                    }
                    else
                    {
                        string res = response.Content.ReadAsStringAsync().Result;
                        return res;
                    }
                }
            }
        }
        public string OmniUploadZALDADOR(UploadRequestZALDADOR req)
        {
            string url = WebConfigurationManager.AppSettings["addDocuemnt"];
            string polNum = string.Empty;
            // Only UploadRequest[0] is read; a null or empty list throws. If several entries have
            // id "2" the last one wins, and with none polNum stays empty.
            foreach (DataClassParam item in req.UploadRequest[0].DataClassParam)
            {
                if (item.DocSearchParamId == "2")
                {
                    // Escaping keeps the value valid when it is spliced into the JSON literals.
                    // For example, ab"c becomes ab\"c.
                    polNum = HttpUtility.JavaScriptStringEncode(item.Value);
                }
            }
            // The template holds two placeholders, FolderIndexReplace and ReplacePolNum, that are
            // filled in once their values are known; the file name is escaped the same way.
            string NGOAddDocumentBDO = "{ \"NGOAddDocumentBDO\":{ \"cabinetName\":\"nguat\", \"folderIndex\":\"FolderIndexReplace\", \"documentName\":\""+ HttpUtility.JavaScriptStringEncode(req.UploadRequest[0].FileName)  +"\", \"createdByAppName\":\"PDF\", \"userDBId\":\"-286187932\", \"volumeId\":\"1\", \"NGOAddDocDataDefCriterionBDO\": { \"dataDefIndex\": \"2023\", \"dataDefName\": \"INSURANCEPOLICY\", \"NGOAddDocDataDefCriteriaDataBDO\": [ { \"indexName\": \"COMPANYNAME\", \"indexId\": \"2803\", \"indexType\": \"S\", \"indexValue\": \"BRITEVAN CYDATIX\" }, { \"indexName\": \"POLICYNUMBER\", \"indexId\": \"2804\", \"indexType\": \"S\", \"indexValue\": \"ReplacePolNum\" } ] } } }";
            string NGOExecuteAPIBDO = "{ \"NGOExecuteAPIBDO\": { \"inputData\": { \"NGOAddFolder_Input\": { \"Option\": \"NGOAddFolder\", \"CabinetName\": \"nguat\", \"UserDBId\": \"-286187932\", \"Folder\": { \"ParentFolderIndex\": \"10390116\", \"FolderName\": \"ReplacePolNum\" } } } } }";

            // The same policy number becomes both the new folder's name and the document's
            // POLICYNUMBER index value.
            NGOExecuteAPIBDO = NGOExecuteAPIBDO.Replace("ReplacePolNum", polNum);
            NGOAddDocumentBDO = NGOAddDocumentBDO.Replace("ReplacePolNum", polNum);

            string responseStr = string.Empty;
            string responseJSON = string.Empty;

            string executeAPIUrl = WebConfigurationManager.AppSettings["ExecuteAPI"];
            // The folder must exist first because the document descriptor needs its index. On
            // failure the error body or exception message is returned as is.
            if (!callReadAPI(executeAPIUrl, NGOExecuteAPIBDO, ref responseJSON))
                return responseJSON;


            addfolderres obj = new JavaScriptSerializer().Deserialize<addfolderres>(responseJSON);
            // The null-conditional chain turns any missing level of the reply into null, so an
            // unexpected reply is returned raw instead of throwing.
            string folderIndex = obj?.NGOExecuteAPIResponseBDO?.outputData?.NGOAddFolder_Output?.Folder?.FolderIndex;
            if (folderIndex == null)
                return responseJSON;

            // The index is substituted as returned, without JSON escaping.
            NGOAddDocumentBDO = NGOAddDocumentBDO.Replace("FolderIndexReplace", folderIndex);

            using (var client = new HttpClient())
            {
                using (var formData = new MultipartFormDataContent())
                {
                    // Unlike the other two operations, decoding and network errors here are caught
                    // and returned as the exception message.
                    try
                    {
                        formData.Add(new ByteArrayContent(Convert.FromBase64String(req.UploadRequest[0].ByteArray)), "file");
                        formData.Add(new StringContent(NGOAddDocumentBDO), "NGOAddDocumentBDO");

                        HttpResponseMessage response = client.PostAsync(url, formData).Result;

                        if (response.IsSuccessStatusCode)
                        {
                            responseStr = response.Content.ReadAsStringAsync().Result;
                            return responseStr;
                        }
                        else
                        {
                            string res = response.Content.ReadAsStringAsync().Result;
                            return res;
                        }
                    }
                    catch (Exception e)
                    {
                        return e.Message;
                    }
                }


            }
        }
        /// <summary>
        /// Posts requestJSON with HttpWebRequest and always assigns responseJSON before returning.
        /// It returns true with the body on success. It returns false with the error body, or the
        /// exception message when no response exists.
        /// </summary>
        public bool callReadAPI(string url, string requestJSON, ref string responseJSON)
        {
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                httpRequest.Method = "POST";

                httpRequest.ContentType = "application/json";
                httpRequest.ProtocolVersion = System.Net.HttpVersion.Version11;
                // 180000 ms, i.e. three minutes before the request is abandoned.
                httpRequest.Timeout = 180000;
                // A null proxy sends the request directly, skipping any system default proxy.
                httpRequest.Proxy = null;
                httpRequest.UserAgent = "PostmanRuntime/7.36.0";

                Byte[] _ByteData = System.Text.Encoding.UTF8.GetBytes(requestJSON);
                // The length counts UTF-8 bytes, not characters: "é" adds 2 to ContentLength.
                httpRequest.ContentLength = _ByteData.Length;

                using (var stream = httpRequest.GetRequestStream())
                {
                    stream.Write(_ByteData, 0, _ByteData.Length);
                }

                try
                {
                    // GetResponse throws WebException for non-success statuses, which routes 4xx
                    // and 5xx replies into the catch below.
                    HttpWebResponse response = (HttpWebResponse)httpRequest.GetResponse();
                    var streamReader = new StreamReader(response.GetResponseStream());
                    responseJSON = streamReader.ReadToEnd();
                    return true;

                }
                catch (WebException ex)
                {

                    HttpWebResponse response = ex.Response as HttpWebResponse;
                    if (response != null)
                    {
                        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                        {
                            responseJSON = reader.ReadToEnd();
                        }
                    }
                    else
                    {
                        responseJSON = ex.Message;
                    }
                    // False covers both HTTP error replies and transport failures; responseJSON
                    // tells them apart.
                    return false;
                }




            }
            catch (Exception ex)
            {
                // This catches failures before a reply exists, such as an invalid URL or an
                // unwritable request stream.
                responseJSON = ex.Message;
                return false;
            }
        }
    }
}
