/*
 * Checks for a newer release at most once a day. RunUpdateCheck downloads version JSON from the
 * address in settings, deserializes it to UpdateInfoModel and compares its AppVersion with the
 * running product version. The answer is one of the strings "nocheck", "error", "ok" or "update".
 * LaunchDownload passes the download address to the shell, and Dispose only blanks the two
 * addresses.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using Extension;
using JCQuickMerge.Models;
using JCQuickMerge.Properties;

namespace JCQuickMerge.Helpers
{
    internal class UpdateChecker : IDisposable
    {
        private string _downloadUrl = "https://updates.example/apps/";
        private string _versionInfoUrl = Settings.Default.versionInfoUrl;

        /// <summary>
        /// Returns the downloaded text, or the marker "error" when the download fails or comes back
        /// blank.
        /// </summary>
        public string CheckForUpdates()
        {
            try
            {
                using WebClient client = new WebClient();
                string downloadString = client.DownloadString(_versionInfoUrl);

                if (string.IsNullOrWhiteSpace(downloadString)) { return "error"; }

                return downloadString;
            }
            catch (Exception err)
            {
                return "error";
            }
        }

        /// <summary>
        /// A local version equal to or newer than the online one gives "ok", and an older one gives
        /// "update", as with local 1.2.0 against online 1.3.0. An unparsable version string or a
        /// null model gives "error".
        /// </summary>
        private string CompareVersionData(UpdateInfoModel versionInfo)
        {
            string updateResult = "error";

            try
            {
                Version localVersion = new Version(Application.ProductVersion);
                Version onlineVersion = new Version(versionInfo.AppVersion);

                int verCheck = localVersion.CompareTo(onlineVersion);
                if (verCheck == 0) { updateResult = "ok"; }
                else if (verCheck > 0) { updateResult = "ok"; }
                else if (verCheck < 0) { updateResult = "update"; }

                return updateResult;
            }
            catch (Exception err)
            {
                return "error";
            }
        }

        public string RunUpdateCheck()
        {
            // A recorded check date of today or later returns "nocheck" without going online.
            if (Settings.Default.lastUpdateCheck >= DateTime.Today) { return "nocheck"; }

            string updateData = CheckForUpdates();

            // The date is saved before the result is checked, so a failed check also uses up the
            // day.
            Settings.Default.lastUpdateCheck = DateTime.Today;
            Settings.Default.Save();

            if (string.IsNullOrEmpty(updateData)) { updateData = "error"; }
            if (updateData == "error") { return updateData; }

            var versionInfo = updateData.FromJson<UpdateInfoModel>();

            updateData = CompareVersionData(versionInfo);

            return updateData;
        }

        public void Dispose()
        {
            _downloadUrl = "";
            _versionInfoUrl = "";
        }

        internal void LaunchDownload()
        {
            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = _downloadUrl,
                    UseShellExecute = true
                });
            }
            catch (Win32Exception)
            {
                // Mono on Linux does not hand a URL to the desktop's opener, so xdg-open gets it.
                Process.Start("xdg-open", "\"" + _downloadUrl + "\"");
            }
        }
    }
}
