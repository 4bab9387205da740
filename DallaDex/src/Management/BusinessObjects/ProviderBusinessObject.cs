/*
 * Models a provider's settings as a serializable tree: a Provider holds arrays of GroupPermission,
 * NetTransport and ProviderPipeline items, and each ProviderPipeline holds an array of
 * ProviderModule items, of which MeteringModule and LicensingModule are subtypes. Every property
 * setter passes the new value to ConstraintAttribute.CheckFieldValue with its backing field's
 * name, assigns it, and then calls Modify. The Add methods check through
 * ArrayConstraintAttribute.CheckFieldArrayAdd and grow an array by one. Clone, Equals, isDirty and
 * SetUnmodifiedState walk down the same tree, so they reach a module under a pipeline from the
 * provider. Equals compares child arrays as unordered multisets and leaves out id fields; each
 * GetHashCode uses only fields that Equals compares, so equal objects hash alike.
 */
using System;
using DallaDex.Management.BusinessObjects;

using Common;
using Common.Constraints;
using DallaDex.Management.BusinessObjects.Constraints;


namespace DallaDex.Management.BusinessObjects
{
    /// <summary>
    /// Root of the tree. It holds the scalar settings plus three child arrays, and it carries
    /// clone, comparison, dirty checks and reset down to the children. Null arrays are skipped by
    /// every walk. A null array and an empty array are not equal under Equals.
    /// </summary>
    [Serializable]
    public class Provider : BusinessObject, ICloneable
    {
        /// <summary>
        /// Both presets run before ApplyFieldDefaults, so whatever that routine writes to these
        /// fields overrides them. short.MinValue lies below the 1..32767 range declared on
        /// m_delayRemove.
        /// </summary>
        public Provider()
        {
            m_delayRemove = short.MinValue;
            m_dcRefreshInterval = int.MinValue;
            DefaultValue.ApplyFieldDefaults(this);
        }

        /// <summary>
        /// Returns a new Provider filled by Clone(Provider). Because this is virtual, a derived
        /// type can override it to create its own instance.
        /// </summary>
        public virtual object Clone()
        {
            Provider copy = new Provider();
            this.Clone(copy);
            return copy;
        }

        /// <summary>
        /// Copies every field into the given instance, including m_providerId, which Equals
        /// ignores. Scalars pass through SmartClone and are cast back to their field types. Each
        /// child array is rebuilt as a new array of the same length, with each element passed
        /// through SmartClone. Replacing a slot in the copy's array therefore leaves this object's
        /// array alone. A null array stays null in the copy.
        /// </summary>
        public void Clone(Provider copy)
        {
            // The copy takes this object's m_state as it is, rather than keeping the value its own
            // constructor left.
            copy.m_state = m_state;
            copy.m_providerId = (int)SmartClone(m_providerId);
            copy.m_name = (string)SmartClone(m_name);
            copy.m_clientLogLevel = (byte)SmartClone(m_clientLogLevel);
            copy.m_expiration = (short)SmartClone(m_expiration);
            copy.m_renewInterval = (short)SmartClone(m_renewInterval);
            copy.m_firstWarning = (short)SmartClone(m_firstWarning);
            copy.m_finalWarning = (short)SmartClone(m_finalWarning);
            copy.m_removeExpiredApps = (bool)SmartClone(m_removeExpiredApps);
            copy.m_delayRemove = (short)SmartClone(m_delayRemove);
            copy.m_manageShortcuts = (bool)SmartClone(m_manageShortcuts);
            copy.m_dcRefresh = (bool)SmartClone(m_dcRefresh);
            copy.m_dcRefreshInterval = (int)SmartClone(m_dcRefreshInterval);
            if (m_allowedGroups != null)
            {
                copy.m_allowedGroups = new GroupPermission[m_allowedGroups.Length];
                // The index runs alongside the foreach, so source element k lands in slot k of the
                // copy and order is kept.
                int i = 0;
                foreach (GroupPermission item in m_allowedGroups)
                {
                    copy.m_allowedGroups[i] = (GroupPermission)SmartClone(item);
                    i++;
                }
            }
            else
            {
                copy.m_allowedGroups = null;
            }

            if (m_transports != null)
            {
                copy.m_transports = new NetTransport[m_transports.Length];
                int i = 0;
                foreach (NetTransport item in m_transports)
                {
                    copy.m_transports[i] = (NetTransport)SmartClone(item);
                    i++;
                }
            }
            else
            {
                copy.m_transports = null;
            }

            if (m_pipelines != null)
            {
                copy.m_pipelines = new ProviderPipeline[m_pipelines.Length];
                int i = 0;
                foreach (ProviderPipeline item in m_pipelines)
                {
                    copy.m_pipelines[i] = (ProviderPipeline)SmartClone(item);
                    i++;
                }
            }
            else
            {
                copy.m_pipelines = null;
            }

        }

