using System;
using System.Reflection;
using System.Runtime.Serialization;

//----------------------------------------------------------------------
//
// DallaDex Exceptions
//
// Important note:
//
// Exception numbers for the base DallaDex Exception class and all
// derived pieces is limited to 64-bits.
//
//----------------------------------------------------------------------
namespace DallaDex
{
    /// <summary>
    /// The base DallaDex exception.  All DallaDex exceptions must be derived
    /// from this class.
    /// </summary>
    [Serializable()]
    [ErrorNumber(0x8000000000000000UL)]
    public class DallaDexException : Exception
    {
        protected ulong m_errNum;

        /// <summary>
        /// Chaining with a null inner exception still runs the error-number lookup below.
        /// </summary>
        public DallaDexException()
            : this(null)
        {
        }

        public DallaDexException(Exception innerException)
            : base("", innerException)
        {
            // The base class's own number supplies the high bit, which is set on every error
            // number built here.
            ErrorNumberAttribute DallaDexSecAttr = (ErrorNumberAttribute)Attribute.GetCustomAttribute(typeof(DallaDexException), typeof(ErrorNumberAttribute), false);
            // If a derived class has no ErrorNumber attribute of its own, the lookup returns null
            // and the next line throws, because inherited attributes are not searched.
            ErrorNumberAttribute errNumAttr = (ErrorNumberAttribute)Attribute.GetCustomAttribute(this.GetType(), typeof(ErrorNumberAttribute), false);
            // Type numbers are ORed onto the base value; for example, a type number of 0x2A gives
            // 0x800000000000002A.
            this.m_errNum = DallaDexSecAttr.errNum | errNumAttr.errNum;
        }

        /// <summary>
        /// Override the Message property so that if no message is specified, the
        /// exception from the inner exception, if any, is returned.
        /// </summary>
        public override String Message {
            get {
                String msg = base.Message;
                // The message passed to the base constructor is always empty here, so the inner
                // exception's message is shown whenever there is one.
                if (msg == null || msg.Length == 0)
                    if (InnerException != null)
                        msg = InnerException.Message;
                return msg;
            }
        }

#region Serialization Constructors
        protected DallaDexException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData, or deserialization throws.
            this.m_errNum = info.GetUInt64("m_errNum");
        }
#endregion

#region ISerializable overrides
        /// <summary>
        /// Serializes the exception's state into the supplied context.
        /// </summary>
        /// <param name="info"> An object storing the serialized data of this request.</param>
        /// <param name="context">An object containing the destination of the serialized stream</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Save Exception class vars
            info.AddValue("m_errNum", m_errNum);
        }
#endregion

#region properties
        public ulong longError {
            get {
                return this.m_errNum;
            }
        }
        public uint shortError {
            get {
                // Keeps only the low 32 bits, which drops the high bit set by the base number.
                return (uint)this.m_errNum;
            }
        }
#endregion
    }

    /// <summary>
    /// Associates an error number with an exception class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ErrorNumberAttribute : Attribute
    {
        protected ulong m_errNum;

        public ErrorNumberAttribute(ulong errNum)
        {
            this.m_errNum = errNum;
        }

        public ulong errNum {
            get {
                return this.m_errNum;
            }
        }
    }
}
