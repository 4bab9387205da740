/*
 * Holds a named group with a parent id, checks each property change against field constraint
 * attributes and marks the object modified; equality and hashing depend only on the name.
 */
using System;
using DallaDex.Management.BusinessObjects.Constraints;
using DallaDex.Management.BusinessObjects;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects
{
	[Serializable()]
	public class ApplicationGroup : BusinessObject, ICloneable
	{
		private int m_appGroupId;
		[RequiredConstraint, StringMaxLengthConstraint(64)]
		private string m_name;
		private int m_parentId;

		public ApplicationGroup() : base()
		{
			// parentId starts at int.MinValue rather than 0, and is set before ApplyFieldDefaults
			// runs.
			this.m_parentId = int.MinValue;
			Common.DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone()
		{
			ApplicationGroup copy = new ApplicationGroup();
			Clone(copy);
			return copy;
		}

		public void Clone(ApplicationGroup copy)
		{
			// Copies the tracking state and all three fields directly, bypassing the setters'
			// checks and Modify.
			copy.m_state = this.m_state;
			copy.m_appGroupId = (int) SmartClone(this.m_appGroupId);
			copy.m_name = (string) SmartClone(this.m_name);
			copy.m_parentId = (int) SmartClone(this.m_parentId);
		}

		public override bool Equals(object other)
		{
		    if(other == null || other.GetType() != typeof(ApplicationGroup))
			{
				return false;
			}

			ApplicationGroup b = (ApplicationGroup) other;

			// Only the name is compared, so two groups with different ids or parents but the same
			// name are equal, which matches the name-only hash below.
			if (!object.Equals(this.m_name, b.m_name))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			return (m_name == null) ? 0 : m_name.GetHashCode();
		}

		

		public int appGroupId
		{
			get
			{
				return this.m_appGroupId;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ApplicationGroup), "m_appGroupId", value);
				this.m_appGroupId = value;
				this.Modify();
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
				ConstraintAttribute.CheckFieldValue(typeof(ApplicationGroup), "m_name", value);
				this.m_name = value;
				this.Modify();
			} 
		}

		public int parentId
		{
			get
			{
				return this.m_parentId;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ApplicationGroup), "m_parentId", value);
				this.m_parentId = value;
				this.Modify();
			} 
		}

	
	}
}