        /// <summary>
        /// Compares the scalar settings with object.Equals, then each child array as a multiset.
        /// m_providerId is not compared, so two providers that differ only in id are equal. The
        /// runtime type must be exactly Provider, so an instance of a derived type never equals
        /// one.
        /// </summary>
        public override bool Equals(object other)
        {
            // System.Type is a reference type so in keeping with the rules,
            // we need to check null.
            if (other == null || other.GetType() != typeof(Provider))
                return false;

            Provider comparand = (Provider)other;
            // object.Equals handles a null name on either side: two nulls count as equal, a single
            // null does not.
            if (!object.Equals(m_name, comparand.m_name))
                return false;
            if (!object.Equals(m_clientLogLevel, comparand.m_clientLogLevel))
                return false;
            if (!object.Equals(m_expiration, comparand.m_expiration))
                return false;
            if (!object.Equals(m_renewInterval, comparand.m_renewInterval))
                return false;
            if (!object.Equals(m_firstWarning, comparand.m_firstWarning))
                return false;
            if (!object.Equals(m_finalWarning, comparand.m_finalWarning))
                return false;
            if (!object.Equals(m_removeExpiredApps, comparand.m_removeExpiredApps))
                return false;
            if (!object.Equals(m_delayRemove, comparand.m_delayRemove))
                return false;
            if (!object.Equals(m_manageShortcuts, comparand.m_manageShortcuts))
                return false;
            if (!object.Equals(m_dcRefresh, comparand.m_dcRefresh))
                return false;
            if (!object.Equals(m_dcRefreshInterval, comparand.m_dcRefreshInterval))
                return false;

            // This block runs when at least one side has an array. If only one side has an array,
            // the result is false. If both are null, the block is skipped and the arrays count as
            // equal.
            if (m_allowedGroups != null || comparand.m_allowedGroups != null)
            {
                if (m_allowedGroups == null)
                    return false;
                if (comparand.m_allowedGroups == null)
                    return false;
                if (m_allowedGroups.Length != comparand.m_allowedGroups.Length)
                    return false;
                // The arrays are compared as bags, not lists: each element must find its own
                // equal in the other array, in any order. Duplicates are counted, so
                // { a, a, b } does not equal { a, b, b }.
                bool[] matchedAllowedGroups = new bool[comparand.m_allowedGroups.Length];
                // Each element here claims the first unclaimed equal slot in the comparand. The
                // lengths are already equal, so when every element finds a slot, every comparand
                // slot has been claimed. Example: {a, b} against {b, a}: a claims slot 1, b claims
                // slot 0, and the result is true. The work grows with the square of the array
                // length.
                foreach (GroupPermission val in m_allowedGroups)
                {
                    bool elementMatch = false;
                    for (int j = 0; j < comparand.m_allowedGroups.Length; j++)
                    {
                        // Checking the matched flag first stops two equal elements on this side
                        // from both claiming the same element on the other side.
                        if (!matchedAllowedGroups[j] && ((GroupPermission)val).Equals(comparand.m_allowedGroups[j]))
                        {
                            matchedAllowedGroups[j] = true;
                            elementMatch = true;
                            break;
                        }
                    }
                    if (!elementMatch)
                        return false;
                }
            }
            // Uses the same multiset rule with NetTransport.Equals. That method looks only at the
            // transport string, so transports with the same string but different provider ids
            // match.
            if (m_transports != null || comparand.m_transports != null)
            {
                if (m_transports == null)
                    return false;
                if (comparand.m_transports == null)
                    return false;
                if (m_transports.Length != comparand.m_transports.Length)
                    return false;
                bool[] matchedTransports = new bool[comparand.m_transports.Length];
                foreach (NetTransport val in m_transports)
                {
                    bool elementMatch = false;
                    for (int j = 0; j < comparand.m_transports.Length; j++)
                    {
                        if (!matchedTransports[j] && ((NetTransport)val).Equals(comparand.m_transports[j]))
                        {
                            matchedTransports[j] = true;
                            elementMatch = true;
                            break;
                        }
                    }
                    if (!elementMatch)
                        return false;
                }
            }
            // Pipelines are matched with ProviderPipeline.Equals, which itself compares module
            // arrays as multisets, so this comparison goes two levels deep.
            if (m_pipelines != null || comparand.m_pipelines != null)
            {
                if (m_pipelines == null)
                    return false;
                if (comparand.m_pipelines == null)
                    return false;
                if (m_pipelines.Length != comparand.m_pipelines.Length)
                    return false;
                bool[] matchedPipelines = new bool[comparand.m_pipelines.Length];
                foreach (ProviderPipeline val in m_pipelines)
                {
                    bool elementMatch = false;
                    for (int j = 0; j < comparand.m_pipelines.Length; j++)
                    {
                        if (!matchedPipelines[j] && ((ProviderPipeline)val).Equals(comparand.m_pipelines[j]))
                        {
                            matchedPipelines[j] = true;
                            elementMatch = true;
                            break;
                        }
                    }
                    if (!elementMatch)
                        return false;
                }
            }
            // Reached only when every scalar matches and each pair of arrays is either both null
            // or a multiset match.
            return true;
        }

