/*
 * Defines the management error hierarchy under ServerException. Category constructors each read
 * the ErrorNumber attribute on their own type and OR it into m_errNum, and the base constructor
 * always runs first, so codes accumulate down the chain. DatabaseException also lets callers OR in
 * a database-specific number, either at construction or later. The per-operation failure classes
 * carry their own attribute value but only chain to the ManagementException constructor.
 */
using System;
using System.Runtime.Serialization;

namespace DallaDex.Management
{
	//------------------------------------------------------------
	//
	// ManagementException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(45056UL)]
	public class ManagementException : ServerException
	{
		public ManagementException () : this((Exception) null) {}
		public ManagementException (Exception innerException) : base (innerException)
		{
		    // Runs after ServerException's constructor has ORed in 8589934592, so m_errNum becomes
		    // 8589934592 | 45056 = 8589979648. The bits don't overlap, so the OR equals the sum.
		    ErrorNumberAttribute aExcEx = (ErrorNumberAttribute)Attribute.GetCustomAttribute(typeof(ManagementException), typeof(ErrorNumberAttribute), false);
		    m_errNum |= aExcEx.errNum;
		}
		/// <summary>
		/// This is the deserialization path, and it ORs in no attribute value.
		/// </summary>
		protected ManagementException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// BusinessRuleConstraintException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(1280UL)]
	public class BusinessRuleConstraintException : ManagementException
	{
		public BusinessRuleConstraintException () : this((Exception) null) {}
		public BusinessRuleConstraintException (Exception innerException) : base (innerException)
		{
		    // Adds 1280 on top of the management code: 8589979648 | 1280 = 8589980928. Using
		    // typeof of this exact class rather than the runtime type means each level reads only
		    // its own attribute, even while a subclass is being constructed.
		    ErrorNumberAttribute aExcEx = (ErrorNumberAttribute)Attribute.GetCustomAttribute(typeof(BusinessRuleConstraintException), typeof(ErrorNumberAttribute), false);
		    m_errNum |= aExcEx.errNum;
		}
		protected BusinessRuleConstraintException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DatabaseException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(3328UL)]
	public class DatabaseException : ManagementException
	{
		public DatabaseException () : this((Exception) null) {}
		/// <summary>
		/// Chains only to ManagementException, so m_errNum holds 8589979648 and this class's 3328
		/// is not ORed in.
		/// </summary>
		public DatabaseException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// ORs the caller's number onto the category codes. OR can only set bits, so an errNum that
		/// overlaps existing bits leaves them as they are: passing 4096 changes nothing, because
		/// 45056 already has that bit.
		/// </summary>
		public DatabaseException (Exception innerException, ulong errNum) : base (innerException)
		{
			m_errNum |= errNum;
		}
		protected DatabaseException (SerializationInfo info, StreamingContext context) : base (info, context) {}

		/// <summary>
		/// Does the same OR as the two-argument constructor but can be called after construction.
		/// Repeated calls accumulate bits, and none can clear a bit set earlier.
		/// </summary>
		public void SetDatabaseErrorNumber( ulong errorNum )
		{
			m_errNum |= errorNum;
		}
	}

	//------------------------------------------------------------
	//
	// GetApplicationListFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(1UL)]
	public class GetApplicationListFailedException : ManagementException
	{
		/// <summary>
		/// Every failure class below follows this pattern. The parameterless constructor forwards a
		/// null inner exception, and the base chain sets m_errNum to 8589979648 without this
		/// class's ErrorNumber value.
		/// </summary>
		public GetApplicationListFailedException () : this((Exception) null) {}
		public GetApplicationListFailedException (Exception innerException) : base (innerException) {}
		protected GetApplicationListFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetApplicationFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(2UL)]
	public class GetApplicationFailedException : ManagementException
	{
		/// <summary>
		/// Its attribute value 2 is carried on the type only, and these constructors add no bits of
		/// their own.
		/// </summary>
		public GetApplicationFailedException () : this((Exception) null) {}
		public GetApplicationFailedException (Exception innerException) : base (innerException) {}
		protected GetApplicationFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AddApplicationFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(3UL)]
	public class AddApplicationFailedException : ManagementException
	{
		public AddApplicationFailedException () : this((Exception) null) {}
		public AddApplicationFailedException (Exception innerException) : base (innerException) {}
		protected AddApplicationFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UpdateApplicationFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(4UL)]
	public class UpdateApplicationFailedException : ManagementException
	{
		public UpdateApplicationFailedException () : this((Exception) null) {}
		public UpdateApplicationFailedException (Exception innerException) : base (innerException) {}
		protected UpdateApplicationFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DeleteApplicationFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(5UL)]
	public class DeleteApplicationFailedException : ManagementException
	{
		public DeleteApplicationFailedException () : this((Exception) null) {}
		public DeleteApplicationFailedException (Exception innerException) : base (innerException) {}
		protected DeleteApplicationFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetServerGroupListFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(6UL)]
	public class GetServerGroupListFailedException : ManagementException
	{
		/// <summary>
		/// Follows the same pattern as the application failures, with ErrorNumber values continuing
		/// at 6.
		/// </summary>
		public GetServerGroupListFailedException() : this((Exception) null) {}
		public GetServerGroupListFailedException (Exception innerException) : base (innerException) {}
		protected GetServerGroupListFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetServerGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(7UL)]
	public class GetServerGroupFailedException : ManagementException
	{
		public GetServerGroupFailedException() : this((Exception) null) {}
		public GetServerGroupFailedException (Exception innerException) : base (innerException) {}
		protected GetServerGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AddServerGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(8UL)]
	public class AddServerGroupFailedException : ManagementException
	{
		/// <summary>
		/// This is the last failure class here, with value 8. Construction gives the same m_errNum
		/// as every other failure class, so m_errNum alone does not tell them apart.
		/// </summary>
		public AddServerGroupFailedException () : this((Exception) null) {}
		public AddServerGroupFailedException (Exception innerException) : base (innerException) {}
		protected AddServerGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

}
