using System;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace GlkDriver
{



    /// <summary></summary>
    public class SerialTimeoutException : System.Exception
    {


        #region Construction

        /// <summary></summary>
        /// <param name="message"></param>
        public SerialTimeoutException(string message)
        : base(message)
        {
        }

        /// <summary></summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public SerialTimeoutException(string message, System.Exception innerException)
        : base(message, innerException)
        {
        }


        /// <summary></summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public SerialTimeoutException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
        {
        }


        /// <summary></summary>
        public SerialTimeoutException()
        : base()
        {
        }


        #endregion

    }

}
