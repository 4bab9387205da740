/*
 * Holds one server's settings: its own id, its owning group id and ten tuning values covering core
 * figures, RTP port bounds, RTSP header and body limits, and fc chunk, block and memory figures.
 * Each tuning field declares a range and a default, and the constructor's ApplyFieldDefaults call
 * is there to apply them. Each setter passes the value to CheckFieldValue before storing it and
 * calling Modify(). Clone copies the base class through base.Clone and then these fields. Equals
 * and GetHashCode cover only the ten tuning values, so ServerGroup's array matching pairs servers
 * by their settings, not by their ids.
 */
namespace DallaDex.Management.BusinessObjects
{
    using System;

    using Common;
    using Common.Constraints;

    /// <summary>
    /// Extends GenericServer. Clone copies the GenericServer fields through base.Clone, but Equals
    /// and GetHashCode never look at them.
    /// </summary>
    [ Serializable() ]
    public class ServerSummary : GenericServer
    {
        
        
        // define all the fields
        [ RequiredConstraint() ] private int m_serverId;
        /// <summary>
        /// serverId and serverGroupId are required but have no range or DefaultValue attribute, and
        /// both are left out of Equals and GetHashCode.
        /// </summary>
        [ RequiredConstraint() ] private int m_serverGroupId;
        /// <summary>
        /// Each default lies inside its range: 3 within 1 to 32, and 60 within 30 to 600. Casts
        /// such as (byte) 3 and (short) 60 make the attribute hold a value of the field's own type.
        /// </summary>
        [ IntegerRangeConstraint( 1, 32 ) ] [ DefaultValue( ( byte ) 3 ) ] [ RequiredConstraint() ] private byte m_coreProcs;
        [ RequiredConstraint() ] [ IntegerRangeConstraint( 30, 600 ) ] [ DefaultValue( ( short ) 60 ) ] private short m_coreTimeout;
        /// <summary>
        /// Both RTP port bounds share the range 49152 to 65534 and default to its two ends. Each is
        /// range-checked on its own, and no code here compares the minimum with the maximum.
        /// </summary>
        [ IntegerRangeConstraint( 49152, 65534 ) ] [ RequiredConstraint() ] [ DefaultValue( 49152 ) ] private int m_rtpMinPort;
        [ IntegerRangeConstraint( 49152, 65534 ) ] [ RequiredConstraint() ] [ DefaultValue( 65534 ) ] private int m_rtpMaxPort;
        /// <summary>
        /// Defaults to 8192 within 1024 to 32767; the upper end equals short.MaxValue.
        /// </summary>
        [ RequiredConstraint() ] [ IntegerRangeConstraint( 1024, 32767 ) ] [ DefaultValue( ( short ) 8192 ) ] private short m_rtspMaxHeaderSize;
        [ DefaultValue( ( short ) 64 ) ] [ RequiredConstraint() ] [ IntegerRangeConstraint( 4, 1024 ) ] private short m_rtspMaxBodySize;
        /// <summary>
        /// Both fc size fields share the range 5 to 2097152, with defaults 64 and 512. They need to
        /// be int because that upper bound is beyond what a short holds.
        /// </summary>
        [ RequiredConstraint() ] [ IntegerRangeConstraint( 5, 2097152 ) ] [ DefaultValue( ( int ) 64 ) ] private int m_fcMaxChunkSize;
        [ RequiredConstraint() ] [ DefaultValue( ( int ) 512 ) ] [ IntegerRangeConstraint( 5, 2097152 ) ] private int m_fcMaxBlockSize;
        /// <summary>
        /// Both memory fields share the range 1 to 16384 and default to 256 and 205; nothing here
        /// ties the warning value to the maximum.
        /// </summary>
        [ RequiredConstraint() ] [ IntegerRangeConstraint( 1, 16384 ) ] [ DefaultValue( ( short ) 256 ) ] private short m_fcMaxMemAlloc;
        [ IntegerRangeConstraint( 1, 16384 ) ] [ DefaultValue( ( short ) 205 ) ] [ RequiredConstraint() ] private short m_fcWarnMemAlloc;
        
        
        // create a default constructor
        public ServerSummary()
        {
            // Called so that the DefaultValue-marked fields get their declared values when a
            // summary is created.
            DefaultValue.ApplyFieldDefaults( this );
        }
        
        
        // override Clone so we return an instance of this class, not BusinessObject
        public override object Clone()
        {
            // Overrides the base Clone, so a caller holding the base type still gets a
            // ServerSummary back.
            ServerSummary clone = new ServerSummary();
            Clone( clone );
            return clone;
        }
        
        
        // create a deep-copy clone method
        public void Clone( ServerSummary copy )
        {
            // clone the state
            copy.m_state = m_state;
            
            // call superclass to copy its fields
            base.Clone( copy );
            
            // clone each field
            copy.m_serverId = ( int ) BusinessObject.SmartClone( m_serverId );
            // base.Clone(copy) has already run by this point. Fields are written directly, so
            // setter checks and Modify() are bypassed.
            copy.m_serverGroupId = ( int ) BusinessObject.SmartClone( m_serverGroupId );
            copy.m_coreProcs = ( byte ) BusinessObject.SmartClone( m_coreProcs );
            copy.m_coreTimeout = ( short ) BusinessObject.SmartClone( m_coreTimeout );
            copy.m_rtpMinPort = ( int ) BusinessObject.SmartClone( m_rtpMinPort );
            copy.m_rtpMaxPort = ( int ) BusinessObject.SmartClone( m_rtpMaxPort );
            copy.m_rtspMaxHeaderSize = ( short ) BusinessObject.SmartClone( m_rtspMaxHeaderSize );
            copy.m_rtspMaxBodySize = ( short ) BusinessObject.SmartClone( m_rtspMaxBodySize );
            copy.m_fcMaxChunkSize = ( int ) BusinessObject.SmartClone( m_fcMaxChunkSize );
            copy.m_fcMaxBlockSize = ( int ) BusinessObject.SmartClone( m_fcMaxBlockSize );
            copy.m_fcMaxMemAlloc = ( short ) BusinessObject.SmartClone( m_fcMaxMemAlloc );
            copy.m_fcWarnMemAlloc = ( short ) BusinessObject.SmartClone( m_fcWarnMemAlloc );
        }


