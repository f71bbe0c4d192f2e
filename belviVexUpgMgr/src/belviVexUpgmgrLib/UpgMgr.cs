using System;
using System.Net;
using belviVexUpgMgr.Properties;

namespace belviVexUpgmgrLib
{
    /// <summary>
    /// Asks the upgrade host (Settings.UpgradesUrl) which version is available
    /// and where each upgrade zip lies on it.
    /// </summary>
    public class UpgMgr
    {
        private const string VERSION_FILE = "version.txt";

        public UpgMgr(string targetDir, Version installedVersion)
        {
            InstalledVersion = installedVersion;
            UpgradesUrlFormat = Settings.Default.UpgradesUrl + "upgrade{0}.zip";
        }

        public Version InstalledVersion { get; private set; }

        public Version AvailableVersion { get; private set; }

        public bool IsUpgradeAvailable
        {
            get { return AvailableVersion > InstalledVersion; }
        }

        /// <summary>
        /// E.g. "http://127.0.0.1:8731/upgrade{0}.zip", {0} being the upgrade's build number
        /// </summary>
        public string UpgradesUrlFormat { get; private set; }

        public void CheckForUpgrades()
        {
            using (WebClient client = new WebClient())
            {
                client.Proxy = WebRequest.DefaultWebProxy;
                AvailableVersion = new Version(client.DownloadString(Settings.Default.UpgradesUrl + VERSION_FILE).Trim());
            }
        }
    }
}
