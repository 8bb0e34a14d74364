using System;
using System.Collections.Generic;
using System.Linq;

namespace CMS.DataCom
{
    /// <summary>
    /// Exception thrown in case of Data.com resource retrieval error.
    /// </summary>
    [Serializable]
    public sealed class DataComException : Exception
    {
        #region "Variables"

        private Error[] mErrors;

        #endregion


        #region "Properties"

        /// <summary>
        /// Resource errors returned.
        /// </summary>
        public IEnumerable<Error> Errors
        {
            get
            {
                return mErrors == null ? Enumerable.Empty<Error>() : mErrors.AsEnumerable();
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="DataComException"/> class.
        /// </summary>
        public DataComException()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DataComException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">Error message</param>
        public DataComException(string message)
            : base(message)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DataComException"/> class with a specified error message and a reference to
        /// the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="innerException">Inner exception</param>
        public DataComException(string message, Exception innerException)
            : base(message, innerException)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DataComException"/> class with a specified error message and
        /// collection of errors returned by the resource.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="errors">Returned errors</param>
        public DataComException(string message, IEnumerable<Error> errors)
            : base(message)
        {
            mErrors = errors.ToArray();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DataComException"/> class with a specified error message, collection of errors returned by
        /// the resource and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="errors">Returned errors</param>
        /// <param name="innerException">Inner exception</param>
        public DataComException(string message, IEnumerable<Error> errors, Exception innerException)
            : base(message, innerException)
        {
            mErrors = errors.ToArray();
        }


        /// <summary>
        /// This constructor is required for serialization.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        private DataComException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            if (info != null)
            {
                mErrors = (Error[])info.GetValue("mErrors", typeof(Error[]));
            }
        }


        /// <summary>
        /// Adds runtime information pertaining to the code where the exception occured.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("mErrors", mErrors);
        }

        #endregion
    }
}
