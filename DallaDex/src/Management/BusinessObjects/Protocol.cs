/*
 * Describes one protocol entry of a server: a server id, a protocol name of up to ten characters
 * and a port from 1 to 49151. Setters check each value against its field's constraints, store it
 * and call Modify. Clone copies the state marker and all three fields into a new instance.
 * Equality and hashing look at the port alone.
 */
using System;

using Common;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects { 
    [Serializable()]
    public class Protocol
    	:	BusinessObject
    	,	ICloneable
    {
        [RequiredConstraint()]
        private System.Int32 m_serverId;

        [RequiredConstraint()]
        [StringMaxLengthConstraint( 10 )]
        private System.String m_protocol;

        /// <summary>
        /// The upper bound 49151 ends one below 49152, where Server's RTP port range begins.
        /// </summary>
        [RequiredConstraint()]
        [IntegerRangeConstraint( 1, 49151 )]
        private System.Int32 m_port;

        public Protocol()
        : base()
        {
            DefaultValue.ApplyFieldDefaults(this);    
        }

        public virtual object Clone()
        {
            Protocol copy = new Protocol();
            Clone(copy);

            return copy;
        }

        public void Clone(Protocol copy)
        {
            copy.m_state = this.m_state;
            
            copy.m_serverId = (System.Int32)BusinessObject.SmartClone(this.m_serverId);
            
            copy.m_protocol = (System.String)BusinessObject.SmartClone(this.m_protocol);
            
            copy.m_port = (System.Int32)BusinessObject.SmartClone(this.m_port);
            
        }

        public override bool Equals(object other) 
        {
			if (other == null || other.GetType() != typeof(Protocol)) 
			{
				return false;
			}

			Protocol impl = (Protocol) other;

			// Only the port is compared, so two Protocols with different server ids or protocol
			// names but the same port are equal. Server's uniqueness attribute on its protocol
			// array also names this m_port field.
			if (!m_port.Equals(impl.m_port))
			   return false;
            
            return true;
        }

        /// <summary>
        /// The hash comes from the port, matching Equals.
        /// </summary>
        public override int GetHashCode() 
        {
            // Int32.GetHashCode returns the value itself, so port 554 hashes to 554.
            return m_port.GetHashCode();
        }



        public System.Int32 serverId
        {
            get { return this.m_serverId; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Protocol), "m_serverId", value);
                this.m_serverId = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.String protocol
        {
            get { return this.m_protocol; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Protocol), "m_protocol", value);
                this.m_protocol = (System.String)value;
                this.Modify();
            }
        }
        
        public System.Int32 port
        {
            get { return this.m_port; }
            set 
            {
                // The check comes before the store, so if it throws for an out-of-range port, the
                // old port and the modified state are left in place.
                ConstraintAttribute.CheckFieldValue(typeof(Protocol), "m_port", value);
                this.m_port = (System.Int32)value;
                this.Modify();
            }
        }
        
    }
}
