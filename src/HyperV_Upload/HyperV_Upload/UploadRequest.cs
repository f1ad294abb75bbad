/*
 * Shapes the JSON body of OmniUploadZALDADOR: a request wrapper holding a list of file entries,
 * each with its name, base64 content and search parameters.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Hyperverge_Upload
{
    public class UploadRequestZALDADOR
    {
        public Metadata Metadata
        {
            get;
            set;
        }

        /// <summary>
        /// OmniUploadZALDADOR reads only the first entry and fails if the list is missing or empty.
        /// </summary>
        public List<UploadRequest> UploadRequest
        {
            get;
            set;
        }

        public string SourceSystemName
        {
            get;
            set;
        }
        public string Identifier
        {
            get;
            set;
        }
    }
    public class UploadRequest
    {

        public string CategoryID { get; set; }
        public dynamic DocumentID { get; set; }
        public dynamic ReferenceID { get; set; }
        public dynamic SharedPath { get; set; }

        /// <summary>
        /// The name is JSON-escaped and stored as the document name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Base64 file content, decoded to bytes before upload.
        /// </summary>
        public string ByteArray { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The entry with DocSearchParamId "2" gives the policy number used to name the folder.
        /// </summary>
        public List<DataClassParam> DataClassParam
        {
            get;
            set;
        }
    }
}
