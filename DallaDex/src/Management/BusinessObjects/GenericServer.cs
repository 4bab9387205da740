/*
 * Holds one server's configuration as a BusinessObject: name, host, version, paths, thread and
 * connection limits, the subagent port, certificate settings and HTTP size limits. Per-field
 * attributes drive both defaults and validation: the constructor applies the DefaultValue
 * attributes through ApplyFieldDefaults, and each property setter passes the new value to
 * CheckFieldValue by field name before storing it and calling Modify. Clone creates a fresh
 * instance and then writes every field and the modification state straight into it, bypassing the
 * setters, so the copy gets no constraint checks and no Modify call. Equals and GetHashCode
 * compare by value rather than by reference.
 */
namespace DallaDex.Management.BusinessObjects
{
    using System;

    using Common;
    using Common.Constraints;
    using BusinessObjects.Constraints;

    /// <summary>
    /// Class-level constraint that links certPassword to the certificate and key filenames; it is
    /// not checked by the per-field property setters.
    /// </summary>
    [ CertPasswordRequiresCertAndKey ]
    [ Serializable() ]
    public class GenericServer : BusinessObject, ICloneable
    {
        
        
        // define all the fields
        private int m_serverId;
        /// <summary>
        /// Attribute order is irrelevant; each field's rules are looked up by field name when
        /// CheckFieldValue and ApplyFieldDefaults run.
        /// </summary>
        [ StringMaxLengthConstraint( 64 ) ] [ RequiredConstraint() ] private string m_name;
        /// <summary>
        /// A new server starts enabled because the DefaultValue attribute sets this field to true.
        /// </summary>
        [ RequiredConstraint() ] [ DefaultValue( true ) ] private bool m_enabled;
        [ StringMaxLengthConstraint( 256 ) ] [ RequiredConstraint() ] private string m_hostname;
        [ StringMaxLengthConstraint( 16 ) ] [ RequiredConstraint() ] private string m_version;
        /// <summary>
        /// A new server's root path is "./content/", well inside the 512-character limit.
        /// </summary>
        [ DefaultValue( "./content/" ) ] [ RequiredConstraint() ] [ StringMaxLengthConstraint( 512 ) ] private string m_rootPath;
        /// <summary>
        /// This field has only a length limit and no RequiredConstraint, which is why the
        /// constructor can leave it null.
        /// </summary>
        [ StringMaxLengthConstraint( 512 ) ] private string m_licFile;
        /// <summary>
        /// Default 50 lies within 10..255; since this is a byte, any value the range check accepts
        /// cannot overflow.
        /// </summary>
        [ DefaultValue( ( byte ) 50 ) ] [ IntegerRangeConstraint( 10, 255 ) ] [ RequiredConstraint() ] private byte m_numThreads;
        /// <summary>
        /// The default of 8009 lies inside the 1024..49151 range.
        /// </summary>
        [ DefaultValue( ( int ) 8009 ) ] [ RequiredConstraint() ] [ IntegerRangeConstraint( 1024, 49151 ) ] private int m_subagentPort;
        /// <summary>
        /// Default 9999 lies within 1..32767, the largest value a short can hold.
        /// </summary>
        [ RequiredConstraint() ] [ IntegerRangeConstraint( 1, 32767 ) ] [ DefaultValue( ( short ) 9999 ) ] private short m_maxConn;
        /// <summary>
        /// The length limit is the only per-field rule on the password; its link to the certificate
        /// files lives in the class-level attribute.
        /// </summary>
        [ StringMaxLengthConstraint( 128 ) ] private string m_certPassword;
        [ StringMaxLengthConstraint( 512 ) ] private string m_certFilename;
        [ StringMaxLengthConstraint( 512 ) ] private string m_certKeyFilename;
        /// <summary>
        /// The default of 8192 lies inside 1024..32767.
        /// </summary>
        [ IntegerRangeConstraint( 1024, 32767 ) ] [ DefaultValue( ( short ) 8192 ) ] private short m_httpMaxHeaderSize;
        /// <summary>
        /// The default of 64 lies inside 4..1024.
        /// </summary>
        [ IntegerRangeConstraint( 4, 1024 ) ] [ DefaultValue( ( short ) 64 ) ] private short m_httpMaxBodySize;
        
        
        // create a default constructor
        public GenericServer()
        {
            // need to handle the field null defaults manually
            m_licFile = null;
            // These three certificate fields start null, so a new server has no certificate
            // settings.
            m_certPassword = null;
            m_certFilename = null;
            m_certKeyFilename = null;
            // Int16.MinValue is set before defaults are applied; these two fields have
            // DefaultValue attributes, so ApplyFieldDefaults replaces it with 8192 and 64.
            m_httpMaxHeaderSize = Int16.MinValue;
            m_httpMaxBodySize = Int16.MinValue;
            // Must run after the explicit assignments above, or they would overwrite the attribute
            // defaults.
            DefaultValue.ApplyFieldDefaults( this );
        }
        
        
        // override Clone so we return an instance of this class, not BusinessObject
        public virtual object Clone()
        {
            // Subclasses override this method, so a ServerSummary clone is never a plain
            // GenericServer.
            GenericServer clone = new GenericServer();
            // The new instance first gets the constructor defaults, and Clone then overwrites
            // every one of them, so none of those defaults survive in the copy.
            Clone( clone );
            return clone;
        }
        
        
        // create a deep-copy clone method
        public void Clone( GenericServer copy )
        {
            // clone the state
            copy.m_state = m_state;
            
            // clone each field
            copy.m_serverId = ( int ) BusinessObject.SmartClone( m_serverId );
            // Strings pass through SmartClone, and a null field stays null in the copy.
            copy.m_name = ( string ) BusinessObject.SmartClone( m_name );
            copy.m_enabled = ( bool ) BusinessObject.SmartClone( m_enabled );
            copy.m_hostname = ( string ) BusinessObject.SmartClone( m_hostname );
            copy.m_version = ( string ) BusinessObject.SmartClone( m_version );
            copy.m_rootPath = ( string ) BusinessObject.SmartClone( m_rootPath );
            copy.m_licFile = ( string ) BusinessObject.SmartClone( m_licFile );
            // Each cast must match the field's declared type, byte here, or unboxing the
            // SmartClone result throws InvalidCastException.
            copy.m_numThreads = ( byte ) BusinessObject.SmartClone( m_numThreads );
            copy.m_subagentPort = ( int ) BusinessObject.SmartClone( m_subagentPort );
            copy.m_maxConn = ( short ) BusinessObject.SmartClone( m_maxConn );
            copy.m_certPassword = ( string ) BusinessObject.SmartClone( m_certPassword );
            copy.m_certFilename = ( string ) BusinessObject.SmartClone( m_certFilename );
            copy.m_certKeyFilename = ( string ) BusinessObject.SmartClone( m_certKeyFilename );
            copy.m_httpMaxHeaderSize = ( short ) BusinessObject.SmartClone( m_httpMaxHeaderSize );
            copy.m_httpMaxBodySize = ( short ) BusinessObject.SmartClone( m_httpMaxBodySize );
        }


