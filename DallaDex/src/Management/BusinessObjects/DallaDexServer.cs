/*
 * Holds one server's tuning settings as private fields whose attributes supply defaults, required
 * flags and integer ranges. The constructor applies the defaults. Each property setter checks the
 * incoming value against its field's attributes through ConstraintAttribute.CheckFieldValue,
 * stores it and calls Modify so the object records a change. Clone builds a fresh instance and
 * then copies the change state, the base fields and every field declared here. Equals and
 * GetHashCode use the ten tuning fields together, so changing one of them means updating both.
 */
using System;

using Common;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects { 
    /// <summary>
    /// This class holds the same server settings as Server, with the same defaults and ranges, but
    /// has no protocol list. Unlike Server, it declares no cross-field rules, so only the per-field
    /// ranges are enforced.
    /// </summary>
    [Serializable()]
    public class DallaDexServer
    	:	GenericServer
    {
        /// <summary>
        /// The server id is required but has no DefaultValue or range attribute, and it is not part
        /// of Equals or the hash.
        /// </summary>
        [RequiredConstraint()]
        private System.Int32 m_serverId;

        /// <summary>
        /// Like the server id, the group id carries no default or range and is left out of
        /// equality.
        /// </summary>
        [RequiredConstraint()]
        private System.Int32 m_serverGroupId;

        /// <summary>
        /// Defaults: 3 core processes, 60 for the core timeout, an RTP window from 49152 to 65534,
        /// an RTSP header of 8192 and body of 64, a chunk of 64 and block of 512, and memory
        /// allocations of 256 (maximum) and 205 (warning).
        /// </summary>
        [DefaultValue((System.Byte)3)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 1, 32 )]
        private System.Byte m_coreProcs;

        /// <summary>
        /// The default of 60 sits inside the allowed 30 to 600, so a new instance passes its own
        /// range check.
        /// </summary>
        [DefaultValue((System.Int16)60)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 30, 600 )]
        private System.Int16 m_coreTimeout;

        /// <summary>
        /// The minimum and maximum RTP ports share the range 49152 to 65534. Each one is checked
        /// only on its own.
        /// </summary>
        [DefaultValue(49152)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 49152, 65534 )]
        private System.Int32 m_rtpMinPort;

        /// <summary>
        /// The default 65534 is the top of the shared range. No rule links the two ports, so a
        /// minimum of 60000 with a maximum of 50000 passes both setters.
        /// </summary>
        [DefaultValue(65534)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 49152, 65534 )]
        private System.Int32 m_rtpMaxPort;

        /// <summary>
        /// The upper bound 32767 is also the largest Int16, so in practice the range only rejects
        /// values below 1024.
        /// </summary>
        [DefaultValue((System.Int16)8192)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 1024, 32767 )]
        private System.Int16 m_rtspMaxHeaderSize;

        /// <summary>
        /// Header and body sizes are checked independently of each other.
        /// </summary>
        [DefaultValue((System.Int16)64)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 4, 1024 )]
        private System.Int16 m_rtspMaxBodySize;

        /// <summary>
        /// Chunk and block sizes each accept values from 5 to 2097152.
        /// </summary>
        [DefaultValue(64)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 5, 2097152 )]
        private System.Int32 m_fcMaxChunkSize;

        /// <summary>
        /// Nothing requires the chunk size to stay at or below the block size. A chunk of 4096 with
        /// a block of 512 is accepted.
        /// </summary>
        [DefaultValue(512)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 5, 2097152 )]
        private System.Int32 m_fcMaxBlockSize;

        /// <summary>
        /// The defaults keep the warning value below the maximum, 205 against 256. No rule ties the
        /// two together, though, so the warning value can be set above the maximum.
        /// </summary>
        [DefaultValue((System.Int16)256)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 1, 16384 )]
        private System.Int16 m_fcMaxMemAlloc;

        [DefaultValue((System.Int16)205)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 1, 16384 )]
        private System.Int16 m_fcWarnMemAlloc;

        /// <summary>
        /// Because these fields are private to this class, the base constructor cannot set them,
        /// which leaves ApplyFieldDefaults as the only place their attribute defaults are applied.
        /// </summary>
        public DallaDexServer()
        : base()
        {
            // Defaults are applied after the base constructor, so the attribute values replace the
            // zero-initialised fields.
            DefaultValue.ApplyFieldDefaults(this);    
        }

        /// <summary>
        /// The new instance starts with the constructor defaults. Clone(copy) then overwrites every
        /// field declared here, so none of those defaults survive in the result.
        /// </summary>
        public override object Clone()
        {
            DallaDexServer copy = new DallaDexServer();
            Clone(copy);

            return copy;
        }

        /// <summary>
        /// The copy must not be null. Each SmartClone result is unboxed with a cast to the field's
        /// exact type, because unboxing fails if the boxed type differs. If a field's type changes,
        /// its cast here must change with it.
        /// </summary>
        public void Clone(DallaDexServer copy)
        {
            // The copy takes over the change-tracking state, so it reports the same modified
            // status as the source.
            copy.m_state = this.m_state;
            
            // Base fields are copied first, then the settings declared here.
            base.Clone(copy);

            // The ids are copied even though Equals ignores them, so a clone keeps the identity of
            // its source.
            copy.m_serverId = (System.Int32)BusinessObject.SmartClone(this.m_serverId);
            
            copy.m_serverGroupId = (System.Int32)BusinessObject.SmartClone(this.m_serverGroupId);
            
            copy.m_coreProcs = (System.Byte)BusinessObject.SmartClone(this.m_coreProcs);
            
            copy.m_coreTimeout = (System.Int16)BusinessObject.SmartClone(this.m_coreTimeout);
            
            copy.m_rtpMinPort = (System.Int32)BusinessObject.SmartClone(this.m_rtpMinPort);
            
            copy.m_rtpMaxPort = (System.Int32)BusinessObject.SmartClone(this.m_rtpMaxPort);
            
            copy.m_rtspMaxHeaderSize = (System.Int16)BusinessObject.SmartClone(this.m_rtspMaxHeaderSize);
            
            copy.m_rtspMaxBodySize = (System.Int16)BusinessObject.SmartClone(this.m_rtspMaxBodySize);
            
            copy.m_fcMaxChunkSize = (System.Int32)BusinessObject.SmartClone(this.m_fcMaxChunkSize);
            
            copy.m_fcMaxBlockSize = (System.Int32)BusinessObject.SmartClone(this.m_fcMaxBlockSize);
            
            copy.m_fcMaxMemAlloc = (System.Int16)BusinessObject.SmartClone(this.m_fcMaxMemAlloc);
            
            copy.m_fcWarnMemAlloc = (System.Int16)BusinessObject.SmartClone(this.m_fcWarnMemAlloc);
            
        }

        /// <summary>
        /// Only the tuning settings are compared. The two ids and the base fields are left out, so
        /// two servers with different ids but identical settings compare equal.
        /// </summary>
        public override bool Equals(object other) 
        {
			// The exact type check means an instance of a derived class never equals a
			// DallaDexServer, which keeps the comparison symmetric.
			if (other == null || other.GetType() != typeof(DallaDexServer)) 
			{
				return false;
			}

			DallaDexServer impl = (DallaDexServer) other;

			// The fields are compared in declaration order, and the first mismatch ends the
			// method.
			if (!m_coreProcs.Equals(impl.m_coreProcs))
			   return false;
            
			if (!m_coreTimeout.Equals(impl.m_coreTimeout))
			   return false;
            
			if (!m_rtpMinPort.Equals(impl.m_rtpMinPort))
			   return false;
            
			if (!m_rtpMaxPort.Equals(impl.m_rtpMaxPort))
			   return false;
            
			if (!m_rtspMaxHeaderSize.Equals(impl.m_rtspMaxHeaderSize))
			   return false;
            
			if (!m_rtspMaxBodySize.Equals(impl.m_rtspMaxBodySize))
			   return false;
            
			if (!m_fcMaxChunkSize.Equals(impl.m_fcMaxChunkSize))
			   return false;
            
			if (!m_fcMaxBlockSize.Equals(impl.m_fcMaxBlockSize))
			   return false;
            
			if (!m_fcMaxMemAlloc.Equals(impl.m_fcMaxMemAlloc))
			   return false;
            
			if (!m_fcWarnMemAlloc.Equals(impl.m_fcWarnMemAlloc))
			   return false;
            
            // Reaching this point means all ten tuning fields matched.
            return true;
        }

        /// <summary>
        /// The hash comes from the fields compared in Equals.
        /// </summary>
        public override int GetHashCode() 
        {
            // Unchecked lets the repeated multiply-and-add wrap around on overflow instead of
            // throwing in a checked build.
            unchecked
            {
                // With the default coreProcs of 3, Byte.GetHashCode returns 3, so the first step
                // gives 17 * 31 + 3 = 530.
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



        public System.Int32 serverId
        {
            get { return this.m_serverId; }
            // Each setter validates against the field's attributes before storing and calling
            // Modify. A rejected value leaves both the field and the modified state unchanged.
            set 
            {
                // The string names the field whose attributes are checked, so it has to match the
                // field name exactly.
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_serverId", value);
                this.m_serverId = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Int32 serverGroupId
        {
            get { return this.m_serverGroupId; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_serverGroupId", value);
                this.m_serverGroupId = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Byte coreProcs
        {
            get { return this.m_coreProcs; }
            set 
            {
                // The byte range is 1 to 32. A value of 0 or 33 is rejected before anything is
                // stored.
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_coreProcs", value);
                this.m_coreProcs = (System.Byte)value;
                this.Modify();
            }
        }
        
        public System.Int16 coreTimeout
        {
            get { return this.m_coreTimeout; }
            set 
            {
                // The bounds are inclusive: 29 is rejected and both 30 and 600 are accepted.
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_coreTimeout", value);
                this.m_coreTimeout = (System.Int16)value;
                this.Modify();
            }
        }
        
        public System.Int32 rtpMinPort
        {
            get { return this.m_rtpMinPort; }
            set 
            {
                // Only this value's own range is checked here, so raising the minimum above the
                // current maximum is not caught.
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_rtpMinPort", value);
                this.m_rtpMinPort = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Int32 rtpMaxPort
        {
            get { return this.m_rtpMaxPort; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_rtpMaxPort", value);
                this.m_rtpMaxPort = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Int16 rtspMaxHeaderSize
        {
            get { return this.m_rtspMaxHeaderSize; }
            set 
            {
                // Values from 0 to 1023 and negative Int16 values are rejected.
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_rtspMaxHeaderSize", value);
                this.m_rtspMaxHeaderSize = (System.Int16)value;
                this.Modify();
            }
        }
        
        public System.Int16 rtspMaxBodySize
        {
            get { return this.m_rtspMaxBodySize; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_rtspMaxBodySize", value);
                this.m_rtspMaxBodySize = (System.Int16)value;
                this.Modify();
            }
        }
        
        public System.Int32 fcMaxChunkSize
        {
            get { return this.m_fcMaxChunkSize; }
            set 
            {
                // The chunk size is validated on its own, with no comparison to the block size.
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_fcMaxChunkSize", value);
                this.m_fcMaxChunkSize = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Int32 fcMaxBlockSize
        {
            get { return this.m_fcMaxBlockSize; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_fcMaxBlockSize", value);
                this.m_fcMaxBlockSize = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Int16 fcMaxMemAlloc
        {
            get { return this.m_fcMaxMemAlloc; }
            set 
            {
                // Memory values from 1 to 16384 are accepted whatever the current warning value
                // is.
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_fcMaxMemAlloc", value);
                this.m_fcMaxMemAlloc = (System.Int16)value;
                this.Modify();
            }
        }
        
        public System.Int16 fcWarnMemAlloc
        {
            get { return this.m_fcWarnMemAlloc; }
            set 
            {
                // The same 1 to 16384 range as the maximum applies here, and the value is not
                // compared with the maximum.
                ConstraintAttribute.CheckFieldValue(typeof(DallaDexServer), "m_fcWarnMemAlloc", value);
                this.m_fcWarnMemAlloc = (System.Int16)value;
                this.Modify();
            }
        }
        
    }
}
