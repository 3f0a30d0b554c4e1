/*
 * Options dialog that loads a settings string into the TFS settings manager and panel, and accepts
 * only after a validation dialog reports success.
 */
using System;
using Common.Controls;
using Common.Forms;

namespace TFSCommon
{
    public class TFSOptions : formDefaultSettings
    {
        TFSCommon.Settings.MySettingsManager sm = new TFSCommon.Settings.MySettingsManager();
        TFSCommon.Settings.MySettingsControl sc = new TFSCommon.Settings.MySettingsControl();
        
        public TFSOptions(string options)
        {
            sm.Set(options);
            AddSettings(sm, sc);
        }

        protected override void btnAccept_Click(object sender, EventArgs e)
        {
            // On any result but OK, DialogResult is reset to None so the form stays open for
            // correction.
            using (Validating v = new Validating(Options, sc))
            if (System.Windows.Forms.DialogResult.OK == v.ShowDialog())
            {
                base.btnAccept_Click(sender, e);
            }
            else
                DialogResult = System.Windows.Forms.DialogResult.None;
        }
    }
}
