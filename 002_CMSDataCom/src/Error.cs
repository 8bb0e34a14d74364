/*
 * Holds an error reply from the remote API: the HTTP status code, an error code and the message
 * text, each under the wire name given by its DataMember.
 */
namespace CMS.DataCom
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "com.jigsaw.api.model.ApiError")]
    public class Error
    {
        [DataMember(Name = "httpStatusCode")]
        public int HttpStatusCode
        {
            get;
            set;
        }

        [DataMember(Name = "errorCode")]
        public string ErrorCode
        {
            get;
            set;
        }

        [DataMember(Name = "errorMsg")]
        public string ErrorMessage
        {
            get;
            set;
        }             
    }
}
