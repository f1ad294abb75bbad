/*
 * Wraps the request's Sender inside an UploadRequestZALDADOR body.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Hyperverge_Upload
{
    public class Metadata
    {
        public Sender Sender
        {
            get;
            set;
        }
    }
}
