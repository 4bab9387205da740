/*
 * Holds one assignment record with a capability array, checking each property change against field
 * constraint attributes before storing it and marking the object modified. Clone copies the state
 * and every field into a fresh instance. Equals and GetHashCode agree on groupRef, displayName,
 * samName and domainId, and Equals also matches capabilities regardless of order. isDirty and
 * SetUnmodifiedState look at the capabilities after the base object.
 */
using System;
using DallaDex.Management.BusinessObjects.Constraints;
using DallaDex.Management.BusinessObjects;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects
{
	[Serializable()]
	public class ApplicationAssignment : BusinessObject, ICloneable
	{
		private int m_assignId;
		/// <summary>
		/// These constraint attributes are what the setters and AddCapability ask about, by passing
		/// the field name as a string, so a renamed field must have its string renamed too.
		/// </summary>
		[RequiredConstraint]
		private int m_appId;
		private Capability[] m_capabilities;
		[RequiredConstraint, StringMaxLengthConstraint(256)]
		private string m_groupRef;
		private string m_displayName;
		private string m_samName;
		[RequiredConstraint]
		private int m_domainId;

		public ApplicationAssignment() : base()
		{
			Common.DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone()
		{
			ApplicationAssignment copy = new ApplicationAssignment();
			Clone(copy);
			return copy;
		}

		public void Clone(ApplicationAssignment copy)
		{
			// Fields are written directly, so no constraint check or Modify call happens on the
			// copy, and m_state carries over this object's tracking state.
			copy.m_state = this.m_state;
			copy.m_assignId = (int) SmartClone(this.m_assignId);
			copy.m_appId = (int) SmartClone(this.m_appId);
			if(this.m_capabilities != null)
			{
				// A new array is built, so later adds or replacements on either object's array
				// leave the other alone; each element still passes through SmartClone.
				copy.m_capabilities = new Capability[ this.m_capabilities.Length ];
				int i = 0;
				foreach( Capability item in this.m_capabilities )
				{
					copy.m_capabilities[ i ] = (Capability) SmartClone(item);
					i++;
				}
			}
			else
			{
				copy.m_capabilities = null;
			}

			copy.m_groupRef = (string) SmartClone(this.m_groupRef);
			copy.m_displayName = (string) SmartClone(this.m_displayName);
			copy.m_samName = (string) SmartClone(this.m_samName);
			copy.m_domainId = (int) SmartClone(this.m_domainId);
		}

		public override bool Equals(object other)
		{
		    // The exact runtime type is required, so an instance of a derived type is never equal
		    // to this one; assignId and appId are never compared.
		    if(other == null || other.GetType() != typeof(ApplicationAssignment))
			{
				return false;
			}

			ApplicationAssignment b = (ApplicationAssignment) other;

			if(this.m_capabilities != null || b.m_capabilities != null)
			{
				if (this.m_capabilities == null)
				{
					return false;
				}
				if (b.m_capabilities == null)
				{
					return false;
				}
				if (this.m_capabilities.Length != b.m_capabilities.Length)
				{
					return false;
				}

				// Each flag marks an element of b that is already paired, so duplicates must match
				// one for one: [x, x] against [x, y] pairs the first x with index 0, the second x
				// finds no unused partner, and the result is false.
				bool[] matchedCapabilities = new bool[b.m_capabilities.Length];
				foreach (Capability anObject in this.m_capabilities)
				{
					bool temp = false;
					for (int j = 0; j < b.m_capabilities.Length; j++)
					{
						if (!matchedCapabilities[j] && anObject.Equals(b.m_capabilities[j]))
						{
							matchedCapabilities[j] = true;
							temp = true;
							break;
						}
					}

					if (!temp)
					{
						return false;
					}
				}
			}

			if (!object.Equals(this.m_groupRef, b.m_groupRef))
			{
				return false;
			}
			if (!object.Equals(this.m_displayName, b.m_displayName))
			{
				return false;
			}
			if (!object.Equals(this.m_samName, b.m_samName))
			{
				return false;
			}
			if (!object.Equals(this.m_domainId, b.m_domainId))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				// Only fields that Equals also compares feed the hash, so equal objects hash
				// alike; unchecked lets the multiply by 31 wrap on overflow instead of throwing.
				hash = hash * 31 + (m_groupRef == null ? 0 : m_groupRef.GetHashCode());
				hash = hash * 31 + (m_displayName == null ? 0 : m_displayName.GetHashCode());
				hash = hash * 31 + (m_samName == null ? 0 : m_samName.GetHashCode());
				hash = hash * 31 + m_domainId.GetHashCode();
				return hash;
			}
		}

		
		public override bool isDirty()
		{
			if (base.isDirty())
			{
				return true;
			}
			if(this.capabilities != null)
			{
				// A change inside any capability makes the whole assignment dirty, even when its
				// own fields are unchanged; the search stops at the first dirty one.
				foreach (BusinessObject o in this.capabilities)
				{
					if (o.isDirty())
					{
						return true;
					}
				}
			}
			return false;
		}

		public override void SetUnmodifiedState()
		{
			base.SetUnmodifiedState();
			if(this.capabilities != null)
			{
				foreach (BusinessObject o in this.capabilities)
				{
					o.SetUnmodifiedState();
				}
			}
		}

		

		public void AddCapability(Capability newItem)
		{
			Type currentType = typeof(ApplicationAssignment);
			// The array check runs before anything changes, so a rejected item leaves
			// m_capabilities untouched; unlike the capabilities setter, this method does not call
			// Modify.
			ArrayConstraintAttribute.CheckFieldArrayAdd(this, currentType, "m_capabilities", newItem);

			// the field is null
			if ( this.m_capabilities == null )
			{
				this.m_capabilities = new Capability[ 1 ];
				this.m_capabilities[ 0 ] = newItem;
				return;
			}
			
			// the array is expanding...we'll need a temp copy...
			Capability[] newArray = new Capability[ this.m_capabilities.Length + 1 ];

			// fill in the new array...
			int count = 0;
			// Each call copies the whole array into one slot longer: with two items the new array
			// has length 3, the old items at 0 and 1 and newItem at 2.
			foreach( Capability item in this.m_capabilities )
			{
				newArray[ count ] = item;
				count++;
			}

			// add the new value to the end...
			newArray[ newArray.Length - 1 ] = newItem;

			// pour the new array back into the old array...
			this.m_capabilities = newArray;
		}


		public int assignId
		{
			get
			{
				return this.m_assignId;
			}
			set
			{
				// If the check throws, the field keeps its old value and Modify is not called;
				// every setter below follows this check, assign, Modify order.
				ConstraintAttribute.CheckFieldValue(typeof(ApplicationAssignment), "m_assignId", value);
				this.m_assignId = value;
				this.Modify();
			} 
		}

		public int appId
		{
			get
			{
				return this.m_appId;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ApplicationAssignment), "m_appId", value);
				this.m_appId = value;
				this.Modify();
			} 
		}

		public Capability[] capabilities
		{
			get
			{
				return this.m_capabilities;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ApplicationAssignment), "m_capabilities", value);
				this.m_capabilities = value;
				this.Modify();
			} 
		}

		public string groupRef
		{
			get
			{
				return this.m_groupRef;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ApplicationAssignment), "m_groupRef", value);
				this.m_groupRef = value;
				this.Modify();
			} 
		}

		public string displayName
		{
			get
			{
				return this.m_displayName;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ApplicationAssignment), "m_displayName", value);
				this.m_displayName = value;
				this.Modify();
			} 
		}

		public string samName
		{
			get
			{
				return this.m_samName;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ApplicationAssignment), "m_samName", value);
				this.m_samName = value;
				this.Modify();
			} 
		}

		public int domainId
		{
			get
			{
				return this.m_domainId;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ApplicationAssignment), "m_domainId", value);
				this.m_domainId = value;
				this.Modify();
			} 
		}

	
	}
}
