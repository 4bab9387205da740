/*
 * Holds a named provider record made of an id, a name, a byte setting, four short settings, a flag
 * and a removal delay, all kept as a business object. The constructor fills the fields from their
 * DefaultValue attributes. Each property setter checks the value against that field's range,
 * length and required attributes, stores it and calls Modify. Clone copies the change state and
 * all nine fields into a freshly constructed instance. Equals and GetHashCode work over the same
 * eight fields and leave the id out.
 */
using System;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects
{
    /// <summary>
    /// Provider policy summary. Defaults come from the DefaultValue attributes, and every setter
    /// enforces the range and required checks before marking the record modified.
    /// </summary>
    [Serializable]
    public class ProviderSummary : BusinessObject, ICloneable
    {
        /// <summary>
        /// The id carries no constraint or default. It is also left out of GetHashCode, so two
        /// summaries that differ only here hash alike as well as comparing equal.
        /// </summary>
        private int m_providerId;
        /// <summary>
        /// A name of 65 characters is rejected by the name setter, and so is a missing name,
        /// because of the required constraint.
        /// </summary>
        [RequiredConstraint]
        [StringMaxLengthConstraint(64)]
        private string m_name;
        /// <summary>
        /// Default 0. No range attribute is declared, so only the required check applies to this
        /// byte.
        /// </summary>
        [RequiredConstraint]
        [Common.DefaultValue((byte) 0)]
        private byte m_clientLogLevel;
        /// <summary>
        /// Required value from 1 to 32767, default 14. Zero is rejected, unlike renewInterval and
        /// firstWarning.
        /// </summary>
        [IntegerRangeConstraint(1, 32767)]
        [RequiredConstraint]
        [Common.DefaultValue((short) 14)]
        private short m_expiration;

        /// <summary>
        /// Range 0 to 32767, so 0 is allowed; default 24.
        /// </summary>
        [IntegerRangeConstraint(0, 32767)]
        [Common.DefaultValue((short) 24)]
        [RequiredConstraint]
        private short m_renewInterval;
        /// <summary>
        /// Same range and default as renewInterval. A negative short such as -1 is rejected by the
        /// setter.
        /// </summary>
        [IntegerRangeConstraint(0, 32767)]
        [Common.DefaultValue((short) 24)]
        [RequiredConstraint]
        private short m_firstWarning;
        /// <summary>
        /// Lower bound 1; default 30.
        /// </summary>
        [IntegerRangeConstraint(1, 32767)]
        [Common.DefaultValue((short) 30)]
        [RequiredConstraint]
        private short m_finalWarning;
        /// <summary>
        /// Required, with default false. It enters the hash as 1 or 0.
        /// </summary>
        [RequiredConstraint]
        [Common.DefaultValue(false)]
        private bool m_removeExpiredApps;
        /// <summary>
        /// Default 1, range 1 to 32767, with no required constraint. The constructor sets
        /// Int16.MinValue first, which lies outside the range.
        /// </summary>
        [Common.DefaultValue((short) 1)]
        [IntegerRangeConstraint(1, 32767)]
        private short m_delayRemove;

        /// <summary>
        /// delayRemove is set to Int16.MinValue, then ApplyFieldDefaults runs. If the attribute
        /// default is applied, the field ends as 1; only a value passed through the setter is
        /// range-checked.
        /// </summary>
        public ProviderSummary()
        {
            // Sql-Column default value Overrides:
            m_delayRemove = Int16.MinValue;
            Common.DefaultValue.ApplyFieldDefaults(this);
        }

        public virtual object Clone()
        {
            // The copy is built through the public constructor, and the typed Clone then replaces
            // every default it applied.
            ProviderSummary copy = new ProviderSummary();
            Clone(copy);
            return copy;
        }

        /// <summary>
        /// Copies the state and all nine fields. A new policy field must be added here.
        /// </summary>
        public void Clone(ProviderSummary copy)
        {
            // Base-class fields
            copy.m_state = this.m_state;
            // Fields
            copy.m_providerId = (int) SmartClone(m_providerId);
            copy.m_name = (string) SmartClone(m_name);
            copy.m_clientLogLevel = (byte) SmartClone(m_clientLogLevel);
            copy.m_expiration = (short) SmartClone(m_expiration);
            copy.m_renewInterval = (short) SmartClone(m_renewInterval);
            copy.m_firstWarning = (short) SmartClone(m_firstWarning);
            copy.m_finalWarning = (short) SmartClone(m_finalWarning);
            copy.m_removeExpiredApps = (bool) SmartClone(m_removeExpiredApps);
            // Clone assigns fields directly and does not go through the setters. An out-of-range
            // value held by the source, such as Int16.MinValue in delayRemove, therefore carries
            // over to the copy unchecked.
            copy.m_delayRemove = (short) SmartClone(m_delayRemove);
        }

        /// <summary>
        /// Exact type, field by field. providerId is excluded, so identical policies with different
        /// ids compare equal.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null || other.GetType() != typeof (ProviderSummary))
                return false;
            ProviderSummary that = (ProviderSummary) other;
            #region Field Comparison
            // Object.Equals handles null names: two nulls are equal, one null is not, and
            // otherwise string equality decides.
            if (!Object.Equals(this.m_name, that.m_name))
                return false;
            // For the byte, short and bool fields Object.Equals compares values, so two summaries
            // each holding 14 in expiration match on that field.
            if (!Object.Equals(this.m_clientLogLevel, that.m_clientLogLevel))
                return false;
            if (!Object.Equals(this.m_expiration, that.m_expiration))
                return false;
            if (!Object.Equals(this.m_renewInterval, that.m_renewInterval))
                return false;
            if (!Object.Equals(this.m_firstWarning, that.m_firstWarning))
                return false;
            if (!Object.Equals(this.m_finalWarning, that.m_finalWarning))
                return false;
            if (!Object.Equals(this.m_removeExpiredApps, that.m_removeExpiredApps))
                return false;
            // Example: a summary holding 1 in delayRemove and one still holding Int16.MinValue are
            // unequal, even with every other field the same.
            if (!Object.Equals(this.m_delayRemove, that.m_delayRemove))
                return false;
            #endregion
            return true;
        }

        /// <summary>
        /// Hash derived from the fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // The products wrap instead of throwing under checked builds. A large name hash times
            // 31 easily passes Int32.MaxValue.
            unchecked
            {
                int hash = (m_name == null) ? 0 : m_name.GetHashCode();
                // The byte, the shorts and the bool are added as plain numbers. Take a null name
                // and the attribute defaults 0, 14, 24, 24, 30, false and 1. The steps give 0, 14,
                // 458, 14222, 440912, 13668272 and finally 423716433.
                hash = hash * 31 + m_clientLogLevel;
                hash = hash * 31 + m_expiration;
                hash = hash * 31 + m_renewInterval;
                hash = hash * 31 + m_firstWarning;
                hash = hash * 31 + m_finalWarning;
                hash = hash * 31 + (m_removeExpiredApps ? 1 : 0);
                hash = hash * 31 + m_delayRemove;
                return hash;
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
                // Every setter follows the same order: check, store, Modify. A value that fails
                // the check never reaches the field.
                ConstraintAttribute.CheckFieldValue(typeof (ProviderSummary),
                                                      "m_providerId", value);
                m_providerId = value;
                Modify();
            }
        }

        public string name
        {
            get
            {
                return m_name;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (ProviderSummary),
                                                      "m_name", value);
                m_name = value;
                // Modify is not preceded by any comparison with the old name, so assigning the
                // same name again still flags the record.
                Modify();
            }
        }

        public byte clientLogLevel
        {
            get
            {
                return m_clientLogLevel;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (ProviderSummary),
                                                      "m_clientLogLevel", value);
                m_clientLogLevel = value;
                Modify();
            }
        }

        public short expiration
        {
            get
            {
                return m_expiration;
            }
            set
            {
                // Short tops out at 32767, so the upper bound can never fail here. Only zero and
                // negative values are rejected.
                ConstraintAttribute.CheckFieldValue(typeof (ProviderSummary),
                                                      "m_expiration", value);
                m_expiration = value;
                Modify();
            }
        }

        public short renewInterval
        {
            get
            {
                return m_renewInterval;
            }
            set
            {
                // Only negative values can fail this check, because 0 is in range and 32767 is
                // already short's maximum.
                ConstraintAttribute.CheckFieldValue(typeof (ProviderSummary),
                                                      "m_renewInterval", value);
                m_renewInterval = value;
                Modify();
            }
        }

        public short firstWarning
        {
            get
            {
                return m_firstWarning;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (ProviderSummary),
                                                      "m_firstWarning", value);
                m_firstWarning = value;
                Modify();
            }
        }

        public short finalWarning
        {
            get
            {
                return m_finalWarning;
            }
            set
            {
                // Like expiration, this field fails only on zero or a negative value.
                ConstraintAttribute.CheckFieldValue(typeof (ProviderSummary),
                                                      "m_finalWarning", value);
                m_finalWarning = value;
                Modify();
            }
        }

        public bool removeExpiredApps
        {
            get
            {
                return m_removeExpiredApps;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (ProviderSummary),
                                                      "m_removeExpiredApps", value);
                m_removeExpiredApps = value;
                Modify();
            }
        }

        public short delayRemove
        {
            get
            {
                return m_delayRemove;
            }
            set
            {
                // A value outside 1 to 32767 is rejected here before the field is touched.
                ConstraintAttribute.CheckFieldValue(typeof (ProviderSummary),
                                                      "m_delayRemove", value);
                m_delayRemove = value;
                // This is the only place delayRemove is range-checked. The constructor's
                // Int16.MinValue and values copied by Clone never pass through here.
                Modify();
            }
        }

    }
}
