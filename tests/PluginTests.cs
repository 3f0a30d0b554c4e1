/*
 * Tests of TFSPlugin.Plugin through its IBugTraqProvider2 interface: parameter validation, the
 * options dialog, the stored default Tortoise choice, the updater launch on construction, and the
 * Tortoise settings control. The modal dialogs are driven by Ui.WhenShown, which must be armed
 * before the call that opens the dialog. Collections come from Ui.Collection, a per-test copy of
 * the sample collection file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Forms;
using Interop.BugTraqProvider;
using TortoisePlugin.Resources;
using Xunit;

namespace Tests
{
    public class PluginTests
    {
        /// <summary>
        /// WhenShown is armed before ShowOptionsDialog because that call blocks until act closes
        /// the dialog.
        /// </summary>
        static string Options(string parameters, Action<formDefaultSettings> act)
        {
            IBugTraqProvider2 plugin = new TFSPlugin.Plugin();
            Ui.WhenShown(act);
            return plugin.ShowOptionsDialog(IntPtr.Zero, parameters);
        }

        [Fact]
        public void ValidateAnswersWhetherTheStepsPassed()
        {
            string parameters = "TFS_COLLECTION_URI=" + Ui.Collection() + ";TFS_PROJECT=";
            IBugTraqProvider2 plugin = new TFSPlugin.Plugin();
            // "Website" is a project in the sample collection, so validation passes without any
            // window to close.
            Assert.True(plugin.ValidateParameters(IntPtr.Zero, parameters + "Website"));
            // "Nope" fails a step. The Validating window that then appears is handled by
            // ValidatingTests.CancelOnFailure, and ValidateParameters answers false.
            Ui.WhenShown<TFSCommon.Validating>(ValidatingTests.CancelOnFailure);
            Assert.False(plugin.ValidateParameters(IntPtr.Zero, parameters + "Nope"));
        }

        [Fact]
        public void OptionsGiveWhatTheControlsHoldOnAcceptOnly()
        {
            string uri = Ui.Collection();
            string given = "TORTOISE=2;TFS_COLLECTION_URI=" + uri + ";TFS_PROJECT=Website";
            string tortoise = null;
            // TORTOISE=2 must show as "Git/Hg" in the combo box. After Accept, the result holds
            // every key in order, including an empty TFS_COLLECTION, with the edited project.
            string accepted = Options(given, form =>
            {
                tortoise = Ui.Find<ComboBox>(form, "cboTortoise").Text;
                Ui.Find<TextBox>(form, "txtProject").Text = "Mobile";
                Ui.Find<Button>(form, "btnAccept").PerformClick();
            });
            Assert.Equal("Git/Hg", tortoise);
            Assert.Equal("TORTOISE=2;TFS_COLLECTION=;TFS_COLLECTION_URI=" + uri + ";TFS_PROJECT=Mobile;", accepted);
            // Cancel returns the given parameters unchanged, even though a new dialog was opened.
            Assert.Equal(given, Options(given, form => Ui.Find<Button>(form, "btnCancel").PerformClick()));
        }

        [Fact]
        public void DefaultTortoiseIsLoadedByTheNextPlugin()
        {
            // The default Tortoise choice is saved in a settings file named "Tortoise", which the
            // finally block removes so later runs start without it.
            string file = new SettingsManager().SettingsFilename(false, "Tortoise");
            try
            {
                // Index 1 is stored as the default and the dialog is cancelled. A new plugin
                // opened with empty parameters must then start from TORTOISE=1.
                Options("", form =>
                {
                    Ui.Find<ComboBox>(form, "cboTortoise").SelectedIndex = 1;
                    Ui.Find<Button>(form, "btnDefaultTortoise").PerformClick();
                    Ui.Find<Button>(form, "btnCancel").PerformClick();
                });
                Assert.StartsWith("TORTOISE=1;", Options("", form => Ui.Find<Button>(form, "btnAccept").PerformClick()));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void CreatingThePluginStartsTheUpdaterForTFSPlugin()
        {
            // The update file announces 99.0, so an update is due. Merely constructing the plugin
            // must start the updater, which records the "TFSPlugin-MSIL" check.
            string update = UpdaterTests.WriteUpdateFile("TFSPlugin-MSIL", "99.0", "http://127.0.0.1/TFSPlugin.zip");
            string settings = UpdaterTests.PointUpdaterAt(new Uri(update).AbsoluteUri);
            new TFSPlugin.Plugin();
            Assert.True(UpdaterTests.UpdaterRecorded(settings, "TFSPlugin-MSIL"));
        }

        [Fact]
        public void TortoiseControlMapsItsKeyAndDrawsMarkers()
        {
            TortoisePlugin.Settings.SettingsControl control = new TortoisePlugin.Settings.SettingsControl();
            // Keys match in any letter case. Setting "git" is not taken, so the value stays "1".
            control["tortoise"] = "1";
            control["TORTOISE"] = "git";
            Assert.Equal("1", control["Tortoise"]);
            Assert.Null(control["OTHER"]);
            ToolTip tip = (ToolTip)typeof(TortoisePlugin.Settings.SettingsControl).GetField("ttTortoise", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(control);
            Assert.Equal(StringResources.tooltipTortoise, tip.GetToolTip(Ui.Find<ComboBox>(control, "cboTortoise")));

            Control group = Ui.Find<GroupBox>(control, "grpTortoise");
            // A second mark on step 0 replaces the first, so three calls on two steps leave two
            // PictureBoxes. ResetTest removes them all.
            control.Success(0);
            control.Fail(0);
            control.Success(1);
            Assert.Equal(2, group.Controls.OfType<PictureBox>().Count());
            control.ResetTest();
            Assert.Empty(group.Controls.OfType<PictureBox>());
        }
    }
}
