using System;

namespace DallaDex.Management
{
	/// <summary>
	/// Implementation of the IModifiable interface.
	/// This class adds the ability for the objects to track to stats of object:
	/// is this object changed, do I need to change it...
	/// </summary>
	[Serializable]
	public class ModifiableItem : IModifiable {
		/// <summary>
		/// Starts as Added; only Modify, Delete and SetUnmodifiedState change it.
		/// </summary>
		protected State m_state;

		#region Interface support methods
		
		public ModifiableItem() {
			//Newly created objects have their state dirty
			m_state=State.Added;
		}

		public State GetState()
		{
			return m_state;
		}

		public bool isModified()
		{
			return (m_state==State.Modified);
		}


		public bool isUnmodified()
		{
			return (m_state==State.Unmodified);
		}

		public bool isAdded()
		{
			return (m_state==State.Added);
		}

		public bool isDeleted()
		{
			return (m_state==State.Deleted);
		}

		/// <summary>
		/// True for Added, Modified and Deleted alike.
		/// </summary>
		public virtual bool isDirty() {
			return (m_state!=State.Unmodified);
		}

		/// <summary>
		/// Unmodified becomes Modified; Added stays Added so it is still inserted, not updated;
		/// Deleted throws.
		/// </summary>
		protected void Modify() {
			//field been modified
			if ( m_state==State.Unmodified ) {
				m_state=State.Modified;
			} else {
				if ( m_state==State.Deleted ) {
					throw new InvalidOperationException("Cannot modify a deleted item.");
				}
				//an added item stays added; isDirty will still be true as its state is not unmodified
			}
		}

		/// <summary>
		/// This method can (is) be called to 'delete' an object from the database (using the
		/// GenericDBDispatcher).  It sets it's state to DELETE so that the dispatcher knows 
		/// what to do with it.
		/// </summary>
		public void Delete() {
			// Allowed from any state, including Added.
			m_state=State.Deleted;
		}

		/// <summary>
		/// This method is called by a dispatcher back to the object to set it's state
		/// when it has been dispatched.  This is not desirable, and should be modified,
		/// but there is no known way around it.
		/// </summary>
		public virtual void SetUnmodifiedState() {
			//if it's deleted, stays that way
			if ( !isDeleted() ) {
				// A Deleted item keeps its state after dispatch, so it cannot later be modified.
				m_state = State.Unmodified;
			}			
		}

		#endregion
	}
}
