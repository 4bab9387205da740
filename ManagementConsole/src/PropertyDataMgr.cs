/*
 * Base coordinator between property pages and one business object. Pages are added, initialized
 * from the session and the object, and report whether they are dirty. DoSubmit validates and
 * submits through overridable hooks, clears the pages' dirty flags and raises Changed with
 * "PropertyChange". DoReload refreshes the object and re-initializes every page.
 */
using System;
using System.Windows.Forms;
using DallaDex.Management;

namespace ManagementConsole
{
	/// <summary>
	/// Summary description for PropertyDataMgr.
	/// </summary>
	internal class PropertyDataMgr {
		#region Public methods
        #region Accessor
        /// <summary>
        /// Returns true as soon as any page is dirty, and false when there are no pages.
        /// </summary>
        public bool Dirty{
            get{
                foreach(PageControl oPage in m_alPages){
                    if ( oPage.IsDirty ) {
                        return true;
                    }
                }
                return false;
            }
        }

		    #endregion Accessor

        public PropertyDataMgr(ManagementSession session, object busobj)
        {
            m_session = session;
            m_busobj = busobj;
            m_alPages = new PageControlList();
            m_errorProvider = new ErrorProvider();
        }

        public void AddPage(PageControl page)
		{
			m_alPages.Add( page );
		}

		// Write current values into the business object.
		protected virtual bool SubmitChanges(){   
			return true;		
		}
		// Read data from session to bus object automatically
		protected virtual bool ReloadBusObj() {
			return true;
		}
		// implemented by derived class for specific data validation
		protected virtual bool ValidateBusObj() {
            BusinessObject busObj = m_busobj as BusinessObject;
            if (busObj != null)
                busObj.Validate();    // throw exception when validation fails
			return true;
		}

		#endregion Public methods
		#region Public methods

        public bool DoSubmit() {
			 
            // When no page is dirty, nothing is validated or submitted.
            if ( !Dirty ) 
                return true;

			// Validate data, then submit
            if ( ValidateBusObj() && SubmitChanges() ) {
                // If validation or submit returns false, the pages stay dirty and no event is
                // raised, so a later DoSubmit tries again. The method still returns true.
                foreach ( PageControl pageControl in m_alPages ) {
                    pageControl.IsDirty = false;
                }
                RaiseOnChange("PropertyChange", m_busobj);
            }
            return true;
        }

		public bool DoReload() 
		{
			if ( ReloadBusObj() ){
				// Set page data
				foreach (PageControl pageControl in m_alPages)
				{
					InitPage(pageControl);
				}
			}
			
			return true;
		}

		public virtual bool ValidatePage(PageControl page) {
			return page.Validate( m_busobj );
		}
        
        public virtual void InitPage(PageControl page) {
			// Set page data
            m_errorProvider.ContainerControl = page.ParentForm;
            page.Init( m_session, m_busobj, m_errorProvider );
			// Cleared after Init so the freshly loaded page starts clean.
			page.IsDirty = false;
		}
        #endregion Public methods
        #region Fields
        protected ManagementSession m_session = null;
        protected object m_busobj = null;
        public ErrorProvider m_errorProvider;
        protected PageControlList m_alPages;
        #endregion Fields
        #region MS Event interface
        private ScopeItemNode.ChangedDelegate changedDelegate;
        public event ScopeItemNode.ChangedDelegate Changed
        {
            add
            {
                // Subscriptions lock on this instance so that a concurrent add and remove cannot
                // lose a handler.
                lock (this) { changedDelegate += value; }
            }
            remove
            {
                lock (this) { changedDelegate -= value; }
            }
        }

        public void RaiseOnChange(string type, object data)
        {
            // Copying the delegate first means a handler removed on another thread after the null
            // check cannot cause a call through null.
            ScopeItemNode.ChangedDelegate temp = changedDelegate;
            if (temp != null)
            {
                ScopeItemNode.ChangedEventArgs args = new ScopeItemNode.ChangedEventArgs();
                args.Type = type;
                args.Data = data;
                temp(this, args);
            }
        }
        #endregion
	}
    
}
