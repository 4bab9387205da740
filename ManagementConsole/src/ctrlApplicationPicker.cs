/*
 * Combo box listing the session's managed applications, shown as "name (version)", valued by appId
 * and sorted by that text without regard to case. Init fills it only on its first call; later
 * calls just select the first entry again. An optional no-application entry with appId
 * int.MinValue can be placed first, but only if AllowNullAppSelection is called before the first
 * Init.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
	public class ctrlApplicationPicker : System.Windows.Forms.ComboBox, System.Collections.IComparer
	{
		private System.ComponentModel.Container components = null;
        private string m_nullAppDisplayName;
		private bool m_isInitialized;

		public ctrlApplicationPicker()
		{
			InitializeComponent();
		}

        /// <summary>
        /// A null label falls back to "[none]".
        /// </summary>
        public void AllowNullAppSelection(string nullAppDisplayName)
        {
			if (nullAppDisplayName == null) 
			{
                m_nullAppDisplayName = "[none]";
            }
            else 
			{
                m_nullAppDisplayName = nullAppDisplayName;
            }
        }

        public void Init(ManagementSession session)
        {
			if (!m_isInitialized)
			{
				ICollection managedApps = session.GetManagedAppList(false).Values;
				ArrayList cbItems = new ArrayList(managedApps.Count);

				ManagedAppSummary item;
				if (m_nullAppDisplayName != null) 
				{
					item = new ManagedAppSummary();
					// licensePool carries the display text that DisplayMember shows.
					item.appId = int.MinValue;
					item.licensePool = m_nullAppDisplayName;
                
					cbItems.Add(item);
				}
        
				foreach (ManagedAppSummary summary in managedApps) 
				{
					item = (ManagedAppSummary)summary.Clone();
					item.licensePool = summary.name + " (" + summary.version + ")";
					cbItems.Add(item);
				}

				// Sorting starts after the no-application entry so it stays first: with that entry
				// and three apps, the sorted range is indices 1 to 3.
				int sortStart = (m_nullAppDisplayName != null) ? 1 : 0;
				cbItems.Sort(sortStart,cbItems.Count-sortStart, this);
				this.DataSource = cbItems;
            
				this.ValueMember = "appId";	// what we want to store
				this.DisplayMember = "licensePool";	// what we display to user
			
			}
			m_isInitialized = true;
			if (this.Items.Count > 0)
				this.SelectedIndex = 0;
		}


		#region IComparer Members

		public int Compare(object a, object b)
		{
			if(a is ManagedAppSummary && b is ManagedAppSummary)
			{
				ManagedAppSummary o1 = (ManagedAppSummary)a;
				ManagedAppSummary o2 = (ManagedAppSummary)b;
				return CaseInsensitiveComparer.Default.Compare (o1.licensePool, o2.licensePool);
			}

			// Anything that is not a ManagedAppSummary compares as equal.
			return 0;
		}

		#endregion

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion


	}
}