        /// <summary>
        /// The hash is built from the same fields that Equals compares, leaving out the arrays.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked makes products past int.MaxValue wrap around rather than throw. Providers
            // that differ only in their children or id get the same hash and rely on Equals to
            // tell them apart.
            unchecked
            {
                // Each step multiplies the running value by 31 and adds one field's hash. With a
                // null name, the first step gives 17 * 31 + 0 = 527.
                int hash = 17;
                hash = hash * 31 + (m_name == null ? 0 : m_name.GetHashCode());
                hash = hash * 31 + m_clientLogLevel.GetHashCode();
                hash = hash * 31 + m_expiration.GetHashCode();
                hash = hash * 31 + m_renewInterval.GetHashCode();
                hash = hash * 31 + m_firstWarning.GetHashCode();
                hash = hash * 31 + m_finalWarning.GetHashCode();
                hash = hash * 31 + m_removeExpiredApps.GetHashCode();
                hash = hash * 31 + m_delayRemove.GetHashCode();
                hash = hash * 31 + m_manageShortcuts.GetHashCode();
                hash = hash * 31 + m_dcRefresh.GetHashCode();
                hash = hash * 31 + m_dcRefreshInterval.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Returns true as soon as this object, or any child in the three arrays, reports dirty.
        /// Each pipeline also checks its modules, so a change to one module makes the whole
        /// provider dirty.
        /// </summary>
        public override bool isDirty()
        {
            if (base.isDirty())
                return true;

            // The public getters return the same array references as the fields, so this reads the
            // stored arrays.
            if (this.allowedGroups != null)
            {
                foreach (GroupPermission item in this.allowedGroups)
                {
                    if (item.isDirty())
                        return true;
                }
            }
            if (this.transports != null)
            {
                foreach (NetTransport item in this.transports)
                {
                    if (item.isDirty())
                        return true;
                }
            }
            if (this.pipelines != null)
            {
                foreach (ProviderPipeline item in this.pipelines)
                {
                    if (item.isDirty())
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Resets this object through the base class, then passes the reset to every child,
        /// including the modules under each pipeline. This follows the same path as isDirty.
        /// </summary>
        public override void SetUnmodifiedState()
        {
            base.SetUnmodifiedState();
            if (allowedGroups != null)
            {
                foreach (GroupPermission val in allowedGroups)
                {
                    val.SetUnmodifiedState();
                }
            }
            if (transports != null)
            {
                foreach (NetTransport val in transports)
                {
                    val.SetUnmodifiedState();
                }
            }
            if (pipelines != null)
            {
                foreach (ProviderPipeline val in pipelines)
                {
                    val.SetUnmodifiedState();
                }
            }
        }

        /// <summary>
        /// Runs the array constraint check for m_allowedGroups before changing anything, so if that
        /// check throws, the array is left as it was. The array then grows by one with the new item
        /// at the end: adding to a two-item array builds a three-item array whose slot 2 holds
        /// newItem. A reference taken earlier from allowedGroups still points at the old, shorter
        /// array. Unlike the setters, this method makes no Modify call.
        /// </summary>
        public void AddGroupPermission(GroupPermission newItem)
        {
            Type t = typeof(Provider);
            ArrayConstraintAttribute.CheckFieldArrayAdd(this, t, "m_allowedGroups", newItem);
            // A null array becomes a one-element array, so the first add needs no prior setup.
            if (m_allowedGroups == null)
            {
                m_allowedGroups = new GroupPermission[1];
                m_allowedGroups[0] = newItem;
            }
            else
            {
                // A fresh array is built instead of resizing in place. The field is reassigned
                // only after every old item has been copied.
                GroupPermission[] tmp = new GroupPermission[m_allowedGroups.Length + 1];
                int i = 0;
                foreach (GroupPermission item in m_allowedGroups)
                {
                    tmp[i] = item;
                    i++;
                }
                tmp[tmp.Length - 1] = newItem;
                m_allowedGroups = tmp;
            }
        }

        /// <summary>
        /// Same grow-by-one append as AddGroupPermission, checked against m_transports. That field
        /// carries no constraint attributes in this class.
        /// </summary>
        public void AddNetTransport(NetTransport newItem)
        {
            Type t = typeof(Provider);
            ArrayConstraintAttribute.CheckFieldArrayAdd(this, t, "m_transports", newItem);
            if (m_transports == null)
            {
                m_transports = new NetTransport[1];
                m_transports[0] = newItem;
            }
            else
            {
                NetTransport[] tmp = new NetTransport[m_transports.Length + 1];
                int i = 0;
                foreach (NetTransport item in m_transports)
                {
                    tmp[i] = item;
                    i++;
                }
                tmp[tmp.Length - 1] = newItem;
                m_transports = tmp;
            }
        }

        /// <summary>
        /// Same append pattern for pipelines. Each call copies the whole array, so adding n items
        /// one at a time copies on the order of n squared elements.
        /// </summary>
        public void AddProviderPipeline(ProviderPipeline newItem)
        {
            Type t = typeof(Provider);
            ArrayConstraintAttribute.CheckFieldArrayAdd(this, t, "m_pipelines", newItem);
            if (m_pipelines == null)
            {
                m_pipelines = new ProviderPipeline[1];
                m_pipelines[0] = newItem;
            }
            else
            {
                ProviderPipeline[] tmp = new ProviderPipeline[m_pipelines.Length + 1];
                int i = 0;
                foreach (ProviderPipeline item in m_pipelines)
                {
                    tmp[i] = item;
                    i++;
                }
                tmp[tmp.Length - 1] = newItem;
                m_pipelines = tmp;
            }
        }

        /// <summary>
        /// Carries no constraint attributes. It is copied by Clone but left out of Equals and
        /// GetHashCode.
        /// </summary>
        private int m_providerId;

        /// <summary>
        /// Limited to 64 characters and required. It is the first field compared by Equals and the
        /// first hashed by GetHashCode.
        /// </summary>
        [StringMaxLengthConstraint(64), RequiredConstraint]
        private string m_name;

        /// <summary>
        /// A byte, so only values 0 to 255 can ever reach the constraint check.
        /// </summary>
        [RequiredConstraint, DefaultValue((byte)0)]
        private byte m_clientLogLevel;

        /// <summary>
        /// The field is a short, so the upper bound 32767 equals short.MaxValue. Only the lower
        /// bound of 1 narrows what the setter accepts. The default is 14.
        /// </summary>
        [IntegerRangeConstraint(1, 32767), RequiredConstraint, DefaultValue((short)14)]
        private short m_expiration;

        /// <summary>
        /// A lower bound of 0 with short.MaxValue on top means every non-negative short passes. The
        /// default is 24; firstWarning below uses the same limits and default.
        /// </summary>
        [IntegerRangeConstraint(0, 32767), RequiredConstraint, DefaultValue((short)24)]
        private short m_renewInterval;

        [IntegerRangeConstraint(0, 32767), RequiredConstraint, DefaultValue((short)24)]
        private short m_firstWarning;

        /// <summary>
        /// A lower bound of 1 with a default of 30. This is the same range as m_expiration but a
        /// different default.
        /// </summary>
        [IntegerRangeConstraint(1, 32767), RequiredConstraint, DefaultValue((short)30)]
        private short m_finalWarning;

        [RequiredConstraint, DefaultValue(false)]
        private bool m_removeExpiredApps;

        /// <summary>
        /// Unlike the other numeric settings, this one is not marked required. The constructor
        /// presets it to short.MinValue before defaults are applied.
        /// </summary>
        [IntegerRangeConstraint(1, 32767), DefaultValue((short)1)]
        private short m_delayRemove;

        [RequiredConstraint, DefaultValue(true)]
        private bool m_manageShortcuts;

        [DefaultValue(true), RequiredConstraint]
        private bool m_dcRefresh;

        /// <summary>
        /// Has no constraint or default attribute. The constructor presets it to int.MinValue.
        /// </summary>
        private int m_dcRefreshInterval;

        /// <summary>
        /// These attributes require the array to be non-empty, and its items to have distinct
        /// m_groupRef values. The setter and AddGroupPermission name this field by the string
        /// "m_allowedGroups", so renaming it means changing those literals too.
        /// </summary>
        [ArrayMustNotBeEmpty(typeof(ProviderMustHaveAssociatedUserGroups)),
        ArrayFieldMustBeUnique("m_groupRef",
        typeof(DuplicateProviderAccessGroupRefException))]
        private GroupPermission[] m_allowedGroups;

        /// <summary>
        /// Has no constraint attributes. Item order does not matter to Equals.
        /// </summary>
        private NetTransport[] m_transports;

        private ProviderPipeline[] m_pipelines;

        /// <summary>
        /// Every setter in this file follows one order: check the value against its field, assign
        /// it, then call Modify. If CheckFieldValue throws, the field keeps its old value and
        /// Modify is not reached.
        /// </summary>
        public String name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                // The field is named by a string, so renaming m_name requires updating this
                // literal as well.
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_name", value);
                this.m_name = value;
                this.Modify();
            }
        }

        public byte clientLogLevel
        {
            get
            {
                return this.m_clientLogLevel;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_clientLogLevel", value);
                this.m_clientLogLevel = value;
                this.Modify();
            }
        }

        /// <summary>
        /// Values below 1 are handed to CheckFieldValue along with the field's declared range of
        /// 1..32767.
        /// </summary>
        public short expiration
        {
            get
            {
                return this.m_expiration;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_expiration", value);
                this.m_expiration = value;
                this.Modify();
            }
        }

        public short renewInterval
        {
            get
            {
                return this.m_renewInterval;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_renewInterval", value);
                this.m_renewInterval = value;
                this.Modify();
            }
        }

        public short firstWarning
        {
            get
            {
                return this.m_firstWarning;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_firstWarning", value);
                this.m_firstWarning = value;
                this.Modify();
            }
        }

        public short finalWarning
        {
            get
            {
                return this.m_finalWarning;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_finalWarning", value);
                this.m_finalWarning = value;
                this.Modify();
            }
        }

        public bool removeExpiredApps
        {
            get
            {
                return this.m_removeExpiredApps;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_removeExpiredApps", value);
                this.m_removeExpiredApps = value;
                this.Modify();
            }
        }

        /// <summary>
        /// The constructor writes short.MinValue to the field directly, so that preset never goes
        /// through this check. Only values assigned through the property are checked.
        /// </summary>
        public short delayRemove
        {
            get
            {
                return this.m_delayRemove;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_delayRemove", value);
                this.m_delayRemove = value;
                this.Modify();
            }
        }

        public bool manageShortcuts
        {
            get
            {
                return this.m_manageShortcuts;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_manageShortcuts", value);
                this.m_manageShortcuts = value;
                this.Modify();
            }
        }

        public bool dcRefresh
        {
            get
            {
                return this.m_dcRefresh;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_dcRefresh", value);
                this.m_dcRefresh = value;
                this.Modify();
            }
        }

        /// <summary>
        /// Any int is passed to CheckFieldValue, because m_dcRefreshInterval declares no range.
        /// </summary>
        public int dcRefreshInterval
        {
            get
            {
                return this.m_dcRefreshInterval;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_dcRefreshInterval", value);
                this.m_dcRefreshInterval = value;
                this.Modify();
            }
        }

        /// <summary>
        /// Returns the stored array, not a copy. Writing into one of its slots changes this
        /// provider without going through CheckFieldValue, the uniqueness rule on m_groupRef, or
        /// Modify.
        /// </summary>
        public GroupPermission[] allowedGroups
        {
            get
            {
                return this.m_allowedGroups;
            }
            set
            {
                // A whole replacement array is checked here as one value, unlike
                // AddGroupPermission, which checks one new item.
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_allowedGroups", value);
                this.m_allowedGroups = value;
                this.Modify();
            }
        }

        /// <summary>
        /// As with allowedGroups, the getter hands out the stored array itself.
        /// </summary>
        public NetTransport[] transports
        {
            get
            {
                return this.m_transports;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_transports", value);
                this.m_transports = value;
                this.Modify();
            }
        }

        /// <summary>
        /// Returns the stored pipeline array. Changing a pipeline reached through it still shows up
        /// in isDirty, because isDirty asks each pipeline.
        /// </summary>
        public ProviderPipeline[] pipelines
        {
            get
            {
                return this.m_pipelines;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_pipelines", value);
                this.m_pipelines = value;
                this.Modify();
            }
        }

        /// <summary>
        /// Its field is declared first but its property last. It still checks the value and calls
        /// Modify like the others.
        /// </summary>
        public int providerId
        {
            get
            {
                return m_providerId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(Provider), "m_providerId", value);
                m_providerId = value;
                Modify();
            }
        }
    }

