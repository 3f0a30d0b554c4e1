using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Common;
using Common.Forms;
using Interop.BugTraqProvider;

namespace TortoisePlugin
{
    /// <summary>
    /// Base of the plug-ins that a Tortoise client calls through IBugTraqProvider2. The subclass sets settings_ and
    /// settings_control_ and registers them in settings_forms_, after the base's own Tortoise setting.
    /// </summary>
    [ComVisible(true)]
    public abstract class Plugin : IBugTraqProvider2
    {
        protected SettingsManager settings_;
        protected Common.Controls.SettingsControl settings_control_;
        protected formDefaultSettings settings_forms_ = new formDefaultSettings();

        private static readonly string TORTOISE = "TORTOISE";
        private static readonly string TORTOISE_SETTINGS = "Tortoise";
        private SettingsManager tortoise_settings_ = new SettingsManager();
        private Settings.SettingsControl tortoise_control_ = new Settings.SettingsControl();

        /// <summary>
        /// Starts from the Tortoise client saved as the default, if any.
        /// </summary>
        public Plugin()
        {
            tortoise_settings_.Add(TORTOISE, "0");
            if (tortoise_settings_.SettingsExists(false, TORTOISE_SETTINGS))
                tortoise_settings_.LoadSettings(false, TORTOISE_SETTINGS, false);
            tortoise_control_.DefaultTortoiseClick += DefaultTortoiseClick;
            settings_forms_.AddSettings(tortoise_settings_, tortoise_control_);
        }

        /// <summary>
        /// "Set as Default Tortoise": saves the chosen client for this user.
        /// </summary>
        private void DefaultTortoiseClick(object sender, EventArgs e)
        {
            tortoise_settings_[TORTOISE] = tortoise_control_[TORTOISE];
            tortoise_settings_.SaveSettings(false, TORTOISE_SETTINGS);
        }

        protected virtual void SetParameters(string parameters)
        {
            tortoise_settings_.Set(parameters);
        }

        public virtual bool ValidateParameters(IntPtr hParentWnd, string parameters)
        {
            SetParameters(parameters);
            return true;
        }

        public bool HasOptions()
        {
            return true;
        }

        /// <summary>
        /// Returns the parameters as the options dialog holds them on OK, else the given ones unchanged.
        /// </summary>
        public string ShowOptionsDialog(IntPtr hParentWnd, string parameters)
        {
            SetParameters(parameters);
            if (settings_forms_.ShowDialog() == DialogResult.OK)
                return settings_forms_.Options;
            return parameters;
        }

        // No work item chooser exists yet: the commit calls leave the message as it is and report no error.
        public string GetLinkText(IntPtr hParentWnd, string parameters)
        {
            return "Work Items";
        }

        public string GetCommitMessage(IntPtr hParentWnd, string parameters, string commonRoot, string[] pathList, string originalMessage)
        {
            return originalMessage;
        }

        public string GetCommitMessage2(IntPtr hParentWnd, string parameters, string commonURL, string commonRoot, string[] pathList,
            string originalMessage, string bugID, out string bugIDOut, out string[] revPropNames, out string[] revPropValues)
        {
            bugIDOut = bugID;
            revPropNames = new string[0];
            revPropValues = new string[0];
            return originalMessage;
        }

        public string CheckCommit(IntPtr hParentWnd, string parameters, string commonURL, string commonRoot, string[] pathList, string commitMessage)
        {
            return string.Empty;
        }

        public string OnCommitFinished(IntPtr hParentWnd, string commonRoot, string[] pathList, string logMessage, int revision)
        {
            return string.Empty;
        }
    }
}