        /// <summary>
        /// Compares only the ten settings fields and never calls base.Equals, so two summaries for
        /// different servers with identical settings are equal. The exact type check means a
        /// GenericServer or another subclass never equals a ServerSummary. Object.Equals boxes both
        /// values, so each field is compared by its own type and value.
        /// </summary>
        public override bool Equals(object other) 
        {
            // equality based on properties, not identity
            if ( other == null || other.GetType() != typeof( ServerSummary ) ) 
            {
                return false;
            }
            ServerSummary item = ( ServerSummary ) other;
            if ( !Object.Equals( m_coreProcs, item.m_coreProcs ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_coreTimeout, item.m_coreTimeout ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_rtpMinPort, item.m_rtpMinPort ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_rtpMaxPort, item.m_rtpMaxPort ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_rtspMaxHeaderSize, item.m_rtspMaxHeaderSize ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_rtspMaxBodySize, item.m_rtspMaxBodySize ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_fcMaxChunkSize, item.m_fcMaxChunkSize ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_fcMaxBlockSize, item.m_fcMaxBlockSize ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_fcMaxMemAlloc, item.m_fcMaxMemAlloc ) ) 
            {
                return false;
            }
            if ( !Object.Equals( m_fcWarnMemAlloc, item.m_fcWarnMemAlloc ) ) 
            {
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Folds in the same ten fields Equals compares, so summaries that Equals finds equal hash
        /// alike. With the default coreProcs of 3, the first step gives 17 * 31 + 3 = 530.
        /// </summary>
        public override int GetHashCode() 
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + m_coreProcs.GetHashCode();
                hash = hash * 31 + m_coreTimeout.GetHashCode();
                hash = hash * 31 + m_rtpMinPort.GetHashCode();
                hash = hash * 31 + m_rtpMaxPort.GetHashCode();
                hash = hash * 31 + m_rtspMaxHeaderSize.GetHashCode();
                hash = hash * 31 + m_rtspMaxBodySize.GetHashCode();
                hash = hash * 31 + m_fcMaxChunkSize.GetHashCode();
                hash = hash * 31 + m_fcMaxBlockSize.GetHashCode();
                hash = hash * 31 + m_fcMaxMemAlloc.GetHashCode();
                hash = hash * 31 + m_fcWarnMemAlloc.GetHashCode();
                return hash;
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
                // Each setter passes its field name as a string, so renaming a field also means
                // updating that string.
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_serverId", value);
                this.m_serverId = value;
                Modify();
            }
        }
        public int serverGroupId 
        {
            get 
            {
                return this.m_serverGroupId;
            }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_serverGroupId", value);
                this.m_serverGroupId = value;
                Modify();
            }
        }
        public byte coreProcs 
        {
            get 
            {
                return this.m_coreProcs;
            }
            set 
            {
                // The byte type already limits the value to 0 to 255; the narrower 1 to 32 range
                // is declared on m_coreProcs, whose name is passed here.
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_coreProcs", value);
                this.m_coreProcs = value;
                Modify();
            }
        }
        public short coreTimeout 
        {
            get 
            {
                return this.m_coreTimeout;
            }
            set 
            {
                // The property type is short, so values outside short's range cannot be passed at
                // all; the declared 30 to 600 range is narrower still.
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_coreTimeout", value);
                this.m_coreTimeout = value;
                Modify();
            }
        }
        public int rtpMinPort 
        {
            get 
            {
                return this.m_rtpMinPort;
            }
            set 
            {
                // Only rtpMinPort's own range is involved; a value above the current rtpMaxPort is
                // not compared here.
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_rtpMinPort", value);
                this.m_rtpMinPort = value;
                Modify();
            }
        }
        public int rtpMaxPort 
        {
            get 
            {
                return this.m_rtpMaxPort;
            }
            set 
            {
                // Likewise, a value below the current rtpMinPort is not compared with it.
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_rtpMaxPort", value);
                this.m_rtpMaxPort = value;
                Modify();
            }
        }
        public short rtspMaxHeaderSize 
        {
            get 
            {
                return this.m_rtspMaxHeaderSize;
            }
            set 
            {
                // The declared upper bound of 32767 equals short.MaxValue, so the short type alone
                // already caps the top end.
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_rtspMaxHeaderSize", value);
                this.m_rtspMaxHeaderSize = value;
                Modify();
            }
        }
        public short rtspMaxBodySize 
        {
            get 
            {
                return this.m_rtspMaxBodySize;
            }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_rtspMaxBodySize", value);
                this.m_rtspMaxBodySize = value;
                Modify();
            }
        }
        public int fcMaxChunkSize 
        {
            get 
            {
                return this.m_fcMaxChunkSize;
            }
            set 
            {
                // Typed int so the full 5 to 2097152 range can be passed in.
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_fcMaxChunkSize", value);
                this.m_fcMaxChunkSize = value;
                Modify();
            }
        }
        public int fcMaxBlockSize 
        {
            get 
            {
                return this.m_fcMaxBlockSize;
            }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_fcMaxBlockSize", value);
                this.m_fcMaxBlockSize = value;
                Modify();
            }
        }
        public short fcMaxMemAlloc 
        {
            get 
            {
                return this.m_fcMaxMemAlloc;
            }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_fcMaxMemAlloc", value);
                this.m_fcMaxMemAlloc = value;
                Modify();
            }
        }
        public short fcWarnMemAlloc 
        {
            get 
            {
                return this.m_fcWarnMemAlloc;
            }
            set 
            {
                // The value is checked and stored without reference to fcMaxMemAlloc.
                ConstraintAttribute.CheckFieldValue(typeof(ServerSummary), "m_fcWarnMemAlloc", value);
                this.m_fcWarnMemAlloc = value;
                Modify();
            }
        }
    }
}
