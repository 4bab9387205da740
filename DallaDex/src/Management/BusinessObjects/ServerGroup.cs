/*
 * Holds a named group record with an enabled flag, a provider id and an optional hostname, plus
 * three child arrays of server summaries, managed application summaries and pipelines. Every
 * setter passes the new value and the field name to CheckFieldValue, stores the value and then
 * calls Modify(). The Add methods grow a child array by one after their own array check. Equals
 * and the hash use name, enabled and hostname, and Equals also matches the child arrays regardless
 * of order, while the two ids take no part. Clone deep-copies each child array item by item, and
 * isDirty and SetUnmodifiedState walk the same three arrays, so child changes count for the group.
 */
namespace DallaDex.Management.BusinessObjects
{
    using System;

    using Common;
    using Common.Constraints;

    /// <summary>
    /// Serializable, so each field declared here, including the three child arrays, belongs to the
    /// serialized form; ICloneable is met by the parameterless Clone below.
    /// </summary>
    [ Serializable() ]
    public class ServerGroup : BusinessObject, ICloneable
    {
        
        
        // define all the fields
        private int m_serverGroupId;
        /// <summary>
        /// Name is required and limited to 64 characters. The setter passes the literal "m_name" to
        /// CheckFieldValue, so renaming this field also means updating that string.
        /// </summary>
        [ RequiredConstraint() ] [ StringMaxLengthConstraint( 64 ) ] private string m_name;
        /// <summary>
        /// Marked DefaultValue(true), which the constructor's ApplyFieldDefaults(this) call is
        /// there to apply.
        /// </summary>
        [ RequiredConstraint() ] [ DefaultValue( true ) ] private bool m_enabled;
        [ RequiredConstraint() ] private int m_providerId;
        /// <summary>
        /// Optional hostname of at most 256 characters; it has no RequiredConstraint, and the
        /// constructor sets it to null explicitly.
        /// </summary>
        [ StringMaxLengthConstraint( 256 ) ] private string m_hostname;
        /// <summary>
        /// The three child arrays stay null until they are set or added to. Equals treats null and
        /// an empty array differently: if one side is null and the other is not, the groups are
        /// unequal even when the other array is empty.
        /// </summary>
        private ServerSummary[] m_servers;
        private ManagedAppSummary[] m_applications;
        private ServerPipeline[] m_pipelines;
        
        
        // create a default constructor
        public ServerGroup()
        {
            // need to handle the field null defaults manually
            m_hostname = null;
            // Runs after the explicit null assignment, so the attribute-driven defaults are
            // applied last.
            DefaultValue.ApplyFieldDefaults( this );
        }
        
        
        // override Clone so we return an instance of this class, not BusinessObject
        public virtual object Clone()
        {
            // Built through the public constructor, so the defaults run first and then the copy
            // below overwrites every field.
            ServerGroup clone = new ServerGroup();
            Clone( clone );
            return clone;
        }
        
        
        // create a deep-copy clone method
        public void Clone( ServerGroup copy )
        {
            // clone the state
            copy.m_state = m_state;
            
            // clone each field
            copy.m_serverGroupId = ( int ) BusinessObject.SmartClone( m_serverGroupId );
            // Fields are assigned directly rather than through the properties, so no
            // CheckFieldValue or Modify() call runs during cloning and the copy keeps the source's
            // state value.
            copy.m_name = ( string ) BusinessObject.SmartClone( m_name );
            copy.m_enabled = ( bool ) BusinessObject.SmartClone( m_enabled );
            copy.m_providerId = ( int ) BusinessObject.SmartClone( m_providerId );
            copy.m_hostname = ( string ) BusinessObject.SmartClone( m_hostname );
            // A null array stays null in the copy. A non-null one, even an empty one, gets a fresh
            // array of the same length, so adding or replacing items in the copy leaves the source
            // array untouched.
            if ( m_servers != null )
            {
                copy.m_servers = new ServerSummary[ m_servers.Length ];
                {
                    // The index i advances with the foreach, so each cloned item lands at the same
                    // position as its source and order is kept.
                    int i = 0;
                    foreach (ServerSummary item in m_servers)
                    {
                        // clone each item
                        copy.m_servers[ i ] = ( ServerSummary ) BusinessObject.SmartClone( item );
                        ++i;
                    }
                }
            }
            else
            {
                copy.m_servers = null;
            }
            if ( m_applications != null )
            {
                copy.m_applications = new ManagedAppSummary[ m_applications.Length ];
                {
                    int i = 0;
                    foreach (ManagedAppSummary item in m_applications)
                    {
                        // clone each item
                        copy.m_applications[ i ] = ( ManagedAppSummary ) BusinessObject.SmartClone( item );
                        ++i;
                    }
                }
            }
            else
            {
                copy.m_applications = null;
            }
            if ( m_pipelines != null )
            {
                copy.m_pipelines = new ServerPipeline[ m_pipelines.Length ];
                {
                    int i = 0;
                    foreach (ServerPipeline item in m_pipelines)
                    {
                        // clone each item
                        copy.m_pipelines[ i ] = ( ServerPipeline ) BusinessObject.SmartClone( item );
                        ++i;
                    }
                }
            }
            else
            {
                copy.m_pipelines = null;
            }
        }


