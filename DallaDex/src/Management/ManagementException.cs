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
		/// <summary>
		/// Casting null to Exception sends the parameterless form through the one-argument overload
		/// below. Building with or without an inner exception therefore runs the same attribute
		/// lookup and OR.
		/// </summary>
		public ManagementException () : this((Exception) null) {}
		/// <summary>
		/// Chains to ServerException first, so whatever that constructor leaves in m_errNum is
		/// already in place before the OR below adds to it. innerException is handed on without any
		/// check, and the parameterless overload passes null here.
		/// </summary>
		public ManagementException (Exception innerException) : base (innerException)
		{
		    // Runs after ServerException's constructor has ORed in 8589934592, so m_errNum becomes
		    // 8589934592 | 45056 = 8589979648. The bits don't overlap, so the OR equals the sum.
		    ErrorNumberAttribute aExcEx = (ErrorNumberAttribute)Attribute.GetCustomAttribute(typeof(ManagementException), typeof(ErrorNumberAttribute), false);
		    // OR only sets bits and never carries, so this step adds the three bits of 45056
		    // (32768, 8192 and 4096) to whatever is already there, and no number of ORs can
		    // overflow. The lookup passes false for inherit, so it finds only the attribute
		    // written on ManagementException itself. Because it names the class with typeof rather
		    // than GetType(), every subclass built through this constructor gets these same bits.
		    // The attribute must stay on the class: if none is found the lookup returns null, and
		    // reading errNum then throws.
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
		/// <summary>
		/// Routes through the one-argument constructor with a null inner exception. Parameterless
		/// construction therefore still gets both the management bits and this class's 1280.
		/// </summary>
		public BusinessRuleConstraintException () : this((Exception) null) {}
		/// <summary>
		/// Runs ManagementException's constructor first, so 45056 is already ORed in when 1280 is
		/// added. Every business-rule subclass later in the file chains here, so each inherits this
		/// order.
		/// </summary>
		public BusinessRuleConstraintException (Exception innerException) : base (innerException)
		{
		    // Adds 1280 on top of the management code: 8589979648 | 1280 = 8589980928. Using
		    // typeof of this exact class rather than the runtime type means each level reads only
		    // its own attribute, even while a subclass is being constructed.
		    ErrorNumberAttribute aExcEx = (ErrorNumberAttribute)Attribute.GetCustomAttribute(typeof(BusinessRuleConstraintException), typeof(ErrorNumberAttribute), false);
		    // 1280 is 1024 plus 256, bits that 45056 does not use, so the two ORs in the shown
		    // constructors give 45056 | 1280 = 46336. The direct ManagementException subclasses
		    // have empty constructor bodies and add neither bit, so the 1280 bits are what set a
		    // business-rule exception apart. As in ManagementException, the ErrorNumber attribute
		    // must stay on this class, or the null lookup result makes the errNum read throw.
		    m_errNum |= aExcEx.errNum;
		}
		/// <summary>
		/// Passes straight through to ManagementException's deserialization constructor, so neither
		/// level does an attribute lookup on this path.
		/// </summary>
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
		/// <summary>
		/// Forwards a null inner exception to the one-argument constructor, which has an empty
		/// body. On this path no caller-supplied database number is ORed in, only what the chained
		/// constructors set.
		/// </summary>
		public DatabaseException () : this((Exception) null) {}
		/// <summary>
		/// Chains only to ManagementException. This class's 3328 is already in m_errNum, because
		/// DallaDexException's constructor ORs in the ErrorNumber of the runtime type.
		/// </summary>
		public DatabaseException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// ORs the caller's number onto the category codes. OR can only set bits, so an errNum that
		/// overlaps existing bits leaves them as they are: passing 4096 changes nothing, because
		/// 45056 already has that bit.
		/// </summary>
		public DatabaseException (Exception innerException, ulong errNum) : base (innerException)
		{
			// Runs after the whole base chain, so the caller's bits land on top of the 45056 that
			// ManagementException added. Passing 0 leaves m_errNum unchanged. Passing 5 adds the 1
			// and 4 bits, which 45056 lacks, so the shown constructors together give 45056 | 5 =
			// 45061.
			m_errNum |= errNum;
		}
		/// <summary>
		/// Deserialization goes straight to ManagementException's protected constructor, so neither
		/// an attribute value nor a caller number is ORed in here.
		/// </summary>
		protected DatabaseException (SerializationInfo info, StreamingContext context) : base (info, context) {}

		/// <summary>
		/// Does the same OR as the two-argument constructor but can be called after construction.
		/// Repeated calls accumulate bits, and none can clear a bit set earlier.
		/// </summary>
		public void SetDatabaseErrorNumber( ulong errorNum )
		{
			// Example: construct with errNum 1, then call SetDatabaseErrorNumber(2); both bits are
			// now set, the same as having passed 3 at construction. OR cannot remove a bit, so
			// this method cannot replace a number set earlier.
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
		/// null inner exception, and the base chain sets m_errNum to 8589979648 with this
		/// class's ErrorNumber value ORed in.
		/// </summary>
		public GetApplicationListFailedException () : this((Exception) null) {}
		/// <summary>
		/// The empty body adds no bits at this level. After the base call, m_errNum holds whatever
		/// ManagementException's constructor chain left, which from the shown code includes 45056.
		/// </summary>
		public GetApplicationListFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Formatter-based deserialization finds this protected constructor by its signature. It
		/// must stay even though nothing in this file calls it, and the same holds for every
		/// deserialization constructor below.
		/// </summary>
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
		/// <summary>
		/// Value 2 is a single bit below 4096, clear of every bit in 45056: for example 45056 | 2 =
		/// 45058, with nothing lost.
		/// </summary>
		public GetApplicationFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Chains to the management deserialization path, which skips the attribute lookup.
		/// </summary>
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
		/// <summary>
		/// Value 3 is the bitwise OR of 1 and 2, the values of the two classes above. The
		/// ErrorNumber values in this run are distinct numbers but not distinct bits, so telling
		/// classes apart means comparing whole values, not testing bits.
		/// </summary>
		public AddApplicationFailedException () : this((Exception) null) {}
		/// <summary>
		/// ValueGreaterThanRelatedValueException also carries 3. That class gets 1280 from its
		/// business-rule base, and this one does not, which is what separates the two.
		/// </summary>
		public AddApplicationFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No attribute lookup runs here.
		/// </summary>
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
		/// <summary>
		/// Value 4 is a single bit. DuplicateProtocolPortException uses the same value under the
		/// business-rule base.
		/// </summary>
		public UpdateApplicationFailedException () : this((Exception) null) {}
		/// <summary>
		/// innerException goes to ManagementException unchanged; this level neither wraps nor
		/// inspects it.
		/// </summary>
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
		/// <summary>
		/// Value 5 is 4 | 1, so it shares bits with the classes valued 1 and 4.
		/// </summary>
		public DeleteApplicationFailedException () : this((Exception) null) {}
		/// <summary>
		/// AccountAlreadyAssociatedWithApplicationException also uses 5. Only the 1280 bits its
		/// base adds set it apart from this class.
		/// </summary>
		public DeleteApplicationFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization takes the management path without any lookup.
		/// </summary>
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
		/// <summary>
		/// This level adds nothing to m_errNum. Value 6 (4 | 2) is shared with
		/// DuplicateShortcutException in the business-rule group.
		/// </summary>
		public GetServerGroupListFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path as the other direct failure classes.
		/// </summary>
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
		/// <summary>
		/// The null inner exception still goes through the one-argument overload, so the 45056 OR
		/// in ManagementException runs.
		/// </summary>
		public GetServerGroupFailedException() : this((Exception) null) {}
		/// <summary>
		/// Value 7 is 4 | 2 | 1, every bit of the three lowest, and
		/// ProviderMustHaveAssociatedUserGroups carries it too.
		/// </summary>
		public GetServerGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup on the deserialization path.
		/// </summary>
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
		/// This is the last failure class here, with value 8. Construction ORs that value into
		/// m_errNum, as for every other failure class, so m_errNum tells them apart.
		/// </summary>
		public AddServerGroupFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 8 is a single bit. DuplicateProviderAccessGroupRefException repeats it under
		/// BusinessRuleConstraintException.
		/// </summary>
		public AddServerGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Passes straight to ManagementException's deserialization constructor.
		/// </summary>
		protected AddServerGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetApplicationGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(9UL)]
	public class GetApplicationGroupFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null as the inner exception.
		/// </summary>
		public GetApplicationGroupFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 9 is 8 | 1, and DuplicateModuleSortOrderException uses the same 9.
		/// </summary>
		public GetApplicationGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization skips the attribute lookup.
		/// </summary>
		protected GetApplicationGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AddApplicationGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(10UL)]
	public class AddApplicationGroupFailedException : ManagementException
	{
		/// <summary>
		/// Routes a null inner exception through the one-argument form.
		/// </summary>
		public AddApplicationGroupFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 10 (8 | 2) repeats on SqlDataSourcesRequireOdbcDriverException, which adds 1280
		/// through its base.
		/// </summary>
		public AddApplicationGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same management deserialization path.
		/// </summary>
		protected AddApplicationGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UpdateApplicationGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(11UL)]
	public class UpdateApplicationGroupFailedException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload, so the 45056 OR still runs.
		/// </summary>
		public UpdateApplicationGroupFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 11 is 8 | 2 | 1; CertPasswordRequiresCertAndKeyException shares it.
		/// </summary>
		public UpdateApplicationGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No attribute lookup here.
		/// </summary>
		protected UpdateApplicationGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DeleteApplicationGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(12UL)]
	public class DeleteApplicationGroupFailedException : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public DeleteApplicationGroupFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 12 (8 | 4) is also on MaxBlockGreaterThanMaxMemException.
		/// </summary>
		public DeleteApplicationGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization chains directly to ManagementException.
		/// </summary>
		protected DeleteApplicationGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetApplicationPublishToListFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(13UL)]
	public class GetApplicationPublishToListFailedException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public GetApplicationPublishToListFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 13 is 8 | 4 | 1, shared with NonLoggingPipelineSpecifiedOnServerGroupException.
		/// </summary>
		public GetApplicationPublishToListFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup on this path.
		/// </summary>
		protected GetApplicationPublishToListFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AddPackageFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(14UL)]
	public class AddPackageFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public AddPackageFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 14 (8 | 4 | 2) also sits on NonLoggingModuleSpecifiedOnLoggingPipelineException.
		/// </summary>
		public AddPackageFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path as the rest.
		/// </summary>
		protected AddPackageFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// PackageDeleteAppException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(15UL)]
	public class PackageDeleteAppException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public PackageDeleteAppException () : this((Exception) null) {}
		/// <summary>
		/// Value 15 fills all four low bits; LoggingModuleRecordMissingException has the same 15.
		/// </summary>
		public PackageDeleteAppException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected PackageDeleteAppException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetProviderListFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(16UL)]
	public class GetProviderListFailedException : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public GetProviderListFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 16 is a single bit, repeated by DuplicateProviderNameException.
		/// </summary>
		public GetProviderListFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Chains to ManagementException's deserialization constructor.
		/// </summary>
		protected GetProviderListFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetProviderFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(17UL)]
	public class GetProviderFailedException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public GetProviderFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 17 is 16 | 1, shared with DuplicateAppNameVersionException.
		/// </summary>
		public GetProviderFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup here.
		/// </summary>
		protected GetProviderFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AddProviderFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(18UL)]
	public class AddProviderFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public AddProviderFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 18 (16 | 2) also appears on DuplicateAppExtensionException.
		/// </summary>
		public AddProviderFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same management deserialization path.
		/// </summary>
		protected AddProviderFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UpdateProviderFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(19UL)]
	public class UpdateProviderFailedException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public UpdateProviderFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 19 is 16 | 2 | 1; DuplicateLicenseGroupNameException carries it too.
		/// </summary>
		public UpdateProviderFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected UpdateProviderFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DeleteProviderFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(20UL)]
	public class DeleteProviderFailedException : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public DeleteProviderFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 20 (16 | 4) is shared with DuplicateLicenseDescriptionException.
		/// </summary>
		public DeleteProviderFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization chains straight to ManagementException.
		/// </summary>
		protected DeleteProviderFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetLicenseGroupListFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(21UL)]
	public class GetLicenseGroupListFailedException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public GetLicenseGroupListFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 21 is 16 | 4 | 1, also on DuplicateServerGroupNameException.
		/// </summary>
		public GetLicenseGroupListFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup on this path.
		/// </summary>
		protected GetLicenseGroupListFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetLicenseGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(22UL)]
	public class GetLicenseGroupFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public GetLicenseGroupFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 22 (16 | 4 | 2) repeats on DuplicateServerNameException.
		/// </summary>
		public GetLicenseGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path.
		/// </summary>
		protected GetLicenseGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AddLicenseGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(23UL)]
	public class AddLicenseGroupFailedException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public AddLicenseGroupFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 23 is 16 | 4 | 2 | 1; DuplicateProtocolException shares it.
		/// </summary>
		public AddLicenseGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected AddLicenseGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UpdateLicenseGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(24UL)]
	public class UpdateLicenseGroupFailedException : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public UpdateLicenseGroupFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 24 (16 | 8) is also on DuplicateDomainNameException.
		/// </summary>
		public UpdateLicenseGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Chains to ManagementException's deserialization constructor.
		/// </summary>
		protected UpdateLicenseGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DeleteLicenseGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(25UL)]
	public class DeleteLicenseGroupFailedException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public DeleteLicenseGroupFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 25 is 16 | 8 | 1, shared with DuplicateRoleAssignmentException.
		/// </summary>
		public DeleteLicenseGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup here.
		/// </summary>
		protected DeleteLicenseGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetLicenseListFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(26UL)]
	public class GetLicenseListFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public GetLicenseListFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 26 (16 | 8 | 2) repeats on DuplicatePackageNameException.
		/// </summary>
		public GetLicenseListFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same management deserialization path.
		/// </summary>
		protected GetLicenseListFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetLicenseFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(27UL)]
	public class GetLicenseFailedException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public GetLicenseFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 27 is 16 | 8 | 2 | 1; DuplicatePackageGUIDException carries it too.
		/// </summary>
		public GetLicenseFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected GetLicenseFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AddLicenseFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(28UL)]
	public class AddLicenseFailedException : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public AddLicenseFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 28 (16 | 8 | 4) is shared with AssociatedLicenseGroupMustExistException.
		/// </summary>
		public AddLicenseFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization chains straight to ManagementException.
		/// </summary>
		protected AddLicenseFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UpdateLicenseFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(29UL)]
	public class UpdateLicenseFailedException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public UpdateLicenseFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 29 is 16 | 8 | 4 | 1, also on AssociatedServerGroupMustExistException.
		/// </summary>
		public UpdateLicenseFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup on this path.
		/// </summary>
		protected UpdateLicenseFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DeleteLicenseFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(30UL)]
	public class DeleteLicenseFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public DeleteLicenseFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 30 (16 | 8 | 4 | 2) repeats on AssociatedAccountAuthorityNotFoundException.
		/// </summary>
		public DeleteLicenseFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path.
		/// </summary>
		protected DeleteLicenseFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UpdateServerGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(31UL)]
	public class UpdateServerGroupFailedException : ManagementException
	{
		/// <summary>
		/// Value 31 sets all five low bits. The values are not grouped by the thing they name: this
		/// server-group class sits after the license run, far from the server-group classes valued
		/// 6 to 8.
		/// </summary>
		public UpdateServerGroupFailedException () : this((Exception) null) {}
		/// <summary>
		/// CantDeleteLicenseGroupWhileLicensesExistException also uses 31, told apart from this
		/// class only by the business-rule bits.
		/// </summary>
		public UpdateServerGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected UpdateServerGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DeleteServerGroupFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(32UL)]
	public class DeleteServerGroupFailedException : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public DeleteServerGroupFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 32 is a single bit, shared with
		/// CantDeleteDataSourceWhileAssociationsExistException.
		/// </summary>
		public DeleteServerGroupFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Chains to ManagementException's deserialization constructor.
		/// </summary>
		protected DeleteServerGroupFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetServerListFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(33UL)]
	public class GetServerListFailedException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public GetServerListFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 33 is 32 | 1; CantDeleteProviderAssociatedWithServerGroupException has the same
		/// 33.
		/// </summary>
		public GetServerListFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup here.
		/// </summary>
		protected GetServerListFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetServerFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(34UL)]
	public class GetServerFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public GetServerFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 34 (32 | 2) is the highest value the business-rule group reuses, through
		/// CantDeleteServerGroupWhileServersExistException. From 35 upward, each value in this run
		/// belongs to a single class in the file.
		/// </summary>
		public GetServerFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same management deserialization path.
		/// </summary>
		protected GetServerFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AddServerFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(35UL)]
	public class AddServerFailedException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public AddServerFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 35 is 32 | 2 | 1. No other class in the file carries it.
		/// </summary>
		public AddServerFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected AddServerFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UpdateServerFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(36UL)]
	public class UpdateServerFailedException : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public UpdateServerFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 36 (32 | 4) appears only on this class here.
		/// </summary>
		public UpdateServerFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization chains straight to ManagementException.
		/// </summary>
		protected UpdateServerFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DeleteServerFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(37UL)]
	public class DeleteServerFailedException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public DeleteServerFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 37 is 32 | 4 | 1.
		/// </summary>
		public DeleteServerFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup on this path.
		/// </summary>
		protected DeleteServerFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetFileAssociationListFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(38UL)]
	public class GetFileAssociationListFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public GetFileAssociationListFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 38 (32 | 4 | 2).
		/// </summary>
		public GetFileAssociationListFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path.
		/// </summary>
		protected GetFileAssociationListFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetFileTypeFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(39UL)]
	public class GetFileTypeFailedException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public GetFileTypeFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 39 is 32 | 4 | 2 | 1.
		/// </summary>
		public GetFileTypeFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected GetFileTypeFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AddFileTypeFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(40UL)]
	public class AddFileTypeFailedException : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public AddFileTypeFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 40 (32 | 8).
		/// </summary>
		public AddFileTypeFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Chains to ManagementException's deserialization constructor.
		/// </summary>
		protected AddFileTypeFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UpdateFileTypeFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(41UL)]
	public class UpdateFileTypeFailedException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public UpdateFileTypeFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 41 is 32 | 8 | 1.
		/// </summary>
		public UpdateFileTypeFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup here.
		/// </summary>
		protected UpdateFileTypeFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DeleteFileTypeFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(42UL)]
	public class DeleteFileTypeFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public DeleteFileTypeFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 42 (32 | 8 | 2).
		/// </summary>
		public DeleteFileTypeFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same management deserialization path.
		/// </summary>
		protected DeleteFileTypeFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DeleteFileExtensionFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(43UL)]
	public class DeleteFileExtensionFailedException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public DeleteFileExtensionFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 43 is 32 | 8 | 2 | 1.
		/// </summary>
		public DeleteFileExtensionFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected DeleteFileExtensionFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetAccountAuthorityListFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(44UL)]
	public class GetAccountAuthorityListFailedException : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public GetAccountAuthorityListFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 44 (32 | 8 | 4).
		/// </summary>
		public GetAccountAuthorityListFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization chains straight to ManagementException.
		/// </summary>
		protected GetAccountAuthorityListFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetAccountAuthorityFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(45UL)]
	public class GetAccountAuthorityFailedException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public GetAccountAuthorityFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 45 is 32 | 8 | 4 | 1.
		/// </summary>
		public GetAccountAuthorityFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup on this path.
		/// </summary>
		protected GetAccountAuthorityFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UpdateAccountAuthorityFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(46UL)]
	public class UpdateAccountAuthorityFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public UpdateAccountAuthorityFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 46 (32 | 8 | 4 | 2).
		/// </summary>
		public UpdateAccountAuthorityFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path.
		/// </summary>
		protected UpdateAccountAuthorityFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetCodeListFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(47UL)]
	public class GetCodeListFailedException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public GetCodeListFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 47 sets every bit from 1 to 32 except 16.
		/// </summary>
		public GetCodeListFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected GetCodeListFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetDataSourceListFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(48UL)]
	public class GetDataSourceListFailedException : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public GetDataSourceListFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 48 (32 | 16).
		/// </summary>
		public GetDataSourceListFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Chains to ManagementException's deserialization constructor.
		/// </summary>
		protected GetDataSourceListFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetDataSourceFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(49UL)]
	public class GetDataSourceFailedException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public GetDataSourceFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 49 is 32 | 16 | 1.
		/// </summary>
		public GetDataSourceFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup here.
		/// </summary>
		protected GetDataSourceFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UpdateDataSourceFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(50UL)]
	public class UpdateDataSourceFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public UpdateDataSourceFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 50 (32 | 16 | 2).
		/// </summary>
		public UpdateDataSourceFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same management deserialization path.
		/// </summary>
		protected UpdateDataSourceFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DeleteDataSourceFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(51UL)]
	public class DeleteDataSourceFailedException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public DeleteDataSourceFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 51 is 32 | 16 | 2 | 1.
		/// </summary>
		public DeleteDataSourceFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected DeleteDataSourceFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetSystemOptionsFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(52UL)]
	public class GetSystemOptionsFailedException : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public GetSystemOptionsFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 52 (32 | 16 | 4).
		/// </summary>
		public GetSystemOptionsFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization chains straight to ManagementException.
		/// </summary>
		protected GetSystemOptionsFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UpdateSystemOptionsFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(53UL)]
	public class UpdateSystemOptionsFailedException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public UpdateSystemOptionsFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 53 is 32 | 16 | 4 | 1.
		/// </summary>
		public UpdateSystemOptionsFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup on this path.
		/// </summary>
		protected UpdateSystemOptionsFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetReportDataFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(54UL)]
	public class GetReportDataFailedException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public GetReportDataFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 54 (32 | 16 | 4 | 2).
		/// </summary>
		public GetReportDataFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path.
		/// </summary>
		protected GetReportDataFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AddRoleAssignmentFailed
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(55UL)]
	public class AddRoleAssignmentFailed : ManagementException
	{
		/// <summary>
		/// This class and the next two drop the Exception suffix, but they derive from
		/// ManagementException exactly like the others.
		/// </summary>
		public AddRoleAssignmentFailed () : this((Exception) null) {}
		/// <summary>
		/// Value 55 is 32 | 16 | 4 | 2 | 1.
		/// </summary>
		public AddRoleAssignmentFailed (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected AddRoleAssignmentFailed (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DeleteRoleAssignmentFailed
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(56UL)]
	public class DeleteRoleAssignmentFailed : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public DeleteRoleAssignmentFailed () : this((Exception) null) {}
		/// <summary>
		/// Value 56 (32 | 16 | 8).
		/// </summary>
		public DeleteRoleAssignmentFailed (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Chains to ManagementException's deserialization constructor.
		/// </summary>
		protected DeleteRoleAssignmentFailed (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// GetRoleAssignmentListFailed
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(57UL)]
	public class GetRoleAssignmentListFailed : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public GetRoleAssignmentListFailed () : this((Exception) null) {}
		/// <summary>
		/// Value 57 is 56 | 1.
		/// </summary>
		public GetRoleAssignmentListFailed (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup here.
		/// </summary>
		protected GetRoleAssignmentListFailed (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// UnknownDataSourceTypeException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(58UL)]
	public class UnknownDataSourceTypeException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public UnknownDataSourceTypeException () : this((Exception) null) {}
		/// <summary>
		/// Value 58 (56 | 2).
		/// </summary>
		public UnknownDataSourceTypeException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same management deserialization path.
		/// </summary>
		protected UnknownDataSourceTypeException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// RetrievingDomainAuthFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(59UL)]
	public class RetrievingDomainAuthFailedException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public RetrievingDomainAuthFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 59 is 56 | 2 | 1.
		/// </summary>
		public RetrievingDomainAuthFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected RetrievingDomainAuthFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AccountAuthorityValidationFailed
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(60UL)]
	public class AccountAuthorityValidationFailed : ManagementException
	{
		/// <summary>
		/// The parameterless form hands on null.
		/// </summary>
		public AccountAuthorityValidationFailed () : this((Exception) null) {}
		/// <summary>
		/// Value 60 (56 | 4).
		/// </summary>
		public AccountAuthorityValidationFailed (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization chains straight to ManagementException.
		/// </summary>
		protected AccountAuthorityValidationFailed (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DomainNotFoundException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(61UL)]
	public class DomainNotFoundException : ManagementException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public DomainNotFoundException () : this((Exception) null) {}
		/// <summary>
		/// Value 61 is 60 | 1.
		/// </summary>
		public DomainNotFoundException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup on this path.
		/// </summary>
		protected DomainNotFoundException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AccountNotFoundException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(62UL)]
	public class AccountNotFoundException : ManagementException
	{
		/// <summary>
		/// Parameterless construction passes null through.
		/// </summary>
		public AccountNotFoundException () : this((Exception) null) {}
		/// <summary>
		/// Value 62 (60 | 2).
		/// </summary>
		public AccountNotFoundException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path.
		/// </summary>
		protected AccountNotFoundException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// RetrievingAccountFailedException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(63UL)]
	public class RetrievingAccountFailedException : ManagementException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public RetrievingAccountFailedException () : this((Exception) null) {}
		/// <summary>
		/// Value 63 fills all six low bits. It is the largest in the direct run and still far below
		/// 4096, so it never meets 45056's bits: 45056 | 63 = 45119.
		/// </summary>
		public RetrievingAccountFailedException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Skips the attribute lookup.
		/// </summary>
		protected RetrievingAccountFailedException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// MaxChunkGreaterThanMaxBlockException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(1UL)]
	public class MaxChunkGreaterThanMaxBlockException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Builds through the one-argument form with null, so both ORs in the chain still run:
		/// 45056 from ManagementException, then 1280 from BusinessRuleConstraintException.
		/// </summary>
		public MaxChunkGreaterThanMaxBlockException () : this((Exception) null) {}
		/// <summary>
		/// Value 1 matches GetApplicationListFailedException. From the shown constructors this
		/// class ends with 46336 in m_errNum against that class's 45056, and the 1280 bits make the
		/// difference.
		/// </summary>
		public MaxChunkGreaterThanMaxBlockException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization passes through both category constructors, and neither does a lookup.
		/// </summary>
		protected MaxChunkGreaterThanMaxBlockException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// WarnMemGreaterThanMaxMemException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(2UL)]
	public class WarnMemGreaterThanMaxMemException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Parameterless construction still runs both category ORs.
		/// </summary>
		public WarnMemGreaterThanMaxMemException () : this((Exception) null) {}
		/// <summary>
		/// Value 2 matches GetApplicationFailedException. Values in this group stay below 256,
		/// clear of 1280's 256 and 1024 bits: 1280 | 2 = 1282.
		/// </summary>
		public WarnMemGreaterThanMaxMemException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path through BusinessRuleConstraintException.
		/// </summary>
		protected WarnMemGreaterThanMaxMemException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// ValueGreaterThanRelatedValueException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(3UL)]
	public class ValueGreaterThanRelatedValueException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null inner exception through the one-argument form, so 46336 is still built up.
		/// </summary>
		public ValueGreaterThanRelatedValueException () : this((Exception) null) {}
		/// <summary>
		/// Value 3 is 1 | 2 and matches AddApplicationFailedException.
		/// </summary>
		public ValueGreaterThanRelatedValueException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No attribute lookup on this path.
		/// </summary>
		protected ValueGreaterThanRelatedValueException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateProtocolPortException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(4UL)]
	public class DuplicateProtocolPortException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Both category constructors run on the parameterless path too.
		/// </summary>
		public DuplicateProtocolPortException () : this((Exception) null) {}
		/// <summary>
		/// Value 4 matches UpdateApplicationFailedException.
		/// </summary>
		public DuplicateProtocolPortException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization skips both lookups.
		/// </summary>
		protected DuplicateProtocolPortException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AccountAlreadyAssociatedWithApplicationException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(5UL)]
	public class AccountAlreadyAssociatedWithApplicationException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null goes through the one-argument overload, so both category ORs run.
		/// </summary>
		public AccountAlreadyAssociatedWithApplicationException () : this((Exception) null) {}
		/// <summary>
		/// Value 5 matches DeleteApplicationFailedException.
		/// </summary>
		public AccountAlreadyAssociatedWithApplicationException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same business-rule deserialization path.
		/// </summary>
		protected AccountAlreadyAssociatedWithApplicationException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateShortcutException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(6UL)]
	public class DuplicateShortcutException : BusinessRuleConstraintException
	{
		/// <summary>
		/// The parameterless form runs both category ORs.
		/// </summary>
		public DuplicateShortcutException () : this((Exception) null) {}
		/// <summary>
		/// Value 6 matches GetServerGroupListFailedException.
		/// </summary>
		public DuplicateShortcutException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup here.
		/// </summary>
		protected DuplicateShortcutException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// ProviderMustHaveAssociatedUserGroups
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(7UL)]
	public class ProviderMustHaveAssociatedUserGroups : BusinessRuleConstraintException
	{
		/// <summary>
		/// This class drops the Exception suffix but sits under BusinessRuleConstraintException
		/// like its neighbours.
		/// </summary>
		public ProviderMustHaveAssociatedUserGroups () : this((Exception) null) {}
		/// <summary>
		/// Value 7 matches GetServerGroupFailedException.
		/// </summary>
		public ProviderMustHaveAssociatedUserGroups (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization skips both lookups.
		/// </summary>
		protected ProviderMustHaveAssociatedUserGroups (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateProviderAccessGroupRefException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(8UL)]
	public class DuplicateProviderAccessGroupRefException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public DuplicateProviderAccessGroupRefException () : this((Exception) null) {}
		/// <summary>
		/// Value 8 matches AddServerGroupFailedException.
		/// </summary>
		public DuplicateProviderAccessGroupRefException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path.
		/// </summary>
		protected DuplicateProviderAccessGroupRefException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateModuleSortOrderException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(9UL)]
	public class DuplicateModuleSortOrderException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Parameterless construction still runs both category ORs.
		/// </summary>
		public DuplicateModuleSortOrderException () : this((Exception) null) {}
		/// <summary>
		/// Value 9 matches GetApplicationGroupFailedException.
		/// </summary>
		public DuplicateModuleSortOrderException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No attribute lookup on this path.
		/// </summary>
		protected DuplicateModuleSortOrderException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// SqlDataSourcesRequireOdbcDriverException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(10UL)]
	public class SqlDataSourcesRequireOdbcDriverException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public SqlDataSourcesRequireOdbcDriverException () : this((Exception) null) {}
		/// <summary>
		/// Value 10 matches AddApplicationGroupFailedException.
		/// </summary>
		public SqlDataSourcesRequireOdbcDriverException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization skips both lookups.
		/// </summary>
		protected SqlDataSourcesRequireOdbcDriverException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// CertPasswordRequiresCertAndKeyException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(11UL)]
	public class CertPasswordRequiresCertAndKeyException : BusinessRuleConstraintException
	{
		/// <summary>
		/// The parameterless form runs both category ORs.
		/// </summary>
		public CertPasswordRequiresCertAndKeyException () : this((Exception) null) {}
		/// <summary>
		/// Value 11 matches UpdateApplicationGroupFailedException.
		/// </summary>
		public CertPasswordRequiresCertAndKeyException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same business-rule deserialization path.
		/// </summary>
		protected CertPasswordRequiresCertAndKeyException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// MaxBlockGreaterThanMaxMemException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(12UL)]
	public class MaxBlockGreaterThanMaxMemException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public MaxBlockGreaterThanMaxMemException () : this((Exception) null) {}
		/// <summary>
		/// Value 12 matches DeleteApplicationGroupFailedException.
		/// </summary>
		public MaxBlockGreaterThanMaxMemException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup here.
		/// </summary>
		protected MaxBlockGreaterThanMaxMemException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// NonLoggingPipelineSpecifiedOnServerGroupException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(13UL)]
	public class NonLoggingPipelineSpecifiedOnServerGroupException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Parameterless construction still runs both category ORs.
		/// </summary>
		public NonLoggingPipelineSpecifiedOnServerGroupException () : this((Exception) null) {}
		/// <summary>
		/// Value 13 matches GetApplicationPublishToListFailedException.
		/// </summary>
		public NonLoggingPipelineSpecifiedOnServerGroupException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization skips both lookups.
		/// </summary>
		protected NonLoggingPipelineSpecifiedOnServerGroupException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// NonLoggingModuleSpecifiedOnLoggingPipelineException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(14UL)]
	public class NonLoggingModuleSpecifiedOnLoggingPipelineException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public NonLoggingModuleSpecifiedOnLoggingPipelineException () : this((Exception) null) {}
		/// <summary>
		/// Value 14 matches AddPackageFailedException.
		/// </summary>
		public NonLoggingModuleSpecifiedOnLoggingPipelineException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path.
		/// </summary>
		protected NonLoggingModuleSpecifiedOnLoggingPipelineException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// LoggingModuleRecordMissingException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(15UL)]
	public class LoggingModuleRecordMissingException : BusinessRuleConstraintException
	{
		/// <summary>
		/// The parameterless form runs both category ORs.
		/// </summary>
		public LoggingModuleRecordMissingException () : this((Exception) null) {}
		/// <summary>
		/// Value 15 matches PackageDeleteAppException.
		/// </summary>
		public LoggingModuleRecordMissingException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No attribute lookup on this path.
		/// </summary>
		protected LoggingModuleRecordMissingException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateProviderNameException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(16UL)]
	public class DuplicateProviderNameException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public DuplicateProviderNameException () : this((Exception) null) {}
		/// <summary>
		/// Value 16 matches GetProviderListFailedException.
		/// </summary>
		public DuplicateProviderNameException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization skips both lookups.
		/// </summary>
		protected DuplicateProviderNameException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateAppNameVersionException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(17UL)]
	public class DuplicateAppNameVersionException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Parameterless construction still runs both category ORs.
		/// </summary>
		public DuplicateAppNameVersionException () : this((Exception) null) {}
		/// <summary>
		/// Value 17 matches GetProviderFailedException.
		/// </summary>
		public DuplicateAppNameVersionException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same business-rule deserialization path.
		/// </summary>
		protected DuplicateAppNameVersionException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateAppExtensionException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(18UL)]
	public class DuplicateAppExtensionException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public DuplicateAppExtensionException () : this((Exception) null) {}
		/// <summary>
		/// Value 18 matches AddProviderFailedException.
		/// </summary>
		public DuplicateAppExtensionException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup here.
		/// </summary>
		protected DuplicateAppExtensionException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateLicenseGroupNameException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(19UL)]
	public class DuplicateLicenseGroupNameException : BusinessRuleConstraintException
	{
		/// <summary>
		/// The parameterless form runs both category ORs.
		/// </summary>
		public DuplicateLicenseGroupNameException () : this((Exception) null) {}
		/// <summary>
		/// Value 19 matches UpdateProviderFailedException.
		/// </summary>
		public DuplicateLicenseGroupNameException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization skips both lookups.
		/// </summary>
		protected DuplicateLicenseGroupNameException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateLicenseDescriptionException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(20UL)]
	public class DuplicateLicenseDescriptionException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public DuplicateLicenseDescriptionException () : this((Exception) null) {}
		/// <summary>
		/// Value 20 matches DeleteProviderFailedException.
		/// </summary>
		public DuplicateLicenseDescriptionException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path.
		/// </summary>
		protected DuplicateLicenseDescriptionException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateServerGroupNameException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(21UL)]
	public class DuplicateServerGroupNameException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Parameterless construction still runs both category ORs.
		/// </summary>
		public DuplicateServerGroupNameException () : this((Exception) null) {}
		/// <summary>
		/// Value 21 matches GetLicenseGroupListFailedException.
		/// </summary>
		public DuplicateServerGroupNameException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No attribute lookup on this path.
		/// </summary>
		protected DuplicateServerGroupNameException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateServerNameException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(22UL)]
	public class DuplicateServerNameException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public DuplicateServerNameException () : this((Exception) null) {}
		/// <summary>
		/// Value 22 matches GetLicenseGroupFailedException.
		/// </summary>
		public DuplicateServerNameException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization skips both lookups.
		/// </summary>
		protected DuplicateServerNameException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateProtocolException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(23UL)]
	public class DuplicateProtocolException : BusinessRuleConstraintException
	{
		/// <summary>
		/// The parameterless form runs both category ORs.
		/// </summary>
		public DuplicateProtocolException () : this((Exception) null) {}
		/// <summary>
		/// Value 23 matches AddLicenseGroupFailedException.
		/// </summary>
		public DuplicateProtocolException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same business-rule deserialization path.
		/// </summary>
		protected DuplicateProtocolException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateDomainNameException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(24UL)]
	public class DuplicateDomainNameException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public DuplicateDomainNameException () : this((Exception) null) {}
		/// <summary>
		/// Value 24 matches UpdateLicenseGroupFailedException.
		/// </summary>
		public DuplicateDomainNameException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup here.
		/// </summary>
		protected DuplicateDomainNameException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicateRoleAssignmentException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(25UL)]
	public class DuplicateRoleAssignmentException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Parameterless construction still runs both category ORs.
		/// </summary>
		public DuplicateRoleAssignmentException () : this((Exception) null) {}
		/// <summary>
		/// Value 25 matches DeleteLicenseGroupFailedException.
		/// </summary>
		public DuplicateRoleAssignmentException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization skips both lookups.
		/// </summary>
		protected DuplicateRoleAssignmentException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicatePackageNameException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(26UL)]
	public class DuplicatePackageNameException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public DuplicatePackageNameException () : this((Exception) null) {}
		/// <summary>
		/// Value 26 matches GetLicenseListFailedException.
		/// </summary>
		public DuplicatePackageNameException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path.
		/// </summary>
		protected DuplicatePackageNameException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// DuplicatePackageGUIDException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(27UL)]
	public class DuplicatePackageGUIDException : BusinessRuleConstraintException
	{
		/// <summary>
		/// The parameterless form runs both category ORs.
		/// </summary>
		public DuplicatePackageGUIDException () : this((Exception) null) {}
		/// <summary>
		/// Value 27 matches GetLicenseFailedException.
		/// </summary>
		public DuplicatePackageGUIDException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No attribute lookup on this path.
		/// </summary>
		protected DuplicatePackageGUIDException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AssociatedLicenseGroupMustExistException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(28UL)]
	public class AssociatedLicenseGroupMustExistException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public AssociatedLicenseGroupMustExistException () : this((Exception) null) {}
		/// <summary>
		/// Value 28 matches AddLicenseFailedException.
		/// </summary>
		public AssociatedLicenseGroupMustExistException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization skips both lookups.
		/// </summary>
		protected AssociatedLicenseGroupMustExistException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AssociatedServerGroupMustExistException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(29UL)]
	public class AssociatedServerGroupMustExistException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Parameterless construction still runs both category ORs.
		/// </summary>
		public AssociatedServerGroupMustExistException () : this((Exception) null) {}
		/// <summary>
		/// Value 29 matches UpdateLicenseFailedException.
		/// </summary>
		public AssociatedServerGroupMustExistException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same business-rule deserialization path.
		/// </summary>
		protected AssociatedServerGroupMustExistException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// AssociatedAccountAuthorityNotFoundException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(30UL)]
	public class AssociatedAccountAuthorityNotFoundException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null goes through the one-argument overload.
		/// </summary>
		public AssociatedAccountAuthorityNotFoundException () : this((Exception) null) {}
		/// <summary>
		/// Value 30 matches DeleteLicenseFailedException.
		/// </summary>
		public AssociatedAccountAuthorityNotFoundException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No lookup here.
		/// </summary>
		protected AssociatedAccountAuthorityNotFoundException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// CantDeleteLicenseGroupWhileLicensesExistException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(31UL)]
	public class CantDeleteLicenseGroupWhileLicensesExistException : BusinessRuleConstraintException
	{
		/// <summary>
		/// The parameterless form runs both category ORs.
		/// </summary>
		public CantDeleteLicenseGroupWhileLicensesExistException () : this((Exception) null) {}
		/// <summary>
		/// Value 31 matches UpdateServerGroupFailedException.
		/// </summary>
		public CantDeleteLicenseGroupWhileLicensesExistException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization skips both lookups.
		/// </summary>
		protected CantDeleteLicenseGroupWhileLicensesExistException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// CantDeleteDataSourceWhileAssociationsExistException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(32UL)]
	public class CantDeleteDataSourceWhileAssociationsExistException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null inner exception through the one-argument form.
		/// </summary>
		public CantDeleteDataSourceWhileAssociationsExistException () : this((Exception) null) {}
		/// <summary>
		/// Value 32 matches DeleteServerGroupFailedException.
		/// </summary>
		public CantDeleteDataSourceWhileAssociationsExistException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Same deserialization path.
		/// </summary>
		protected CantDeleteDataSourceWhileAssociationsExistException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// CantDeleteProviderAssociatedWithServerGroupException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(33UL)]
	public class CantDeleteProviderAssociatedWithServerGroupException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Parameterless construction still runs both category ORs.
		/// </summary>
		public CantDeleteProviderAssociatedWithServerGroupException () : this((Exception) null) {}
		/// <summary>
		/// Value 33 matches GetServerListFailedException.
		/// </summary>
		public CantDeleteProviderAssociatedWithServerGroupException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// No attribute lookup on this path.
		/// </summary>
		protected CantDeleteProviderAssociatedWithServerGroupException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

	//------------------------------------------------------------
	//
	// CantDeleteServerGroupWhileServersExistException
	//
	//------------------------------------------------------------

	[Serializable]
	[ErrorNumber(34UL)]
	public class CantDeleteServerGroupWhileServersExistException : BusinessRuleConstraintException
	{
		/// <summary>
		/// Null goes through the one-argument overload, so this last class still gets 45056 and
		/// then 1280.
		/// </summary>
		public CantDeleteServerGroupWhileServersExistException () : this((Exception) null) {}
		/// <summary>
		/// Value 34 (32 | 2) matches GetServerFailedException and is the highest value in the
		/// business-rule group: 46336 | 34 = 46370, with no bits shared.
		/// </summary>
		public CantDeleteServerGroupWhileServersExistException (Exception innerException) : base (innerException) {}
		/// <summary>
		/// Deserialization passes through both category constructors without a lookup.
		/// </summary>
		protected CantDeleteServerGroupWhileServersExistException (SerializationInfo info, StreamingContext context) : base (info, context) {}
	}

}
