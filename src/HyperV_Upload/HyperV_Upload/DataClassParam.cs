/*
 * An id/value pair; the entry with id "2" supplies OmniUploadZALDADOR's policy number.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Hyperverge_Upload
{
    public class DataClassParam
    {
        public string DocSearchParamId { get; set; }
        public string Value { get; set; }
    }
}