        /// <summary>
        /// serverId is not compared, so two servers that differ only in their ID are equal.
        /// </summary>
        public override bool Equals(object other) 
        {
            // equality based on properties, not identity
            if ( other == null || other.GetType() != typeof( GenericServer ) ) 
            {
                // A subclass instance fails this exact-type check and is never equal to a
                // GenericServer.
                return false;
            }
            GenericServer item = ( GenericServer ) other;
            // Strings are compared by ordinal value with case counting, so "Srv1" and "srv1" are
            // different names.
            if ( !Object.Equals( m_name, item.m_name ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_enabled, item.m_enabled ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_hostname, item.m_hostname ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_version, item.m_version ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_rootPath, item.m_rootPath ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_licFile, item.m_licFile ) ) 
            {
                return false;
            }
            // The byte, int and short fields are boxed and compared by value, so two separately
            // boxed 50s are equal.
            if ( !Object.Equals( m_numThreads, item.m_numThreads ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_subagentPort, item.m_subagentPort ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_maxConn, item.m_maxConn ) ) 
            {
                return false;
            }
            // The certificate fields are compared like the others, so two servers with different
            // passwords are unequal.
            if ( !Object.Equals( m_certPassword, item.m_certPassword ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_certFilename, item.m_certFilename ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_certKeyFilename, item.m_certKeyFilename ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_httpMaxHeaderSize, item.m_httpMaxHeaderSize ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_httpMaxBodySize, item.m_httpMaxBodySize ) ) 
            {
                return false;
            }
            
            // Every field except serverId has matched at this point.
            return true;
        }
        
        /// <summary>
        /// Hash code is derived from some of the compared fields, so equal servers give equal
        /// hashes.
        /// </summary>
        public override int GetHashCode() 
        {
            unchecked
            {
                // A null name contributes 0 rather than throwing.
                int hash = ( m_name == null ) ? 0 : m_name.GetHashCode();
                hash = hash * 31 + ( ( m_hostname == null ) ? 0 : m_hostname.GetHashCode() );
                // The port is added as a raw int; with null name and hostname and port 8009 the
                // hash is 0, then 0*31+0 = 0, then 0*31+8009 = 8009.
                return hash * 31 + m_subagentPort;
            }
        }
        
