/*
 * Holds one server's configuration on top of GenericServer. This covers the ids, the core process
 * count and timeout, the RTP port range, the RTSP header and body limits, the fc chunk, block and
 * memory limits, and an array of Protocol entries. Each scalar setter validates against its
 * field's constraints, stores the value and calls Modify. AddProtocol checks a new item against
 * the array constraint before growing the array by one. isDirty and SetUnmodifiedState reach into
 * every Protocol in the array. Clone copies the inherited part first, then the scalars, then each
 * Protocol into a new array.
 */
using System;

using Common;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects { 
    /// <summary>
    /// The two class-level attributes pair block size with chunk size and max memory with warn
    /// memory, each naming its exception type. The defaults already put the first field of each
    /// pair above the second: 512 against 64, and 256 against 205.
    /// </summary>
    [Serializable()]
    [FieldGteOtherFieldConstraint( "m_fcMaxBlockSize", "m_fcMaxChunkSize", typeof(MaxChunkGreaterThanMaxBlockException)) ]
    [FieldGteOtherFieldConstraint( "m_fcMaxMemAlloc", "m_fcWarnMemAlloc", typeof(WarnMemGreaterThanMaxMemException)) ]
    public class Server
    	:	GenericServer
    {
        [RequiredConstraint()]
        private System.Int32 m_serverId;

        [RequiredConstraint()]
        private System.Int32 m_serverGroupId;

        [DefaultValue((System.Byte)3)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 1, 32 )]
        private System.Byte m_coreProcs;

        [DefaultValue((System.Int16)60)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 30, 600 )]
        private System.Int16 m_coreTimeout;

        /// <summary>
        /// Both RTP bounds share the range 49152 to 65534, and their defaults are the two ends of
        /// it. A new server therefore starts with the whole range.
        /// </summary>
        [DefaultValue(49152)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 49152, 65534 )]
        private System.Int32 m_rtpMinPort;

        [DefaultValue(65534)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 49152, 65534 )]
        private System.Int32 m_rtpMaxPort;

        /// <summary>
        /// Stored as Int16, so the 32767 upper limit is also the largest value the type can hold.
        /// </summary>
        [DefaultValue((System.Int16)8192)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 1024, 32767 )]
        private System.Int16 m_rtspMaxHeaderSize;

        [DefaultValue((System.Int16)64)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 4, 1024 )]
        private System.Int16 m_rtspMaxBodySize;

        /// <summary>
        /// Chunk and block sizes share the range 5 to 2097152. The class-level pairing with
        /// m_fcMaxBlockSize is declared on top of this range.
        /// </summary>
        [DefaultValue(64)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 5, 2097152 )]
        private System.Int32 m_fcMaxChunkSize;

        [DefaultValue(512)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 5, 2097152 )]
        private System.Int32 m_fcMaxBlockSize;

        [DefaultValue((System.Int16)256)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 1, 16384 )]
        private System.Int16 m_fcMaxMemAlloc;

        [DefaultValue((System.Int16)205)]
        [RequiredConstraint()]
        [IntegerRangeConstraint( 1, 16384 )]
        private System.Int16 m_fcWarnMemAlloc;

        /// <summary>
        /// The uniqueness attribute names Protocol's m_port field as its key and
        /// DuplicateProtocolPortException as its exception. AddProtocol runs the array-add check
        /// against it, and the protocols setter runs the field check.
        /// </summary>
        [DallaDex.Management.BusinessObjects.Constraints.ArrayFieldMustBeUnique("m_port", typeof(DuplicateProtocolPortException))]
        private Protocol[] m_protocols;

        public Server()
        : base()
        {
            DefaultValue.ApplyFieldDefaults(this);    
        }

        public override object Clone()
        {
            Server copy = new Server();
            Clone(copy);

            return copy;
        }

        public void Clone(Server copy)
        {
            // The state marker is copied first. The copy is then handed to GenericServer's Clone
            // for the inherited part, and only after that are the Server fields copied.
            copy.m_state = this.m_state;
            
            base.Clone(copy);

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
            
            // A null array stays null on the copy. Otherwise the copy gets its own array of the
            // same length, so replacing entries in one server's array leaves the other's alone.
            if(this.m_protocols != null)
            {
                copy.m_protocols = new Protocol[this.m_protocols.Length];
                
                int i = 0;
                foreach (Protocol item in this.m_protocols)
                {
                    // Each element goes through SmartClone and is cast back to Protocol, keeping
                    // the source order.
                    copy.m_protocols[i] = (Protocol)BusinessObject.SmartClone(item);
                    ++i;
                }
            }
            else
            {
                copy.m_protocols = null;
            }
        }

        public override bool Equals(object other) 
        {
			// The type must match exactly, so a subclass instance never equals a Server.
			if (other == null || other.GetType() != typeof(Server)) 
			{
				return false;
			}

			Server impl = (Server) other;

			// Only the tuning fields and the protocol array are compared. serverId, serverGroupId
			// and any GenericServer fields take no part, since base.Equals is not called.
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
            
			// The block is entered only when at least one side has an array. Two null arrays count
			// as equal, while null against a non-null array, even an empty one, does not.
			if(this.m_protocols != null || impl.m_protocols != null)
			{
			   if(this.m_protocols == null)
			      return false;
			   if(impl.m_protocols == null)
			      return false;
			   if(this.m_protocols.Length != impl.m_protocols.Length)
			      return false; 
			   // Order-independent matching: each element of this array must claim a distinct,
			   // still-unclaimed element of the other that it Equals, and equal lengths make this
			   // a one-to-one pairing. Because Protocol.Equals looks only at ports, the elements
			   // are matched by port. With ports [80, 554] against [554, 80], both find partners.
			   // With [80, 80] against [80, 554], the second 80 finds index 0 already claimed and
			   // index 1 unequal, so the result is false.
			   bool[] matchedProtocols = new bool[impl.m_protocols.Length];
			   foreach(var arrayItem in m_protocols) 
			   {
			      bool foundItem = false;
			      for(int j = 0; j < impl.m_protocols.Length; j++)
			      {
			         if(!matchedProtocols[j] && arrayItem.Equals(impl.m_protocols[j]))
			         {
			            matchedProtocols[j] = true;
			            foundItem = true;
			            break;
			         }
			      }
			      if(!foundItem)
			         return false;
			   }
			}
            
            return true;
        }

        /// <summary>
        /// The hash is built from the same fields that Equals compares, leaving out the arrays.
        /// </summary>
        public override int GetHashCode() 
        {
            // With the default coreProcs of 3, the first step gives 17*31+3 = 530, because
            // Byte.GetHashCode returns the value. Leaving the array out keeps the hash consistent
            // with an order-independent Equals, since equal servers still share every hashed
            // field.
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

        public override bool isDirty()
        {
            // The result is true when the inherited check reports a change or any Protocol in the
            // array reports itself dirty. A null array leaves the answer to the base check alone.
            if (base.isDirty())
            {
                return true;
            }
            
            if (this.protocols != null)
            {
                foreach (Protocol item in this.protocols)
                {
                    if (item.isDirty()) return true;
                }
            }
            
            return false;
        }
        
        public override void SetUnmodifiedState()
        {
            // The base is reset first, then each Protocol in turn, so the item-level checks that
            // isDirty runs are reset as well.
            base.SetUnmodifiedState();
            
            if (this.protocols != null)
            {
                foreach (Protocol item in this.protocols)
                {
                    item.SetUnmodifiedState();
                }
            }
        }

        public void AddProtocol(Protocol newItem)
        {
            Type objectType = typeof(Server);
            // The array constraint check runs before anything changes, so if it throws,
            // m_protocols keeps its old contents.
            ArrayConstraintAttribute.CheckFieldArrayAdd(this, objectType, "m_protocols", newItem);
            if (m_protocols == null)
            {
                m_protocols = new Protocol[1];
                m_protocols[0] = newItem;
            }
            else
            {
                // The array grows by copying into a new one that is one element longer and putting
                // the new item last. With 2 entries, the new array has 3 and newItem lands at
                // index 2. Each add costs a full copy of the array.
                Protocol[] newArray = new Protocol[m_protocols.Length+1];
                int i = 0;
                foreach(Protocol item in m_protocols)
                {
                    newArray[i] = item;
                    i = i + 1;
                }
                newArray[newArray.Length-1] = newItem;
                m_protocols = newArray;
            }
        }
        
        public System.Int32 serverId
        {
            get { return this.m_serverId; }
            set 
            {
                // As in every setter here, the field name reaches CheckFieldValue as a string
                // literal, so renaming the field means updating this text too.
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_serverId", value);
                this.m_serverId = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Int32 serverGroupId
        {
            get { return this.m_serverGroupId; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_serverGroupId", value);
                this.m_serverGroupId = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Byte coreProcs
        {
            get { return this.m_coreProcs; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_coreProcs", value);
                this.m_coreProcs = (System.Byte)value;
                this.Modify();
            }
        }
        
        public System.Int16 coreTimeout
        {
            get { return this.m_coreTimeout; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_coreTimeout", value);
                this.m_coreTimeout = (System.Int16)value;
                this.Modify();
            }
        }
        
        public System.Int32 rtpMinPort
        {
            get { return this.m_rtpMinPort; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_rtpMinPort", value);
                this.m_rtpMinPort = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Int32 rtpMaxPort
        {
            get { return this.m_rtpMaxPort; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_rtpMaxPort", value);
                this.m_rtpMaxPort = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Int16 rtspMaxHeaderSize
        {
            get { return this.m_rtspMaxHeaderSize; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_rtspMaxHeaderSize", value);
                this.m_rtspMaxHeaderSize = (System.Int16)value;
                this.Modify();
            }
        }
        
        public System.Int16 rtspMaxBodySize
        {
            get { return this.m_rtspMaxBodySize; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_rtspMaxBodySize", value);
                this.m_rtspMaxBodySize = (System.Int16)value;
                this.Modify();
            }
        }
        
        public System.Int32 fcMaxChunkSize
        {
            get { return this.m_fcMaxChunkSize; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_fcMaxChunkSize", value);
                this.m_fcMaxChunkSize = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Int32 fcMaxBlockSize
        {
            get { return this.m_fcMaxBlockSize; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_fcMaxBlockSize", value);
                this.m_fcMaxBlockSize = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Int16 fcMaxMemAlloc
        {
            get { return this.m_fcMaxMemAlloc; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_fcMaxMemAlloc", value);
                this.m_fcMaxMemAlloc = (System.Int16)value;
                this.Modify();
            }
        }
        
        public System.Int16 fcWarnMemAlloc
        {
            get { return this.m_fcWarnMemAlloc; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_fcWarnMemAlloc", value);
                this.m_fcWarnMemAlloc = (System.Int16)value;
                this.Modify();
            }
        }
        
        public Protocol[] protocols
        {
            // The getter returns the stored array itself, not a copy. Writing to its elements
            // therefore changes this server directly, without any check or Modify call.
            get { return this.m_protocols; }
            set 
            {
                // Assigning a whole array goes through the field check, which is where the
                // uniqueness attribute on m_protocols is declared. AddProtocol uses the separate
                // array-add check instead.
                ConstraintAttribute.CheckFieldValue(typeof(Server), "m_protocols", value);
                this.m_protocols = (Protocol[])value;
                this.Modify();
            }
        }
    }
}