    /// <summary>
    /// One group entry owned by a provider. Equals and GetHashCode use m_groupRef, m_domainId and
    /// m_displayName. The two id fields are copied by Clone but ignored in comparisons.
    /// </summary>
    [Serializable]
    public class GroupPermission : BusinessObject, ICloneable
    {
        /// <summary>
        /// No presets here, so the int fields start at 0 and the strings at null. None of this
        /// class's fields declares a DefaultValue attribute.
        /// </summary>
        public GroupPermission()
        {
            DefaultValue.ApplyFieldDefaults(this);
        }

        public virtual object Clone()
        {
            GroupPermission copy = new GroupPermission();
            this.Clone(copy);
            return copy;
        }

        /// <summary>
        /// There are no child arrays, so this is a flat field-by-field copy through SmartClone.
        /// </summary>
        public void Clone(GroupPermission copy)
        {
            copy.m_state = m_state;
            copy.m_groupPermissionId = (int)SmartClone(m_groupPermissionId);
            copy.m_providerId = (int)SmartClone(m_providerId);
            copy.m_groupRef = (string)SmartClone(m_groupRef);
            copy.m_domainId = (int)SmartClone(m_domainId);
            copy.m_displayName = (string)SmartClone(m_displayName);
        }

        /// <summary>
        /// Two entries with the same group reference, domain and display name are equal even if
        /// their ids or owning providers differ. Provider's uniqueness rule looks only at
        /// m_groupRef. Two entries can therefore be unequal here yet still share a groupRef, when
        /// only the domain or display name differs.
        /// </summary>
        public override bool Equals(object other)
        {
            // System.Type is a reference type so in keeping with the rules,
            // we need to check null.
            if (other == null || other.GetType() != typeof(GroupPermission))
                return false;

            GroupPermission comparand = (GroupPermission)other;
            if (!object.Equals(m_groupRef, comparand.m_groupRef))
                return false;
            if (!object.Equals(m_domainId, comparand.m_domainId))
                return false;
            if (!object.Equals(m_displayName, comparand.m_displayName))
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Example: a null groupRef, domainId 5 and a null displayName give 17*31+0 = 527,
                // then 527*31+5 = 16342, then 16342*31+0 = 506602.
                int hash = 17;
                hash = hash * 31 + (m_groupRef == null ? 0 : m_groupRef.GetHashCode());
                hash = hash * 31 + m_domainId.GetHashCode();
                hash = hash * 31 + (m_displayName == null ? 0 : m_displayName.GetHashCode());
                return hash;
            }
        }

