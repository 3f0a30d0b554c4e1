/*
 * Exposes a Tortoise plugin to COM, pairing a settings manager with its control, checking for
 * updates when constructed, and loading or validating parameter strings through them.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TFSCommon;
using TFSCommon.Settings;
using Updater;

namespace TFSPlugin
{
    [Guid("71cbd367-90f9-4b6a-8882-bfc20e945b2e"),
        ClassInterface(ClassInterfaceType.None),
        ProgId("TFS Plugin"),
        ComVisible(true)]
    public class Plugin : TortoisePlugin.Plugin
    {
        public Plugin()
        {
            settings_ = new MySettingsManager();
            settings_control_ = new MySettingsControl();
            UpdaterHelper.CheckUpdate();

            // Both objects must exist before they are registered as a pair with the inherited
            // settings forms.
            settings_forms_.AddSettings(settings_, settings_control_);
        }
        protected override void SetParameters(string parameters)
        {
            base.SetParameters(parameters);
            // The base call runs first, and then the same string is loaded into the settings.
            settings_.Set(parameters);
        }
        public override bool ValidateParameters(System.IntPtr hParentWnd, string parameters)
        {
            base.ValidateParameters(hParentWnd, parameters);
            // The modal dialog is disposed after it closes, and only OK counts as valid.
            using (Validating form = new Validating(parameters, settings_control_))
                return (form.ShowDialog() == DialogResult.OK);
        }
    }
}
