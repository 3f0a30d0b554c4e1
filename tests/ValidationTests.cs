/*
 * Tests settings validation in two layers: a Bugtracker subclass whose steps are supplied lambdas,
 * and the Validating and TFSOptions dialogs driven through their controls. Run collects the
 * progress and pass/fail callbacks into one string, so step order and an early stop can be
 * compared as text. The dialog tests use Ui.WhenShown to act once a form appears, and
 * CancelOnFailure to cancel a failed run the way a user would. Steps.Next is static and read in
 * SetSteps, so Run assigns it before creating the tracker.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using TFSCommon;
using TFSCommon.Settings;
using Xunit;

namespace Tests
{
    public class BugtrackerTests
    {
        class Steps : Bugtracker
        {
            public static Func<int, bool>[] Next;
            Func<int, bool>[] steps_;
            public Steps() : base(new SettingsManager()) { }
            /// <summary>
            /// Step texts are "step0", "step1" and so on, one per step, so the progress log names
            /// each step by its index.
            /// </summary>
            protected override void SetSteps() { steps_ = Next; validation_steps_texts_ = steps_.Select((s, i) => "step" + i).ToArray(); }
            protected override bool RunCurrentStep(int current_step) { return steps_[current_step](current_step); }
        }

        static string Run(params Func<int, bool>[] steps)
        {
            Steps.Next = steps;
            Steps tracker = new Steps();
            string log = "";
            tracker.RegisterProgressCallback((i, text) => log += text + " ");
            tracker.RegisterTestCallback(i => log += "ok" + i + " ", i => log += "fail" + i + " ");
            // The result comes first, then the log with a trailing space, e.g. "True step0 ok0
            // step1 ok1 ".
            return tracker.ValidateSettings() + " " + log;
        }

        [Fact]
        public void StepsRunInOrderAndStopAtTheFirstFailure()
        {
            Assert.Equal("True step0 ok0 step1 ok1 ", Run(i => true, i => true));
            // The third step never runs: nothing is logged after fail1.
            Assert.Equal("False step0 ok0 step1 fail1 ", Run(i => true, i => false, i => true));
            // A step that throws counts as a failure and also stops the run.
            Assert.Equal("False step0 fail0 ", Run(i => { throw new InvalidOperationException(); }, i => true));
        }
    }

    public class ValidatingTests
    {
        /// Waits, pumping the UI, until the dialog shows a failed step, then cancels it as a user would; a dialog that
        /// passes closes by itself.
        internal static void CancelOnFailure(Form dialog)
        {
            Label status = Ui.Find<Label>(dialog, "lblStatus");
            // The loop ends when the dialog closes itself or the status ends in "Failed"; the
            // sleep keeps it from spinning at full speed.
            while (dialog.DialogResult == DialogResult.None && !status.Text.EndsWith("Failed")) { Application.DoEvents(); Thread.Sleep(10); }
            if (status.Text.EndsWith("Failed"))
                Ui.Find<Button>(dialog, "btnCancel").PerformClick();
        }

        /// Markers drawn beside the control's fields: + success, - failure.
        internal static string Markers(Control control)
        {
            // A marker counts as success when the green channel of pixel (1,1) is above zero;
            // there is one character per PictureBox in grpTFS, in control order.
            return string.Concat(control.Controls.Find("grpTFS", true)[0].Controls.OfType<PictureBox>()
                .Select(pb => ((Bitmap)pb.Image).GetPixel(1, 1).G > 0 ? "+" : "-"));
        }

        static string Validate(string uri, string project)
        {
            MySettingsControl control = new MySettingsControl();
            Ui.WhenShown<Validating>(CancelOnFailure);
            DialogResult result = new Validating("TFS_COLLECTION_URI=" + uri + ";TFS_PROJECT=" + project, control).ShowDialog();
            return result + " " + Markers(control);
        }

        [Fact]
        public void StepsMarkTheFieldsAndOnlyAPassCloses()
        {
            string uri = Ui.Collection();
            Assert.Equal("OK +++", Validate(uri, "Website"));
            Assert.Equal("Cancel ++-", Validate(uri, "Nope"));
            // A value that is not a collection URI fails the first step, so only one marker
            // appears.
            Assert.Equal("Cancel -", Validate("collection.xml", "Website"));
            Assert.Equal("Cancel +-", Validate(uri + ".missing", "Website"));
        }

        [Fact]
        public void OptionsAcceptOnlyValidatedSettings()
        {
            string uri = Ui.Collection();
            TFSOptions options = new TFSOptions("TFS_COLLECTION_URI=" + uri + ";TFS_PROJECT=Nope");
            string seen = "";
            Ui.WhenShown<TFSOptions>(form =>
            {
                // The settings control is reached as the parent of its grpTFS group.
                MySettingsControl control = (MySettingsControl)form.Controls.Find("grpTFS", true)[0].Parent;
                seen += control.TFSProject;
                Ui.WhenShown<Validating>(CancelOnFailure);
                Ui.Find<Button>(form, "btnAccept").PerformClick();
                // After the first Accept the form is still visible because validation failed; the
                // second Accept, with a valid project, closes it with OK.
                seen += " " + form.Visible;
                control.TFSProject = "Website";
                Ui.Find<Button>(form, "btnAccept").PerformClick();
            });
            Assert.Equal(DialogResult.OK, options.ShowDialog());
            Assert.Equal("Nope True", seen);
            // The saved options include an empty TFS_COLLECTION entry and end with a semicolon.
            Assert.Equal("TFS_COLLECTION=;TFS_COLLECTION_URI=" + uri + ";TFS_PROJECT=Website;", options.Options);
        }
    }
}
