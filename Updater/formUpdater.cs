/*
 * Runs an update check when the form loads, using one settings store shared by every instance
 * because the field is static. The load handler stops at the first failing step: the wait since
 * the last check, the download of the update list to a temporary file, reading the available
 * version and link for this software and architecture, and the version comparison. Any failure
 * sets Abort and closes the form. Otherwise the check time is saved and the link opens the
 * download address. Closing without a result reports OK.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using System.Net;
using System.IO;
using Common;

namespace Updater
{
    /// <summary>
    /// Updater form
    /// </summary>
    public partial class formUpdater : Form
    {
        private string downloaded_file_ = string.Empty;

        private int default_delay_ = 7;
        private string default_download_url_ = @"https://updates.example/Updater/Updater.xml";

        private static SettingsManager updater_settings_ = new SettingsManager();
        private static readonly string PARAMDOWNLOADURL = "download_url";
        private static readonly string PARAMDEFAULTDELAY = "default_delay";

        private string software_ = string.Empty;
        private string architecture_ = string.Empty;
        private string current_version_ = string.Empty;
        private string last_download_ = string.Empty;

        private string software_key_ = string.Empty;

        public formUpdater(string software, string architecture, string current_version)
        {
            InitializeComponent();

            //Show information
            this.Text = string.Format(this.Text, string.Format("{0} - {1}", software, architecture));
            lblMessage.Text = string.Format(lblMessage.Text, software);

            software_ = software;
            architecture_ = architecture;
            current_version_ = current_version;

            // Key used both for the stored last check time and for the available version in the
            // downloaded list, e.g. "App-x86".
            software_key_ = string.Format("{0}-{1}", software_, architecture_);
        }

        public void LoadSettings()
        {
            //Load settings
            if (updater_settings_.SettingsExists(true, "Updater"))
            {
                updater_settings_.LoadSettings(true, "Updater", true);
            }
            else if (updater_settings_.SettingsExists(false, "Updater"))
            {
                updater_settings_.LoadSettings(false, "Updater", true);
            }

            //If we miss some default settings, add them
            if (!updater_settings_.Keys.Contains(PARAMDOWNLOADURL))
            {
                updater_settings_.Add(PARAMDOWNLOADURL, default_download_url_);
            }

            if (!updater_settings_.Keys.Contains(PARAMDEFAULTDELAY))
            {
                updater_settings_.Add(PARAMDEFAULTDELAY);
                updater_settings_[PARAMDEFAULTDELAY] = default_delay_.ToString();
            }
        }

        private bool CheckIfNeeded()
        {
            string last_time = updater_settings_[software_key_];

            // An empty or null time means there has been no recorded check, so the check runs.
            // With a delay of 7 and a last check 3 days ago, 3 < 7 returns false and the check is
            // skipped.
            if (!string.IsNullOrEmpty(last_time))
            {
                DateTime time = DateTime.Parse(last_time);

                if ((DateTime.Now - time).TotalDays < int.Parse(updater_settings_[PARAMDEFAULTDELAY]))
                {
                    return false;
                }
            }

            return true;
        }

        private bool DownloadUpdaterFile()
        {
            WebClient client = new WebClient();
            // The temporary file is deleted here on failure, but on success it is left for
            // CheckForUpdate, which deletes it after reading.
            downloaded_file_ = Path.GetTempFileName();
            try
            {
                client.DownloadFile(updater_settings_[PARAMDOWNLOADURL], downloaded_file_);
            }
            catch
            {
                File.Delete(downloaded_file_);
                return false;
            }
            finally
            {
                client.Dispose();
            }

            return true;
        }

        private bool CheckForUpdate()
        {
            SettingsManager software_update = new SettingsManager();
            software_update = Serializer.Deserialize<SettingsManager>(software_update, downloaded_file_);
            File.Delete(downloaded_file_);

            string available_version = software_update[software_key_];
            // The download link uses the same key with a "-Download" suffix.
            last_download_ = software_update[string.Format("{0}-{1}-Download", software_, architecture_)];

            // An update is reported only when both values are present and the link is an absolute
            // http or https address.
            if (string.IsNullOrEmpty(available_version) || string.IsNullOrEmpty(last_download_) || !IsWebLink(last_download_))
            {
                return false;
            }

            // CheckVersion reads the available version back from this label, so it must run after
            // this method.
            lblAvailableVersion.Text = available_version;
            lblYourVersion.Text = current_version_;

            return true;
        }

        private static bool IsWebLink(string link)
        {
            Uri uri;
            return Uri.TryCreate(link, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private bool CheckVersion()
        {
            string[] current_ver = current_version_.Split('.');
            string[] available_ver = lblAvailableVersion.Text.Split('.');

            int length = Math.Min(current_ver.Length, available_ver.Length);

            // larger stays true only while every compared part is equal. Example: current "1.2.0"
            // against "1.3.4654.64597" compares three parts, and 2 < 3 sets smaller.
            bool smaller = false;
            bool larger = true;

            for (int i = 0; i < length; i++)
            {
                int current_element = int.Parse(current_ver[i]);
                int available_element = int.Parse(available_ver[i]);

                if (current_element < available_element)
                {
                    smaller = true;
                    larger = false;
                    break;
                }
                else if (current_element > available_element)
                {
                    larger = false;
                    break;
                }
            }

            // When all shared parts are equal, the longer version is treated as newer: "1.2"
            // against "1.2.5" returns true, but "1.2.5" against "1.2" returns false.
            if (larger && available_ver.Length > current_ver.Length)
            {
                smaller = true;
            }

            return smaller;
        }

        private void formUpdater_Load(object sender, EventArgs e)
        {
            //Load settings
            LoadSettings();

            // Short-circuit order matters, because each step relies on the previous one: the file
            // from the download and the label set by CheckForUpdate.
            if (!CheckIfNeeded() || !DownloadUpdaterFile() || !CheckForUpdate() || !CheckVersion())
            {
                //Update not needed, finish
                DialogResult = DialogResult.Abort;

                this.Close();

                return;
            }

            // The check time is saved only when an update was found, so a run that ends in Abort
            // records nothing.
            SaveSettings();
        }

        private void linkDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(last_download_);

            this.Close();
        }

        private void formUpdater_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A result already set, such as the Abort from the load handler, is kept.
            if (this.DialogResult == DialogResult.None)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Register settings, must initialize settings manager first.
        /// </summary>
        private void SaveSettings()
        {
            updater_settings_.Add(software_key_);
            updater_settings_[software_key_] = DateTime.Now.ToString();
            try
            {
                updater_settings_.SaveSettings(true, "Updater");
            }
            catch
            {
                // If saving to the true store throws, the false store is used instead.
                updater_settings_.SaveSettings(false, "Updater");
            }
        }
    }
}
