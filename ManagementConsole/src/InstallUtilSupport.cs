/*
 * Lets installutil register the snap-in: RunInstaller(true) exposes this class to it, and the
 * SnapInInstaller base does the install work.
 */
using System.Configuration.Install;
using System.ComponentModel;
using Microsoft.ManagementConsole;

namespace ManagementConsole
{
    /// <summary>
    /// InstallUtilSupport support installutil installing snapin
    /// </summary>
    [RunInstaller(true)]
    public class InstallUtilSupport : Microsoft.ManagementConsole.SnapInInstaller
    {
        public InstallUtilSupport()
        {
        }
    }
}