        /// <summary>
        /// The arrays are compared as multisets, so two groups listing the same servers in a
        /// different order are equal. serverGroupId and providerId are never compared, so groups
        /// with different ids but identical contents are equal.
        /// </summary>
        public override bool Equals(object other) 
        {
            // equality based on properties, not identity
            if ( other == null || other.GetType() != typeof( ServerGroup ) ) 
            {
                // Requires the exact runtime type, so a subclass instance never equals a
                // ServerGroup; a null argument returns false.
                return false;
            }
            ServerGroup item = ( ServerGroup ) other;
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
            // Skipped entirely when both sides are null; if only one side is null the groups are
            // unequal.
            if ( ( m_servers != null || item.m_servers != null ) )
            {
                if ( m_servers == null ) 
                {
                    return false;
                }
                if ( item.m_servers == null ) 
                {
                    return false;
                }
                // Checking the length first turns the matching below into a one-to-one pairing:
                // with equal lengths, a distinct partner for every left item means each right item
                // is used exactly once.
                if ( m_servers.Length != item.m_servers.Length ) 
                {
                    return false;
                }
                // Order-insensitive match: each left item is paired with its own equal item on
                // the right, so duplicates are counted, e.g. [A, A, B] does not match [A, B, B].
                bool[] matchedServers = new bool[item.m_servers.Length];
                foreach (ServerSummary li in m_servers) 
                {
                    bool containsItem = false;
                    for (int j = 0; j < item.m_servers.Length; j++) 
                    {
                        if ( !matchedServers[j] && li.Equals( item.m_servers[j] ) ) 
                        {
                            matchedServers[j] = true;
                            containsItem = true;
                            break;
                        }
                    }
                    if ( !containsItem ) 
                    {
                        return false;
                    }
                }
            }
            if ( ( m_applications != null || item.m_applications != null ) )
            {
                if ( m_applications == null ) 
                {
                    return false;
                }
                if ( item.m_applications == null ) 
                {
                    return false;
                }
                if ( m_applications.Length != item.m_applications.Length ) 
                {
                    return false;
                }
                // Same pairing as for servers. For example, left [X, Y] against right [Y, X]: X
                // skips index 0 and matches index 1, then Y matches index 0, so both find a
                // partner.
                bool[] matchedApplications = new bool[item.m_applications.Length];
                foreach (ManagedAppSummary li in m_applications) 
                {
                    bool containsItem = false;
                    for (int j = 0; j < item.m_applications.Length; j++) 
                    {
                        if ( !matchedApplications[j] && li.Equals( item.m_applications[j] ) ) 
                        {
                            matchedApplications[j] = true;
                            containsItem = true;
                            break;
                        }
                    }
                    if ( !containsItem ) 
                    {
                        return false;
                    }
                }
            }
            // Pipelines use the same null, length and pairing checks; the nested loops make each
            // pairing quadratic in the array length.
            if ( ( m_pipelines != null || item.m_pipelines != null ) )
            {
                if ( m_pipelines == null ) 
                {
                    return false;
                }
                if ( item.m_pipelines == null ) 
                {
                    return false;
                }
                if ( m_pipelines.Length != item.m_pipelines.Length ) 
                {
                    return false;
                }
                bool[] matchedPipelines = new bool[item.m_pipelines.Length];
                foreach (ServerPipeline li in m_pipelines) 
                {
                    bool containsItem = false;
                    for (int j = 0; j < item.m_pipelines.Length; j++) 
                    {
                        if ( !matchedPipelines[j] && li.Equals( item.m_pipelines[j] ) ) 
                        {
                            matchedPipelines[j] = true;
                            containsItem = true;
                            break;
                        }
                    }
                    if ( !containsItem ) 
                    {
                        return false;
                    }
                }
            }
            
            return true;
        }
        