        // define the properties
        public int serverId 
        {
            get 
            {
                return this.m_serverId;
            }
            set 
            {
                // m_serverId carries no constraint attributes in its declaration, so the outcome
                // of this check depends only on the class-level rules CheckFieldValue applies.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_serverId", value);
                this.m_serverId = value;
                // Modify runs on every set, even when the value is unchanged.
                Modify();
            }
        }
        public string name 
        {
            get 
            {
                return this.m_name;
            }
            set 
            {
                // The field is assigned only after the check returns, so a value that breaks the
                // required rule or the 64-character limit never reaches m_name.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_name", value);
                this.m_name = value;
                Modify();
            }
        }
        public bool enabled 
        {
            get 
            {
                return this.m_enabled;
            }
            set 
            {
                // The check is called even for a bool, whose two values both satisfy
                // RequiredConstraint.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_enabled", value);
                this.m_enabled = value;
                Modify();
            }
        }
        public string hostname 
        {
            get 
            {
                return this.m_hostname;
            }
            set 
            {
                // A hostname longer than 256 characters is rejected here under the field's
                // StringMaxLengthConstraint.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_hostname", value);
                this.m_hostname = value;
                Modify();
            }
        }
        public string version 
        {
            get 
            {
                return this.m_version;
            }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_version", value);
                this.m_version = value;
                Modify();
            }
        }
        public string rootPath 
        {
            get 
            {
                return this.m_rootPath;
            }
            set 
            {
                // Setting this replaces the "./content/" default; the value must still satisfy the
                // required rule and the 512-character limit.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_rootPath", value);
                this.m_rootPath = value;
                Modify();
            }
        }
        public string licFile 
        {
            get 
            {
                return this.m_licFile;
            }
            set 
            {
                // Null passes through the same check; with no RequiredConstraint on m_licFile,
                // only the 512-character limit applies.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_licFile", value);
                this.m_licFile = value;
                Modify();
            }
        }
        public byte numThreads 
        {
            get 
            {
                return this.m_numThreads;
            }
            set 
            {
                // The range 10..255 is checked on the byte value, so a value such as 5 falls
                // outside it.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_numThreads", value);
                this.m_numThreads = value;
                Modify();
            }
        }
        public int subagentPort 
        {
            get 
            {
                return this.m_subagentPort;
            }
            set 
            {
                // Ports below 1024 or above 49151, for example 80, fall outside the field's range.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_subagentPort", value);
                this.m_subagentPort = value;
                Modify();
            }
        }
        public short maxConn 
        {
            get 
            {
                return this.m_maxConn;
            }
            set 
            {
                // The range starts at 1, so 0 and negative values are outside it even though a
                // short can hold them.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_maxConn", value);
                this.m_maxConn = value;
                Modify();
            }
        }
        /// <summary>
        /// Holds the password as a plain string and returns it unchanged to any caller of the
        /// getter.
        /// </summary>
        public string certPassword 
        {
            get 
            {
                return this.m_certPassword;
            }
            set 
            {
                // Only m_certPassword's own constraints are checked here; the rule tying it to the
                // certificate and key filenames is not applied by this setter.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_certPassword", value);
                this.m_certPassword = value;
                Modify();
            }
        }
        public string certFilename 
        {
            get 
            {
                return this.m_certFilename;
            }
            set 
            {
                // The filename is checked only against the 512-character limit on m_certFilename.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_certFilename", value);
                this.m_certFilename = value;
                Modify();
            }
        }
        public string certKeyFilename 
        {
            get 
            {
                return this.m_certKeyFilename;
            }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_certKeyFilename", value);
                this.m_certKeyFilename = value;
                Modify();
            }
        }
        public short httpMaxHeaderSize 
        {
            get 
            {
                return this.m_httpMaxHeaderSize;
            }
            set 
            {
                // A value such as 512 falls below the 1024 minimum of the range.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_httpMaxHeaderSize", value);
                this.m_httpMaxHeaderSize = value;
                Modify();
            }
        }
        public short httpMaxBodySize 
        {
            get 
            {
                return this.m_httpMaxBodySize;
            }
            set 
            {
                // The range is 4..1024, so a value such as 2000 falls outside it even though a
                // short can hold it.
                ConstraintAttribute.CheckFieldValue(typeof(GenericServer), "m_httpMaxBodySize", value);
                this.m_httpMaxBodySize = value;
                Modify();
            }
        }
    }
}
