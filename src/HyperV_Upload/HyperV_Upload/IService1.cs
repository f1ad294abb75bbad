/*
 * Declares the WCF contract: three POST operations, each taking a JSON body and returning the
 * remote service's reply as a string.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Hyperverge_Upload
{
    [ServiceContract]
    public interface IService1
    {
        /// <summary>
        /// Sends the applicant metadata and its decoded ID proof images as one multipart request.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UploadBulk", RequestFormat = WebMessageFormat.Json,
               ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        string UploadBulk(ReqStruct value);

        /// <summary>
        /// Clients call the /MaskAadhaar route; the method name's spelling does not change the URL.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/MaskAadhaar", RequestFormat = WebMessageFormat.Json,
       ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        string MaskAdhaar(MaskadhaarReq value);

        /// <summary>
        /// Creates a folder first, then stores the file in it.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/OmniUploadZALDADOR", RequestFormat = WebMessageFormat.Json,
       ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        string OmniUploadZALDADOR(UploadRequestZALDADOR value);
    }
}
