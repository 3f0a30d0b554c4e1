/*
 * Validation dialog for the TFS settings: it runs the connection checks on settings rebuilt from
 * the options string and mirrors each step's outcome as an icon on the settings panel, closing
 * with OK only when ValidateSettings returns true.
 */
using System;
using System.Windows.Forms;
using Common.Resources;
using Common.Controls;
using Common;
using Common.Forms;

namespace TFSCommon
{
    public class Validating : Common.Forms.Validating
    {
        MyBugtracker m_mbt;

        TFSCommon.Settings.MySettingsControl control_;

        public Validating(string parameters, SettingsControl control)
        {
            control_ = control as TFSCommon.Settings.MySettingsControl;
            m_mbt = new MyBugtracker(new TFSCommon.Settings.MySettingsManager(parameters));
        }

        /// <summary>
        /// Callbacks are registered before the base Shown handling runs, so they are in place
        /// before any step reports.
        /// </summary>
        protected override void Validating_Shown(object sender, EventArgs e)
        {
            ProgressCallback progressCallback = new ProgressCallback(UpdateProgress);
            TestCallback successCallback = new TestCallback(TestSuccess);
            TestCallback failCallback = new TestCallback(TestFail);
            m_mbt.RegisterProgressCallback(progressCallback);
            m_mbt.RegisterTestCallback(successCallback, failCallback);
            base.Validating_Shown(sender, e);
        }

        public override void TestSuccess(int currentStep)
        {
            // Step reports may arrive off the UI thread, so the call is re-sent through Invoke and
            // the panel is only touched on the UI thread.
            if (this.InvokeRequired)
            {
                TestCallback d = new TestCallback(TestSuccess);
                this.Invoke(d, new object[] { currentStep });
                return;
            }
            control_.Success(currentStep);
            base.TestSuccess(currentStep);
        }

        public override void TestFail(int currentStep)
        {
            if (this.InvokeRequired)
            {
                TestCallback d = new TestCallback(TestFail);
                this.Invoke(d, new object[] { currentStep });
                return;
            }
            control_.Fail(currentStep);
            base.TestFail(currentStep);
        }
        
        protected override void StartTest()
        {
            // Old icons are cleared on the UI thread before the checks run; the resulting
            // DialogResult of OK or None is what TFSOptions checks.
            Invoke(new Action(control_.ResetTest));
            if (m_mbt.ValidateSettings())
                DialogResult = System.Windows.Forms.DialogResult.OK;
            else
                DialogResult = System.Windows.Forms.DialogResult.None;
        }
    }
}
