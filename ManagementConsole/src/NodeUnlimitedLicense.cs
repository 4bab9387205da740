/*
 * License node for unlimited licenses. The constructor rejects any summary whose licType is not
 * "UNLIMITED", and SetIcons picks the unlimited images. The property sheet loads the full license
 * and shows a single unlimited-license page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;
using ManagementConsole.Licensing;

namespace ManagementConsole
{
	public class NodeUnlimitedLicense : NodeLicense
	{
		public NodeUnlimitedLicense(NodeLicenseGroup parent, LicenseSummary lic)
            :
            base(parent,lic)
        {
            // The check runs after the base constructor, so base setup has already happened when a
            // wrong type throws.
            if (lic.licType != "UNLIMITED")
                throw new Exception("Invalid license data");
        }

        protected override void SetIcons(bool enabled)
        {
            if (enabled)
                ImageIndex = (int)DallaDexImageIndex.LicenseUnlimited;
            else
                ImageIndex = (int)DallaDexImageIndex.LicenseUnlimitedDisabled;
        }
        
        public override void OnAddPropertyPages( PropertyPageCollection propertyPageCollection)
        {
            //Get the License Data
            DallaDex.Management.BusinessObjects.License lic = this.Session.GetLicense(m_licSummary.licId);

            PropertyDataMgr pdm = new LicensePropertyDataMgr( Session, lic );
            pdm.Changed += new ScopeItemNode.ChangedDelegate(OnPropertyChange);

            propertyPageCollection.Add( new PropertyPageWrapper(pdm, new pgPropUnlimited()));
        }

	}
}
