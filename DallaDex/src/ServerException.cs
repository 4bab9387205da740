/*
 * Defines the root server error. Its constructor reads the ErrorNumber attribute on its own type
 * and ORs that value into the inherited m_errNum.
 */
using System;
using System.Runtime.Serialization;

namespace DallaDex
{
	//------------------------------------------------------------
	//
	// ServerException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(8589934592UL)]
	public class ServerException : DallaDexException
	{
		public ServerException () : this((Exception) null) {}
		public ServerException (Exception innerException) : base (innerException)
		{
		    // GetCustomAttribute returns null if the attribute is removed from the class, and the
		    // next line would then throw NullReferenceException.
		    ErrorNumberAttribute aExcEx = (ErrorNumberAttribute)Attribute.GetCustomAttribute(typeof(ServerException), typeof(ErrorNumberAttribute), false);
		    m_errNum |= aExcEx.errNum;
		}
		protected ServerException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

}
