using System;
using System.Drawing;
using System.Windows.Forms;

namespace ManagementConsole.Licensing 
{
	/// <summary>
	/// Wizard page for entering a named license. A named license has the same fields as an
	/// unlimited one (description, enabled flag, expiry date and key); its users are entered on
	/// the next page (pgNamedUsers).
	/// </summary>
	public class pgWizNamed : pgWizUnlimited
	{
		public pgWizNamed()
		{
			lblPageShortTitle.Text = "Named License";
			lblPageLongTitle.Text = "Named License";
			lblPageDescription.Text = "Specify the named license. Its users are chosen on the next page.";
			lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.LicenseNamed);
		}
	}
}