        private int m_groupPermissionId;

        [RequiredConstraint]
        private int m_providerId;

        /// <summary>
        /// Up to 256 characters and required. Provider's allowedGroups uniqueness rule is keyed on
        /// this field.
        /// </summary>
        [StringMaxLengthConstraint(256), RequiredConstraint]
        private string m_groupRef;

        [RequiredConstraint]
        private int m_domainId;

        /// <summary>
        /// Optional, yet it is part of Equals and GetHashCode. Changing only the display name makes
        /// two otherwise identical entries unequal.
        /// </summary>
        private string m_displayName;

        public int domainId
        {
            get
            {
                return this.m_domainId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(GroupPermission), "m_domainId", value);
                this.m_domainId = value;
                this.Modify();
            }
        }

        public String displayName
        {
            get
            {
                return this.m_displayName;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(GroupPermission), "m_displayName", value);
                this.m_displayName = value;
                this.Modify();
            }
        }

        /// <summary>
        /// Changing this through the setter does not re-run the owning Provider's uniqueness check.
        /// That check is run by the Provider's own setter and AddGroupPermission.
        /// </summary>
        public string groupRef
        {
            get
            {
                return this.m_groupRef;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(GroupPermission), "m_groupRef", value);
                this.m_groupRef = value;
                this.Modify();
            }
        }

        public int providerId
        {
            get
            {
                return m_providerId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(GroupPermission), "m_providerId", value);
                m_providerId = value;
                Modify();
            }
        }

        public int groupPermissionId
        {
            get
            {
                return m_groupPermissionId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(GroupPermission), "m_groupPermissionId", value);
                m_groupPermissionId = value;
                Modify();
            }
        }
    }

    /// <summary>
    /// A single transport entry of a provider. Clone copies both fields, while Equals and
    /// GetHashCode use the transport string alone.
    /// </summary>
    [Serializable]
    public class NetTransport : BusinessObject, ICloneable
    {
        public NetTransport()
        {
            DefaultValue.ApplyFieldDefaults(this);
        }

        public virtual object Clone()
        {
            NetTransport copy = new NetTransport();
            this.Clone(copy);
            return copy;
        }

        /// <summary>
        /// Copies the provider id along with the transport string, even though Equals ignores the
        /// id.
        /// </summary>
        public void Clone(NetTransport copy)
        {
            copy.m_state = m_state;
            copy.m_providerId = (int)SmartClone(m_providerId);
            copy.m_netTransport = (string)SmartClone(m_netTransport);
        }

        /// <summary>
        /// Only the transport string is compared; the provider id is left out.
        /// </summary>
        public override bool Equals(object other)
        {
            // System.Type is a reference type so in keeping with the rules,
            // we need to check null.
            if (other == null || other.GetType() != typeof(NetTransport))
                return false;

            NetTransport comparand = (NetTransport)other;
            if (!object.Equals(m_netTransport, comparand.m_netTransport))
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Hashes the same single field that Equals compares, so the two stay consistent. A
            // null transport hashes to 0.
            return (m_netTransport == null) ? 0 : m_netTransport.GetHashCode();
        }

        /// <summary>
        /// The default "TCP,INLINE" is 10 characters long, the same number given to
        /// StringMaxLengthConstraint.
        /// </summary>
        [RequiredConstraint, StringMaxLengthConstraint(10), DefaultValue("TCP,INLINE")]
        private string m_netTransport;

        [RequiredConstraint]
        private int m_providerId;

        public String netTransport
        {
            get
            {
                return this.m_netTransport;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(NetTransport), "m_netTransport", value);
                this.m_netTransport = value;
                this.Modify();
            }
        }

        public int providerId
        {
            get
            {
                return m_providerId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(NetTransport), "m_providerId", value);
                m_providerId = value;
                Modify();
            }
        }
    }

    /// <summary>
    /// Middle level of the tree: belongs to a provider and owns an array of modules. It passes
    /// Clone, Equals, isDirty and SetUnmodifiedState on to those modules the same way Provider does
    /// for its children.
    /// </summary>
    [Serializable]
    public class ProviderPipeline : BusinessObject, ICloneable
    {
        /// <summary>
        /// Both ids start at int.MinValue before ApplyFieldDefaults. Neither field has a
        /// DefaultValue attribute, and m_pipelineId is left at 0.
        /// </summary>
        public ProviderPipeline()
        {
            m_providerId = int.MinValue;
            m_serverId = int.MinValue;
            DefaultValue.ApplyFieldDefaults(this);
        }

        public virtual object Clone()
        {
            ProviderPipeline copy = new ProviderPipeline();
            this.Clone(copy);
            return copy;
        }

        /// <summary>
        /// Same per-element array rebuild as Provider.Clone. The module elements, including derived
        /// module types, each pass through SmartClone.
        /// </summary>
        public void Clone(ProviderPipeline copy)
        {
            copy.m_state = m_state;
            copy.m_pipelineId = (int)SmartClone(m_pipelineId);
            copy.m_pipelineType = (string)SmartClone(m_pipelineType);
            copy.m_providerId = (int)SmartClone(m_providerId);
            copy.m_serverId = (int)SmartClone(m_serverId);
            if (m_modules != null)
            {
                copy.m_modules = new ProviderModule[m_modules.Length];
                int i = 0;
                foreach (ProviderModule item in m_modules)
                {
                    copy.m_modules[i] = (ProviderModule)SmartClone(item);
                    i++;
                }
            }
            else
            {
                copy.m_modules = null;
            }

        }

        /// <summary>
        /// Two pipelines are equal when their types match and their module arrays are multisets of
        /// equal modules. The pipeline, provider and server ids are ignored. Array order is
        /// ignored, but ProviderModule.Equals compares sortOrder, so the declared ordering still
        /// counts.
        /// </summary>
        public override bool Equals(object other)
        {
            // System.Type is a reference type so in keeping with the rules,
            // we need to check null.
            if (other == null || other.GetType() != typeof(ProviderPipeline))
                return false;

            ProviderPipeline comparand = (ProviderPipeline)other;
            if (!object.Equals(m_pipelineType, comparand.m_pipelineType))
                return false;
            if (m_modules != null || comparand.m_modules != null)
            {
                if (m_modules == null)
                    return false;
                if (comparand.m_modules == null)
                    return false;
                if (m_modules.Length != comparand.m_modules.Length)
                    return false;
                // Uses the same claim-once matching as Provider.Equals. Each module's Equals
                // demands the exact same runtime type, so a MeteringModule never matches a plain
                // ProviderModule or a LicensingModule.
                bool[] matchedModules = new bool[comparand.m_modules.Length];
                foreach (ProviderModule val in m_modules)
                {
                    bool elementMatch = false;
                    for (int j = 0; j < comparand.m_modules.Length; j++)
                    {
                        if (!matchedModules[j] && ((ProviderModule)val).Equals(comparand.m_modules[j]))
                        {
                            matchedModules[j] = true;
                            elementMatch = true;
                            break;
                        }
                    }
                    if (!elementMatch)
                        return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Hashes only pipelineType, which Equals always compares, so equal pipelines get equal
            // hashes.
            return (m_pipelineType == null) ? 0 : m_pipelineType.GetHashCode();
        }

        /// <summary>
        /// Reports dirty when the base state or any module is dirty. Provider.isDirty calls this
        /// for each pipeline, so module changes reach the top.
        /// </summary>
        public override bool isDirty()
        {
            if (base.isDirty())
                return true;

            if (this.modules != null)
            {
                foreach (ProviderModule item in this.modules)
                {
                    if (item.isDirty())
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Resets this pipeline through the base class and then each module, matching the walk in
        /// isDirty.
        /// </summary>
        public override void SetUnmodifiedState()
        {
            base.SetUnmodifiedState();
            if (modules != null)
            {
                foreach (ProviderModule val in modules)
                {
                    val.SetUnmodifiedState();
                }
            }
        }

        /// <summary>
        /// Grow-by-one append, checked against the distinct-m_sortOrder rule on m_modules. New
        /// modules always go at the end, so array position need not follow sortOrder.
        /// </summary>
        public void AddProviderModule(ProviderModule newItem)
        {
            Type t = typeof(ProviderPipeline);
            ArrayConstraintAttribute.CheckFieldArrayAdd(this, t, "m_modules", newItem);
            if (m_modules == null)
            {
                m_modules = new ProviderModule[1];
                m_modules[0] = newItem;
            }
            else
            {
                ProviderModule[] tmp = new ProviderModule[m_modules.Length + 1];
                int i = 0;
                foreach (ProviderModule item in m_modules)
                {
                    tmp[i] = item;
                    i++;
                }
                tmp[tmp.Length - 1] = newItem;
                m_modules = tmp;
            }
        }

        private int m_pipelineId;

        private int m_providerId;

        private int m_serverId;

        /// <summary>
        /// Items must have distinct m_sortOrder values. The attribute names that field by string,
        /// so renaming it in ProviderModule breaks the match.
        /// </summary>
        [ArrayFieldMustBeUnique("m_sortOrder", typeof(DuplicateModuleSortOrderException))]
        private ProviderModule[] m_modules;

        /// <summary>
        /// Limited to 10 characters and required. It is the only scalar field Equals and
        /// GetHashCode use.
        /// </summary>
        [StringMaxLengthConstraint(10), RequiredConstraint]
        private string m_pipelineType;

        public int providerId
        {
            get
            {
                return this.m_providerId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(ProviderPipeline), "m_providerId", value);
                this.m_providerId = value;
                this.Modify();
            }
        }

        public int serverId
        {
            get
            {
                return this.m_serverId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(ProviderPipeline), "m_serverId", value);
                this.m_serverId = value;
                this.Modify();
            }
        }

        public String pipelineType
        {
            get
            {
                return this.m_pipelineType;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(ProviderPipeline), "m_pipelineType", value);
                this.m_pipelineType = value;
                this.Modify();
            }
        }

        /// <summary>
        /// Returns the stored module array. Writing into its slots bypasses the sortOrder
        /// uniqueness rule and Modify.
        /// </summary>
        public ProviderModule[] modules
        {
            get
            {
                return this.m_modules;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(ProviderPipeline), "m_modules", value);
                this.m_modules = value;
                this.Modify();
            }
        }

        public int pipelineId
        {
            get
            {
                return m_pipelineId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(ProviderPipeline), "m_pipelineId", value);
                m_pipelineId = value;
                Modify();
            }
        }
    }

    /// <summary>
    /// Base module type held by pipelines. Accept sends each instance to a visitor. The subclasses
    /// add their own fields, and copy the inherited ones through Clone(ProviderModule).
    /// </summary>
    [Serializable]
    public class ProviderModule : BusinessObject, ICloneable
    {
        /// <summary>
        /// Setting m_libraryFile to null repeats the value a new object already has, and it runs
        /// before ApplyFieldDefaults.
        /// </summary>
        public ProviderModule()
        {
            m_libraryFile = null;
            DefaultValue.ApplyFieldDefaults(this);
        }

        /// <summary>
        /// Overload choice happens at compile time on the static type of this. Each subclass
        /// therefore repeats this override, so that a Visit overload for its own type is chosen
        /// where one exists.
        /// </summary>
        public virtual void Accept(IProviderModuleVisitor visitor)
        {
            visitor.Visit(this);
        }

        public virtual object Clone()
        {
            ProviderModule copy = new ProviderModule();
            this.Clone(copy);
            return copy;
        }

        /// <summary>
        /// Takes a ProviderModule, so the subclass Clone overloads call it through base.Clone(copy)
        /// to copy the inherited fields into their own copies.
        /// </summary>
        public void Clone(ProviderModule copy)
        {
            copy.m_state = m_state;
            copy.m_moduleId = (int)SmartClone(m_moduleId);
            copy.m_pipelineId = (int)SmartClone(m_pipelineId);
            copy.m_moduleType = (string)SmartClone(m_moduleType);
            copy.m_sortOrder = (short)SmartClone(m_sortOrder);
            copy.m_libraryFile = (string)SmartClone(m_libraryFile);
        }

        /// <summary>
        /// Compares module type, sortOrder and library file; the module and pipeline ids are not
        /// compared. The exact-type test rejects subclass instances, and each subclass supplies its
        /// own Equals.
        /// </summary>
        public override bool Equals(object other)
        {
            // System.Type is a reference type so in keeping with the rules,
            // we need to check null.
            if (other == null || other.GetType() != typeof(ProviderModule))
                return false;

            ProviderModule comparand = (ProviderModule)other;
            if (!object.Equals(m_moduleType, comparand.m_moduleType))
                return false;
            if (!object.Equals(m_sortOrder, comparand.m_sortOrder))
                return false;
            if (!object.Equals(m_libraryFile, comparand.m_libraryFile))
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                // Uses the same three fields as Equals, with null strings contributing 0. For
                // example, a null type with sortOrder 2 gives 17*31+0 = 527, then 527*31+2 =
                // 16339.
                hash = hash * 31 + (m_moduleType == null ? 0 : m_moduleType.GetHashCode());
                hash = hash * 31 + m_sortOrder.GetHashCode();
                hash = hash * 31 + (m_libraryFile == null ? 0 : m_libraryFile.GetHashCode());
                return hash;
            }
        }

        private int m_moduleId;

        [RequiredConstraint]
        private int m_pipelineId;

        [StringMaxLengthConstraint(10), RequiredConstraint]
        private string m_moduleType;

        /// <summary>
        /// Required. Uniqueness within one pipeline is declared on ProviderPipeline.m_modules, not
        /// here.
        /// </summary>
        [RequiredConstraint]
        private short m_sortOrder;

        /// <summary>
        /// Optional, up to 512 characters. It is part of Equals and GetHashCode.
        /// </summary>
        [StringMaxLengthConstraint(512)]
        private string m_libraryFile;

        public String libraryFile
        {
            get
            {
                return this.m_libraryFile;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(ProviderModule), "m_libraryFile", value);
                this.m_libraryFile = value;
                this.Modify();
            }
        }

        public int pipelineId
        {
            get
            {
                return m_pipelineId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(ProviderModule), "m_pipelineId", value);
                m_pipelineId = value;
                Modify();
            }
        }

        public String moduleType
        {
            get
            {
                return this.m_moduleType;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(ProviderModule), "m_moduleType", value);
                this.m_moduleType = value;
                this.Modify();
            }
        }

        public short sortOrder
        {
            get
            {
                return this.m_sortOrder;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(ProviderModule), "m_sortOrder", value);
                this.m_sortOrder = value;
                this.Modify();
            }
        }

        public int moduleId
        {
            get
            {
                return m_moduleId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(ProviderModule), "m_moduleId", value);
                m_moduleId = value;
                Modify();
            }
        }
    }

    /// <summary>
    /// A module with a meter method and a data source id. Clone copies the inherited fields first
    /// and then its own. Accept passes this object to the visitor as a MeteringModule.
    /// </summary>
    [Serializable]
    public class MeteringModule : ProviderModule
    {
        /// <summary>
        /// The base constructor runs first, including its own ApplyFieldDefaults call. This
        /// constructor then presets its own fields and calls ApplyFieldDefaults again on the same
        /// object.
        /// </summary>
        public MeteringModule()
        {
            m_meterMethod = null;
            m_dataSourceId = int.MinValue;
            DefaultValue.ApplyFieldDefaults(this);
        }

        /// <summary>
        /// Calling visitor.Visit from inside this class binds with this typed as MeteringModule.
        /// </summary>
        public override void Accept(IProviderModuleVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Creates a MeteringModule. this.Clone(copy) binds to the more specific
        /// Clone(MeteringModule) overload, so this class's fields are copied along with the
        /// inherited ones.
        /// </summary>
        public override object Clone()
        {
            MeteringModule copy = new MeteringModule();
            this.Clone(copy);
            return copy;
        }

        /// <summary>
        /// base.Clone(copy) fills the inherited fields and sets m_state again; this class's own
        /// fields are copied afterwards.
        /// </summary>
        public void Clone(MeteringModule copy)
        {
            copy.m_state = m_state;
            base.Clone(copy);
            copy.m_moduleId = (int)SmartClone(m_moduleId);
            copy.m_meterMethod = (string)SmartClone(m_meterMethod);
            copy.m_dataSourceId = (int)SmartClone(m_dataSourceId);
        }

        /// <summary>
        /// Compares only meterMethod and dataSourceId. Inherited fields such as moduleType,
        /// sortOrder and libraryFile do not take part here.
        /// </summary>
        public override bool Equals(object other)
        {
            // System.Type is a reference type so in keeping with the rules,
            // we need to check null.
            if (other == null || other.GetType() != typeof(MeteringModule))
                return false;

            MeteringModule comparand = (MeteringModule)other;
            if (!object.Equals(m_meterMethod, comparand.m_meterMethod))
                return false;
            if (!object.Equals(m_dataSourceId, comparand.m_dataSourceId))
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                // Uses the same two fields as Equals. With a null meter method and dataSourceId 0,
                // the result is (17*31+0)*31+0 = 16337.
                hash = hash * 31 + (m_meterMethod == null ? 0 : m_meterMethod.GetHashCode());
                hash = hash * 31 + m_dataSourceId.GetHashCode();
                return hash;
            }
        }

        [RequiredConstraint]
        private int m_moduleId;

        /// <summary>
        /// Optional and up to 10 characters. The constructor sets it to null before defaults are
        /// applied.
        /// </summary>
        [StringMaxLengthConstraint(10)]
        private string m_meterMethod;

        /// <summary>
        /// Has no attributes. The constructor presets it to int.MinValue, the same marker the
        /// pipeline ids use.
        /// </summary>
        private int m_dataSourceId;

        public String meterMethod
        {
            get
            {
                return this.m_meterMethod;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(MeteringModule), "m_meterMethod", value);
                this.m_meterMethod = value;
                this.Modify();
            }
        }

        public int dataSourceId
        {
            get
            {
                return this.m_dataSourceId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(MeteringModule), "m_dataSourceId", value);
                this.m_dataSourceId = value;
                this.Modify();
            }
        }

        public int moduleId
        {
            get
            {
                return m_moduleId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(MeteringModule), "m_moduleId", value);
                m_moduleId = value;
                Modify();
            }
        }
    }

    /// <summary>
    /// A module with a licensing method. Clone, Accept and Equals follow the same layout as
    /// MeteringModule.
    /// </summary>
    [Serializable]
    public class LicensingModule : ProviderModule
    {
        /// <summary>
        /// Runs after the base constructor has already applied defaults. m_licMethod is set to null
        /// and defaults are applied a second time.
        /// </summary>
        public LicensingModule()
        {
            m_licMethod = null;
            DefaultValue.ApplyFieldDefaults(this);
        }

        /// <summary>
        /// Repeating the override lets visitor.Visit bind with this typed as LicensingModule.
        /// </summary>
        public override void Accept(IProviderModuleVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override object Clone()
        {
            LicensingModule copy = new LicensingModule();
            this.Clone(copy);
            return copy;
        }

        /// <summary>
        /// Inherited fields come from base.Clone(copy). Then this class's module id and licensing
        /// method are copied.
        /// </summary>
        public void Clone(LicensingModule copy)
        {
            copy.m_state = m_state;
            base.Clone(copy);
            copy.m_moduleId = (int)SmartClone(m_moduleId);
            copy.m_licMethod = (string)SmartClone(m_licMethod);
        }

        /// <summary>
        /// Only the licensing method is compared. Two licensing modules with different sortOrder or
        /// library file are still equal.
        /// </summary>
        public override bool Equals(object other)
        {
            // System.Type is a reference type so in keeping with the rules,
            // we need to check null.
            if (other == null || other.GetType() != typeof(LicensingModule))
                return false;

            LicensingModule comparand = (LicensingModule)other;
            if (!object.Equals(m_licMethod, comparand.m_licMethod))
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Hashes the single field that Equals compares, giving 0 for a null method.
            return (m_licMethod == null) ? 0 : m_licMethod.GetHashCode();
        }

        /// <summary>
        /// Optional, up to 10 characters.
        /// </summary>
        [StringMaxLengthConstraint(10)]
        private string m_licMethod;

        [RequiredConstraint]
        private int m_moduleId;

        public String licMethod
        {
            get
            {
                return this.m_licMethod;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(LicensingModule), "m_licMethod", value);
                this.m_licMethod = value;
                this.Modify();
            }
        }

        public int moduleId
        {
            get
            {
                return m_moduleId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof(LicensingModule), "m_moduleId", value);
                m_moduleId = value;
                Modify();
            }
        }
    }


}
