/*
 * A form view for reports that adds nothing to the base FormView setup.
 */
using Microsoft.ManagementConsole;

namespace ManagementConsole
{
	internal class ViewReportForm : FormView
	{
		public ViewReportForm()
		{
		}

		protected override void OnInitialize(Microsoft.ManagementConsole.AsyncStatus status)
		{
			base.OnInitialize(status);
        }
    }
}