        /// <summary>
        /// The hash is built from the same fields that Equals compares, leaving out the arrays.
        /// </summary>
        public override int GetHashCode() 
        {
            // unchecked lets the multiply-and-add wrap on overflow instead of throwing in a
            // checked context.
            unchecked
            {
                // Each field is folded in as hash * 31 + fieldHash, and a null string adds 0.
                // Example: with name null, enabled true and hostname null, the steps give 527,
                // then 527 * 31 + 1 = 16338, then 16338 * 31 = 506478. Every hashed field is also
                // compared by Equals, so groups that Equals finds equal always hash alike.
                int hash = 17;
                hash = hash * 31 + ( m_name == null ? 0 : m_name.GetHashCode() );
                hash = hash * 31 + m_enabled.GetHashCode();
                hash = hash * 31 + ( m_hostname == null ? 0 : m_hostname.GetHashCode() );
                return hash;
            }
        }
        
        /// <summary>
        /// Returns true as soon as the group's own state or any child in the three arrays reports
        /// dirty. The children are reached through the properties, which return the stored arrays.
        /// </summary>
        public override bool isDirty()
        {
            // if I am dirty return true
            if (base.isDirty()) return true;
            
            // otherwise check whether any child object is dirty
            if (this.servers != null) {
                // A child changed through its own setters is found here even though the group's
                // own state never changed.
                foreach (ServerSummary item in this.servers) {
                    if (item.isDirty()) return true;
                }
            }
            if (this.applications != null) {
                foreach (ManagedAppSummary item in this.applications) {
                    if (item.isDirty()) return true;
                }
            }
            if (this.pipelines != null) {
                foreach (ServerPipeline item in this.pipelines) {
                    if (item.isDirty()) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Resets the group first and then every child in the three arrays, the same objects
        /// isDirty inspects, so the two methods stay in step.
        /// </summary>
        public override void SetUnmodifiedState()
        {
            // first set my state to unmodified
            base.SetUnmodifiedState();
            
            // then iterate through child objects and set their states to unmodified
            if (this.servers != null) {
                foreach (ServerSummary item in this.servers) {
                    item.SetUnmodifiedState();
                }
            }
            if (this.applications != null) {
                foreach (ManagedAppSummary item in this.applications) {
                    item.SetUnmodifiedState();
                }
            }
            if (this.pipelines != null) {
                foreach (ServerPipeline item in this.pipelines) {
                    item.SetUnmodifiedState();
                }
            }
        }
        
        // now create accessor methods
        public void AddServerSummary( ServerSummary newItem )
        {
            // The array check runs before the array is touched, so it sees the current array
            // together with the candidate item.
            Type enclosingType = typeof( ServerGroup );
            ArrayConstraintAttribute.CheckFieldArrayAdd( this, enclosingType, "m_servers", newItem );
            // A null array becomes a one-element array holding the new item.
            if ( m_servers == null )
            {
                m_servers = new ServerSummary[ 1 ];
                m_servers[ 0 ] = newItem;
            }
            else
            {
                // Otherwise the items are copied into an array one longer and the new item goes in
                // the last slot, so each add copies the whole array. An array taken earlier from
                // the servers getter keeps its old length and contents.
                ServerSummary[] list = new ServerSummary[ m_servers.Length + 1 ];
                int i = 0;
                foreach (ServerSummary item in m_servers)
                {
                    list[ i ] = item;
                    ++i;
                }
                list[ list.Length - 1 ] = newItem;
                // The field is replaced directly rather than through the servers setter; unlike
                // the setters, no Modify() call is made here.
                m_servers = list;
            }
        }
        /// <summary>
        /// Works like AddServerSummary, but on m_applications.
        /// </summary>
        public void AddManagedAppSummary( ManagedAppSummary newItem )
        {
            Type enclosingType = typeof( ServerGroup );
            ArrayConstraintAttribute.CheckFieldArrayAdd( this, enclosingType, "m_applications", newItem );
            if ( m_applications == null )
            {
                m_applications = new ManagedAppSummary[ 1 ];
                m_applications[ 0 ] = newItem;
            }
            else
            {
                ManagedAppSummary[] list = new ManagedAppSummary[ m_applications.Length + 1 ];
                int i = 0;
                foreach (ManagedAppSummary item in m_applications)
                {
                    list[ i ] = item;
                    ++i;
                }
                list[ list.Length - 1 ] = newItem;
                m_applications = list;
            }
        }
        /// <summary>
        /// Works like AddServerSummary, but on m_pipelines.
        /// </summary>
        public void AddServerPipeline( ServerPipeline newItem )
        {
            Type enclosingType = typeof( ServerGroup );
            ArrayConstraintAttribute.CheckFieldArrayAdd( this, enclosingType, "m_pipelines", newItem );
            if ( m_pipelines == null )
            {
                m_pipelines = new ServerPipeline[ 1 ];
                m_pipelines[ 0 ] = newItem;
            }
            else
            {
                ServerPipeline[] list = new ServerPipeline[ m_pipelines.Length + 1 ];
                int i = 0;
                foreach (ServerPipeline item in m_pipelines)
                {
                    list[ i ] = item;
                    ++i;
                }
                list[ list.Length - 1 ] = newItem;
                m_pipelines = list;
            }
        }
        
        // define the properties
        public int serverGroupId 
        {
            get 
            {
                return this.m_serverGroupId;
            }
            set 
            {
                // Every setter follows the same order: CheckFieldValue with the field name as a
                // string, then the store, then Modify(). The string must match the field's
                // declared name.
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroup), "m_serverGroupId", value);
                this.m_serverGroupId = value;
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
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroup), "m_name", value);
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
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroup), "m_enabled", value);
                this.m_enabled = value;
                Modify();
            }
        }
        public int providerId 
        {
            get 
            {
                return this.m_providerId;
            }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroup), "m_providerId", value);
                this.m_providerId = value;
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
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroup), "m_hostname", value);
                this.m_hostname = value;
                Modify();
            }
        }
        public ServerSummary[] servers 
        {
            get 
            {
                // Returns the stored array itself, not a copy, so replacing an element through it
                // changes this group without any setter or Modify() call.
                return this.m_servers;
            }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroup), "m_servers", value);
                // The caller's array is stored as given, so later changes the caller makes to that
                // array show up in this group.
                this.m_servers = value;
                Modify();
            }
        }
        public ManagedAppSummary[] applications 
        {
            get 
            {
                return this.m_applications;
            }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroup), "m_applications", value);
                this.m_applications = value;
                Modify();
            }
        }
        public ServerPipeline[] pipelines 
        {
            get 
            {
                return this.m_pipelines;
            }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroup), "m_pipelines", value);
                this.m_pipelines = value;
                Modify();
            }
        }
    }
}
