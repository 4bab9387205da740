/*
 * Tracks, for each key, the values held by several selected objects and any edit made to them.
 * Each MultSelSubObject collects the initial values seen for one key across the selection and
 * holds a pending value with a state. The collection records how many objects are selected, so an
 * entry can tell whether its key was present on all of them. Initial values should be loaded
 * through AddInitialValue before AddNewValue and DeleteValue apply edits.
 */
using System;
using System.Collections;
using DallaDex.Management;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole {
    // HashTable containing MultSelSubObjects, which basically contain an updated copy
    // of the value of the object or a list of objects if there are multiple selections.
    public class MultSelSubObjectCollection : Hashtable {
        /// <summary>
        /// This is compared with each entry's Count to decide whether a key was present on every
        /// selected object.
        /// </summary>
        protected int m_selectedObjectCount;

        public int selectedObjectCount {
            get {return m_selectedObjectCount;}
        }

        public MultSelSubObjectCollection(int selectedObjectCount) {
            m_selectedObjectCount = selectedObjectCount;
        }

        // if there is already an object for this key, add it to the list
        // if not, create a new object.
        public void AddInitialValue(object key, object val) {
            // For example, with 3 objects selected and key K found on two of them, the entry for K
            // ends with Count 2.
            MultSelSubObject msso = null;
            if (this.ContainsKey(key)) {
                msso = (MultSelSubObject) this[key];
            } else {
                msso = new MultSelSubObject(this);
                this.Add (key, msso);
            }
            msso.AddInitialValue(val);
        }

        public void AddNewValue(object key, object val) {
            // The Hashtable indexer returns null for a missing key, which leads to the branch that
            // creates a new entry.
            MultSelSubObject msso = (MultSelSubObject)this[key];
            // A deleted entry is discarded, so adding a value for that key again starts a fresh
            // entry in state new.
            if (msso != null && msso.isDeleted) {
                this.Remove(key);
                msso = null;
            }
            if (msso == null) {
                msso = new MultSelSubObject(this);
                msso.SetNewValue(val);
                this.Add (key, msso);
            } else {
                // With 3 selected objects, a key found on all 3 throws DuplicateValueException. A
                // key found on 2 is mixed, so it takes the new value and keeps its initial values.
                if (!msso.isInitiallyMixed) {
                    throw new DuplicateValueException();
                } else {
                    msso.SetNewValue(val);
                }
            }
        }

        public void DeleteValue(object key) {
            MultSelSubObject msso = (MultSelSubObject) this[key];
            // Deleting an unknown key does nothing.
            if (msso == null) {
                return;
            }
            msso.Delete();
        }
    }

    // This class wraps an object (or a list of objects) to be associated with
    // a group of selected MMC selected objects and to keep track of its modification status.

    // It also stores a new value to be configured if required.

    // A MultselSubObjectCollection is like a hastable with this class as the values.
    // The keys are unqiue Ids stored by the snapine to identify an object. The point
    // of this wrapper is to allow us to keep a collection, with much the same operations
    // as if concatenating a second hashmap into a primary (ie overwrite existing members
    // with new values, add new values)... which would break if we passed in a list for
    // values.

    // This is different to ModifiableItem because we may have updated the underlying
    // object and need to check whether the items on display have been modified,
    // whereas, modifyableitem only allows you to modify before you submit to the database
    public class MultSelSubObject : ArrayList {

        private object m_newValue;
        private int m_state; // 0 = unmodified, 1 = new, -1 == deleted, 2 = modified
        private MultSelSubObjectCollection m_parent;

        public void SetNewValue(object val) {
            m_state = 1;
            m_newValue = val;
        }

        public void AddInitialValue(object val) {
            m_state = 0;
            // Every initial value resets the state to unmodified, so all initial values must be
            // added before any edit.
            this.Add(val);
        }

        public bool isDeleted {
            get {
                return (m_state==-1);
            }
        }

        public bool isAdded {
            get {
                return (m_state == 1);
            }
        }

        public bool isUnmodified {
            get {
                return (m_state==0);
            }
        }

        public bool isModified {
            get {
                return (m_state==2);
            }
        }

        /// <summary>
        /// Clears the pending value but keeps the list of initial values.
        /// </summary>
        public void setUnmodified() {
            m_state = 0;
            m_newValue = null;
        }

        public bool isInitiallyMixed {
            get {
                if (isAdded) {
                    return false;
                }
                // Count is the number of initial values added for this key, one per
                // AddInitialValue call. An entry created by AddNewValue has no initial values, but
                // it is in state new, so the check above already returned false.
                if (m_parent.selectedObjectCount == this.Count) {
                    return false;
                } else {
                    return true;
                }
            }
        }

        public void ModifyValue(object val) {
            m_state = 2; // modified
            m_newValue = val;
        }

        public void Delete() {
            // tell them to delete themselves
            foreach (ModifiableItem mi in this) {
                mi.Delete();
            }
            m_state = -1;
        }

        public object displayValue {
            get {
                // An added or modified entry shows its pending value. Otherwise it shows the first
                // initial value, or null when there is none.
                if (isAdded || isModified) {
                    return m_newValue;
                }
                if (Count > 0) {
                    return this[0];
                } else {
                    return null;
                }
            }
        }

        /// <summary>
        /// This constructor marks the entry as new straight away. The collection instead uses the
        /// single-argument constructor followed by SetNewValue.
        /// </summary>
        public MultSelSubObject(MultSelSubObjectCollection parent, object val) {
            m_parent = parent;
            m_newValue = val;
            m_state = 1; // new
        }

        public MultSelSubObject(MultSelSubObjectCollection parent) {
            m_parent = parent;
        }
    }
}
