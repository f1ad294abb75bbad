/*
 * Request and response shapes for the upload service, bound from JSON bodies. ReqStruct is the
 * body of UploadBulk. Its applicantDetails becomes the metadata form part, and each IdProof
 * becomes one file part.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Hyperverge_Upload
{
    public class Contact
    {
        public string residenceTelephoneStdCode { get; set; }
        public string residenceTelephone { get; set; }
        public string officeTelephoneStdCode { get; set; }
        public string officeTelephone { get; set; }
        public string mobileIsdCode { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
    }

    public class IdDetail
    {
        public string type { get; set; }
        public string number { get; set; }
    }

    public class IdProof
    {
        public string type { get; set; }
        /// <summary>
        /// Base64 text that UploadBulk decodes to bytes. Invalid or null text makes the call throw,
        /// and type is used as the form part name.
        /// </summary>
        public string byteArray { get; set; }
    }

    public class ReqStruct
    {
        public ApplicantDetails applicantDetails { get; set; }
        public List<IdProof> idProofs { get; set; }
    }
}
